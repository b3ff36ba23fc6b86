using UnityEngine;

/// <summary>
/// One entry of the more-games list; the url is set per cell and opened in the device browser.
/// </summary>
public class GamesCell : UnityEngine.MonoBehaviour {

	public string url;

    public void Open()
	{

        UnityEngine.Application.OpenURL(url);

    }
}
