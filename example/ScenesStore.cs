// The host's part for the store screens: the ball shop (Purchase scene) and the service object's shop balls and ruby pop-up.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class GameScenes
{
    static void RegisterStore() => Host.RegisterScene(nameof(Scenes.Purchase), Purchase);

    /// <summary>The service object's store parts: balls 2..14 for PurchaseManager (Ball wears them), the ruby pop-up.</summary>
    static void StoreServices(GameObject s)
    {
        // Kept on an inactive holder, so a search by name finds the shop's items, not these.
        var holder = Obj("ShopBalls", s.transform);
        holder.SetActive(false);
        var manager = s.GetComponent<PurchaseManager>();
        manager.characterPrefabs[0].transform.SetParent(holder.transform, false);
        manager.characterPrefabs = manager.characterPrefabs.Concat(Enumerable.Range(2, 13).Select(n => ShopBall(holder.transform, n))).ToArray();

        // RubyPurchase stays on (it listens to the store) and hides its canvas.
        var ruby = Add<RubyPurchase>("RubyPurchase", s.transform);
        ruby.buyRubyCanvas = Add<Canvas>("RubyCanvas", ruby.transform);
        var c = ruby.buyRubyCanvas.transform;
        ruby.buyRubyPanel = Add<Image>("Panel", c);
        ruby.popupPrent = Add<RectTransform>("PopUp", c);
        var p = ruby.popupPrent.transform;
        var texts = Enumerable.Range(0, 6).Select(i => Add<Text>("Text" + i, p)).ToArray();
        ruby.txt_250ruby = texts[0]; ruby.txt_550ruby = texts[1]; ruby.txt_900ruby = texts[2];
        ruby.txt_buy1 = texts[3]; ruby.txt_buy2 = texts[4]; ruby.txt_buy3 = texts[5];
        var theme = ruby.buyRubyTheme = p.gameObject.AddComponent<BuyRubyTheme>();
        theme.popupBgImage = p.gameObject.AddComponent<Image>();
        theme.titleText = Add<Text>("Title", p);
        theme.rubyOffers = new[] { RubyOffers.Offer1, RubyOffers.Offer2, RubyOffers.Offer3 }.Select(o =>
        {
            var offer = RubyButton(p, o);
            offer.buttonBgImage = offer.gameObject.AddComponent<Image>();
            offer.discountImage = Add<Image>("Discount", offer.transform);
            offer.rubyLogoBg = Add<Image>("RubyLogo", offer.transform);
            offer.rubyText = Add<Text>("RubyText", offer.transform);
            return offer;
        }).ToArray();
        theme.closeImage = RubyButton(p, RubyOffers.Close).gameObject.AddComponent<Image>();
    }

    // Levels: the four BumpyWheel tiles, open and outside LevelHandler's lock list (their names are no store item);
    // a tile's click also chooses its shape (ShapeHandler.SetShape).
    static void BumpyWheelTiles(LevelHandler handler)
    {
        var shapes = handler.gameObject.AddComponent<ShapeHandler>();
        foreach (ThreeSixty.ShapeType shape in Enum.GetValues(typeof(ThreeSixty.ShapeType)))
        {
            var tile = Tile(handler, "BumpyWheel" + shape, null);
            tile.GetComponent<Level>().levelLock.SetActive(false);
            tile.GetComponent<Button>().onClick.AddListener(() => shapes.SetShape((int)shape));
        }
    }

    static BuyRuby RubyButton(Transform parent, RubyOffers offer)
    {
        var button = Add<Button>(offer.ToString(), parent);
        var buy = button.gameObject.AddComponent<BuyRuby>();
        buy.button = button;
        buy.rubyOffer = offer;
        return buy;
    }

    // A shop ball "Item (n)", id "ball_n", with its own sprite: the shop's item and PurchaseManager's entry alike.
    static BallPurchase ShopBall(Transform parent, int n)
    {
        var ball = Add<BallPurchase>("Item (" + n + ")", parent);
        ball.ballId = "ball_" + n;
        ball.ballImage = Add<Image>("Ball", ball.transform);
        ball.ballImage.sprite = new Sprite { name = ball.ballId };
        ball.ignoreColors = ball.ballImage.gameObject.AddComponent<IgnoreColors>();
        ball.ignoreColors.numbers = new int[0];
        ball.explossionParticle = Add<ParticleSystem>("ExplossionParticle", ball.transform);
        ball.price = Obj("Price", ball.transform);
        ball.point = Add<Text>("Point", ball.price.transform);
        ball.alreadyBought = Add<Image>("AlreadyBought", ball.transform);
        ball.lockImage = Add<Image>("Lock", ball.transform);
        ball.selectedImage = Add<Image>("SelectedImage", ball.transform);
        ball.deselectedImage = Add<Image>("Unselected", ball.transform);
        return ball;
    }

    /// <summary>Purchase (ball shop): the carousel of 14 balls (tap chooses), Buy, the video and random-ball offers, the remove-ads
    /// button, Home (ButtonMenu).</summary>
    public static void Purchase()
    {
        Services();
        var shop = Add<PurchaseScene>("PurchaseScene");
        MenuButton("Home", shop.transform, shop.gameObject.AddComponent<ButtonMenu>().GoToMenu);
        var align = Add<AlignCenter>("Carousel", shop.transform);
        align.characterContainer = Add<RectTransform>("Container", align.transform);
        var items = Enumerable.Range(1, 14).Select(n => ShopBall(align.characterContainer, n)).ToArray();
        foreach (var item in items) item.gameObject.AddComponent<Button>().onClick.AddListener(() => shop.Choose(item));
        Add<Button>("Buy", shop.transform).onClick.AddListener(shop.Buy);

        var video = Add<VideoForBall>("VideoForBall", shop.transform);
        video.VideoForBallButton = Obj("WatchVideo", video.transform);
        video.VideoForBallButton.AddComponent<Button>().onClick.AddListener(video.ShowVideoForBall);

        var offer = Add<OfferBall>("OfferBall", shop.transform);
        offer.characters = items.Select(i => i.ballImage.sprite).ToArray();
        offer.Offer = Obj("Offer", offer.transform);
        offer.Offer.AddComponent<Button>().onClick.AddListener(offer.UnlockCharacter);
        offer.Offer.SetActive(false);
        offer.success = Obj("Success", offer.transform);
        Add<Image>("Image", offer.success.transform);
        offer.success.SetActive(false);
        offer.celebration = offer.gameObject.AddComponent<AudioSource>();

        var noAd = Add<Button>("RemoveAd", shop.transform);
        noAd.gameObject.AddComponent<RemoveAd>().button = noAd;
    }
}
