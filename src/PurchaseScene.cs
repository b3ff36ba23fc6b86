using UnityEngine;

/// <summary>
/// The ball shop. Each BallPurchase item in AlignCenter's carousel shows whether it is owned, or
/// its price and lock, and marks the ball in use. A chosen item is centred and offered for a
/// video; an owned one becomes the ball in use, an unowned one is bought with rubies.
/// </summary>
public class PurchaseScene : MonoBehaviour
{
    public static PurchaseScene instance;
    // The chosen item, kept centred by AlignCenter.
    public GameObject currentCharacter;

    BallPurchase[] items;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        items = AlignCenter.instance.characterContainer.GetComponentsInChildren<BallPurchase>();
        // Opens on the ball in use; an unknown id falls back to the first, as Ball does.
        BallPurchase start = items[0];
        foreach (BallPurchase item in items)
        {
            item.point.text = CONSTENT.BALL_PRICE.ToString();
            if (item.ballId == SelectedBallId())
                start = item;
        }
        Choose(start);
    }

    /// <summary>
    /// Runs every frame, like LevelHandler's locks, so a ball bought here or given by VideoForBall
    /// or OfferBall shows at once.
    /// </summary>
    void Update()
    {
        string selected = SelectedBallId();
        foreach (BallPurchase item in items)
        {
            item.owened = IsOwned(item.ballId);
            item.price.SetActive(!item.owened);
            item.lockImage.gameObject.SetActive(!item.owened);
            item.alreadyBought.gameObject.SetActive(item.owened);
            item.selectedImage.gameObject.SetActive(item.ballId == selected);
            item.deselectedImage.gameObject.SetActive(item.ballId != selected);
        }
    }

    /// <summary>
    /// An item's button.
    /// </summary>
    public void Choose(BallPurchase item)
    {
        currentCharacter = item.gameObject;
        AlignCenter.instance.MoveToCenter(item.name);
        VideoForBall.instance.CheckToOfferVideoForBall(item.ballId);
        if (IsOwned(item.ballId))
            PlayerPrefs.SetString(CONSTENT.CUSTOMIZE_BALL, item.ballId);
    }

    /// <summary>
    /// The buy button: buys the chosen ball with rubies and puts it in use, or opens the ruby
    /// pop-up when they fall short.
    /// </summary>
    public void Buy()
    {
        BallPurchase item = currentCharacter.GetComponent<BallPurchase>();
        if (IsOwned(item.ballId))
            return;
        SoundManager.PlayButtonSound();
        if (IABilling.GetTotalRuby() >= CONSTENT.BALL_PRICE)
        {
            IAPPActions.BuyItem(item.ballId);
            Choose(item);
        }
        else
        {
            RubyPurchase.ShowPopup();
        }
    }

    /// <summary>
    /// ball_1 is the free first ball: never sold, offered or given.
    /// </summary>
    static bool IsOwned(string ballId)
    {
        return ballId == IACONSTENT.ITEM_BALL_1_ID || IABilling.CheckPurchaseStatus(ballId);
    }

    static string SelectedBallId()
    {
        string ballId = PlayerPrefs.GetString(CONSTENT.CUSTOMIZE_BALL);
        return string.IsNullOrEmpty(ballId) ? IACONSTENT.ITEM_BALL_1_ID : ballId;
    }
}
