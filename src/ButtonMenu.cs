/*
 * Button handlers: some play the click sound and tint the pressed image, while others load a scene
 * through Navigation, pause via Manage, share a screenshot or show an ad. Instance points to
 * whichever copy woke last.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonMenu : MonoBehaviour
{		
	public static ButtonMenu Instance;
	public GameObject achivement, leaderboard, gpglogin, gpglogout;

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// The button sound.
	/// </summary>
	public GameObject buttonSound;
	public GameObject _statBtn;
	
	public void ButtonPressed (Image image)
	{
		if (buttonSound != null)
						SoundHandler.Play (this.buttonSound, "Sound");
	
		// Alpha 150 of 255 dims the image while it is held; ButtonPressedEnded restores 255.
		image.color = Colors.RGBA (255, 255, 255, 150);
	}
	
	public void ButtonDown (Image image)
	{
		if (buttonSound != null)
						SoundHandler.Play (this.buttonSound);
		
		image.color = Colors.RGBA (255, 255, 255, 150);
	}
	
	public void ButtonPressedEnded (Image image)
	{
	
		image.color = Colors.RGBA (255, 255, 255, 255);
	}

	public void DoubleBonus()
	{
		AdService.ShowVideoAd(AdService.VIDEO_TYPE.REVIVAL_OFFER);
	}
	
	public void GoToMenu (GameObject obj)
	{
		Navigation.LoadScene (Scenes.Menu, 0);
	}

	public void GoToPurchase (GameObject obj)
	{
		
		Navigation.LoadScene (Scenes.Purchase, 0);
	}
	
	public void Play (GameObject obj)
	{	
		Navigation.LoadScene (Scenes.Levels, 0);
		
	}
	
	public void PlayeLevel (Text levelNameText)
	{	
		Application.LoadLevel (levelNameText.text);
	}
	
	public void PlayBonusRound ()
	{
		Navigation.LoadScene (Scenes.Bonus, 0);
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
		// Without an available Vungle ad the bonus round loads at once; otherwise it loads only
		// after the ad finishes.
		if (Vungle.isAdvertAvailable ()) {
			Vungle.onAdFinishedEvent += OnBonusAdFinished;
			Vungle.playAd (false, string.Empty, 6);
		} else {
			Navigation.LoadScene (Scenes.Bonus, 0);
		}
	}

	void OnBonusAdFinished (AdFinishedEventArgs args)
	{
		// Removing the handler first stops a later ad from loading the bonus scene a second time.
		Vungle.onAdFinishedEvent -= OnBonusAdFinished;
		PlayBonusRound ();
	}

}
