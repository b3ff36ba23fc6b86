/*
 * Shows the ball offer when the player holds at least CONSTENT.BALL_PRICE of the ruby currency and
 * some ball from ball_2 to ball_14 is still unpurchased. The check runs at start and after every
 * currency balance change. UnlockCharacter buys a random locked ball, shows its sprite and saves
 * it as the customized ball.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Soomla.Store;
using System;

public class OfferBall : MonoBehaviour {

	int totalBall = 14;
	string ballIdPrefix = "ball_";

	public Sprite[] characters;
	public GameObject Offer;
	public ParticleSystem particle;
	public GameObject success;
	public AudioSource celebration;

	void OnEnable() {
		StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
	}

	void OnDisable() {
		StoreEvents.OnCurrencyBalanceChanged -= onCurrencyBalanceChanged;
	}

	public void onCurrencyBalanceChanged(VirtualCurrency vc, int balance, int amountAdded) {
		CheckToOfferBall();
	}

	// Use this for initialization
	void Start () {
		CheckToOfferBall ();
	}

	void CheckToOfferBall() {
		// If the store query throws, the check is retried by name after 0.2 seconds until it
		// succeeds. The offer is never hidden here, only by UnlockCharacter.
		try {
			if(StoreInventory.GetItemBalance(IACONSTENT.RUBY_CURRENCY_ITEM_ID) >= CONSTENT.BALL_PRICE && IsCharacterAvailable()){
				Offer.SetActive (true);
			}
		} catch (Exception) {
			Invoke ("CheckToOfferBall", 0.2f);
		}
	}

	/// <summary>
	/// Starting at 2 skips ball_1. Returns null when every ball from 2 to totalBall is purchased.
	/// </summary>
	string GetRandomLockedBallId() {
		List<string> lockedBallIds = new List<string> ();
		for (int i = 2; i <= totalBall; i++) {
			string Cid = ballIdPrefix + i;
			if (!IABilling.CheckPurchaseStatus (Cid)) {
				lockedBallIds.Add (Cid);
			}
		}
		if(lockedBallIds.Count > 0) {
			return lockedBallIds [UnityEngine.Random.Range (0, lockedBallIds.Count)];
		}
		return null;
	}

	bool IsCharacterAvailable(){
		for (int i = 2; i <= totalBall; i++) {
			string Cid = ballIdPrefix + i;
			if (!IABilling.CheckPurchaseStatus (Cid)) {
				return true;
			}
		}
		return false;
	}

	public void UnlockCharacter() {
		Offer.SetActive (false);
		string characterID = GetRandomLockedBallId ();
		IAPPActions.BuyItem (characterID);

		int spriteIndex = GetNumber (characterID);
		success.SetActive (true);
		success.transform.Find ("Image").GetComponent<Image> ().sprite = characters [spriteIndex];
		SetCustomizeBall (spriteIndex);
		// Follows the sound switch. Stopping first restarts the clip if it is already playing.
		if (SoundManager.isFxOn) {
			celebration.Stop ();
			celebration.Play ();
		}
	}

	/// <summary>
	/// Trim removes those characters only from both ends, so "ball_7" becomes "7" and the result is
	/// 6, a zero-based index into characters. A non-numeric remainder makes Int32.Parse throw
	/// FormatException.
	/// </summary>
	int GetNumber(string item_id) {
		char[] charsToTrim = { 'b', 'a', 'l', '_' };
		item_id = item_id.Trim (charsToTrim);
		return Int32.Parse (item_id) - 1;
	}

	void SetCustomizeBall(int spriteIndex) {
		// The index is converted back to the one-based ball id: index 6 is stored as "ball_7".
		string ballId = ballIdPrefix + (spriteIndex+1);
		PlayerPrefs.SetString (CONSTENT.CUSTOMIZE_BALL, ballId);
	}
}
