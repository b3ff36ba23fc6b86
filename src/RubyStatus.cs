using UnityEngine;

public class RubyStatus : MonoBehaviour {

	public GameObject rubyStatus;

	/// <summary>
	/// Both branches hide the status, so it is hidden every frame whatever isRubyShowing is.
	/// </summary>
	void Update ()
	{
		if (rubyStatus == null)
			return;
		if (GlobalData.isRubyShowing) {
			rubyStatus.SetActive(false);
		}else{
			rubyStatus.SetActive(false);
		}
	}
}
