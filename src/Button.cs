using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Button : MonoBehaviour
{		
	/// <summary>
	/// The button sound.
	/// </summary>
	public GameObject buttonSound;
	public GameObject _statBtn;
	
	public void ButtonPressed (Image image)
	{
		if (buttonSound != null)
						SoundHandler.Play (this.buttonSound, "Sound");
	
		image.color = Colors.RGB (255, 255, 255, 150);
	}
	
	public void ButtonDown (Image image)
	{
		if (buttonSound != null)
						SoundHandler.Play (this.buttonSound);
		
		image.color = Colors.RGB (255, 255, 255, 150);
	}
	
	public void ButtonPressedEnded (Image image)
	{
	
		image.color = Colors.RGB (255, 255, 255, 255);
	}

	public void DoubleBonus()
	{
		AdService.ShowVideoAd(AdService.VIDEO_TYPE.REVIVAL_OFFER);
	}
	
	public void GoToMenu (GameObject obj)
	{
		Navigation.Instance.LoadLevel (CONSTENT.LVL_MENU);
	}

	public void GoToPurchase (GameObject obj)
	{
		
		Navigation.Instance.LoadLevel ("Purchase");
	}
	
	public void Play (GameObject obj)
	{	
		Navigation.Instance.LoadLevel (CONSTENT.LVL_LEVELES);
		
	}
	
	public void PlayeLevel (Text t)
	{	
		Application.LoadLevel (t.text.ToString ());
	}
	
	public void PlayBonusRound ()
	{
		Navigation.Instance.LoadLevel (CONSTENT.LVL_BONUS);
	}

	public void PauseGame ()
	{	
		Manage.instance.SendMessage ("DoPause");
	}	
	
	public void Share ()
	{
		StartCoroutine (Sharing.instance.PostScreenshot (CONSTENT.SHARE_STAT_MSG ()));
	}
	
	public void WatchAdPlayBonusRound ()
	{
		if (Vungle.isAdvertAvailable ())
			Vungle.playAd (false, string.Empty, 6);
		else {
			Application.LoadLevel (CONSTENT.LVL_BONUS);
		}
	}

}
