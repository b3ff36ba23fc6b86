using UnityEngine;

public class RubyStatus : MonoBehaviour {

	public GameObject rubyStatus;

	/// <summary>
	/// Shows the status while a pearl's ruby is showing, and hides it otherwise.
	/// </summary>
	void Update ()
	{
		if (rubyStatus == null)
			return;
		if (GlobalData.isRubyShowing) {
			rubyStatus.SetActive(true);
		}else{
			rubyStatus.SetActive(false);
		}
	}
}
