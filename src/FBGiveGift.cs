/*
 * Plays a gift reveal each time the object is enabled, with the box and first sound shown 1.3
 * seconds before the glow and text. PopUp.isOpen stays true until the object disables itself, so
 * enabling it again replays the whole sequence.
 */
using UnityEngine;
using System.Collections;

public class FBGiveGift : MonoBehaviour {

	public GameObject glow;
	public GameObject giftBox;
	public GameObject text;
	public GameObject giftSound1;
	public GameObject giftSound2;

	void OnEnable() {

		StartCoroutine(GiveGift());
	}

	IEnumerator GiveGift() {
		
		PopUp.isOpen=true;
		giftBox.SetActive(true);
		glow.SetActive(false);
		text.SetActive(false);
		SoundHandler.Play(giftSound1);
		yield return new WaitForSeconds(1.3f);
		giftBox.SetActive(false);
		glow.SetActive(true);
		text.SetActive(true);

		yield return Wait.S_5;

		SoundHandler.Play(giftSound2);
		yield return Wait.S_1;

		yield return Wait.SP_2;

		PopUp.isOpen=false;
		gameObject.SetActive(false);

	}
}
