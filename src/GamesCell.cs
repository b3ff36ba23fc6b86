/*
 * Opens the stored url through Application.OpenURL when Open is called.
 */
using UnityEngine;

public class GamesCell : MonoBehaviour {

	public string url;

    public void Open()
	{

        Application.OpenURL(url);

    }
}
