/// <summary>
/// Decides when ads may show during play: a round starting takes the game-over banner away, and
/// nothing shows once the no-ad item is owned.
/// </summary>
public class AdExpert {

	public static readonly AdExpert Instance = new AdExpert();

	/// <summary>
	/// A round starts: the banner shown on the game-over screen goes.
	/// </summary>
	public void OnGamePlay() {
		AdService.HideBanner();
	}

	public static bool IsRemovedAd() {
		return IABilling.CheckPurchaseStatus(IACONSTENT.ITEM_ID_NO_AD);
	}
}
