// Shared base for the job tests: a fresh engine, data folder, stand-ins and game statics per test; no script errors allowed.
using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using Xunit;

public abstract class GameTest : IDisposable
{
    protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Host.Quiet = true;
        Host.Reset(DataDir);
        PlayerPrefs.DeleteAll();
        ResetStatics();
        UnityEngine.Random.InitState(360);
        GameScenes.RegisterAll();
    }

    /// <summary>A new run of the program on the same data folder: engine, stand-ins and game statics start afresh, the saved data stays.</summary>
    protected void Restart()
    {
        Assert.Empty(Host.Errors);
        Host.Reset(DataDir);
        ResetStatics();
        GameScenes.RegisterAll();
    }

    // The stand-ins' state and the game statics that outlive Host.Reset and would carry one test's state into the next.
    static void ResetStatics()
    {
        StoreMarketStandIn.Reset();
        SocialStandIn.Reset();
        AdsStandIn.Reset();
        DeviceStandIn.Reset();
        // The plug-in's events outlive a run, and Permission subscribes to them at Start.
        Zero(typeof(NativeActivity), "OnPermissionGranted", "OnPermissionDeniedOnce", "OnPermissionDeniedForever");
        // Singletons (Instance fields) of the last test's scenes.
        foreach (var t in typeof(GameManager).Assembly.GetTypes())
            foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                if (!f.IsInitOnly && !f.IsLiteral && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        Zero(typeof(ServiceInstantiator), "isServiceInstantiated");
        Zero(typeof(IABilling), "isInitialized", "OnPurchaseSuccess", "OnPurchaseFailed");
        Zero(typeof(StoreEvents), "OnSoomlaStoreInitialized", "OnItemPurchased", "OnMarketPurchaseCancelled", "OnCurrencyBalanceChanged");
        Zero(typeof(AdService), "isInitialized", "bannerView", "OnIncentivizeAdFinished");
        Zero(RewardBasedVideoAd.Instance, "loaded", "OnAdLoaded", "OnAdClosed", "OnAdRewarded");
        Zero(typeof(Notification), "isNotificationOpened", "isProgressbarOpened", "isClicked", "isPauseCoundownActive", "currentNotificationType");
        Zero(typeof(GiftManager), "giftType", "pendingDate");
        Zero(typeof(GlobalData), "score", "isInGamePlay", "isInPause", "lastPlayedLevel", "isRubyShowing");
        GlobalData.isThereWillBeAd = true;
        // Read back from the saved data as a new run's first use does (day after DeleteAll).
        ThemeManager.currentTheme = (Theme)typeof(ThemeManager).GetMethod("SavedTheme", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        GameOver.BONUS_OFFER_COUNT = 1;
        Stat.secondsPlayed = 0;
    }

    /// <summary>Sets the named fields (static when owner is a Type, else the owner's; private ones too) to their default.</summary>
    protected static void Zero(object owner, params string[] fields)
    {
        var type = owner as Type ?? owner.GetType();
        foreach (var name in fields)
        {
            var f = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)
                ?? throw new MissingFieldException(type.Name, name);
            f.SetValue(f.IsStatic ? null : owner, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Starts the level's round as the level screen does (last played level, its scene, one frame); returns the ball.</summary>
    protected static GameObject PlayRound(string level)
    {
        Levels.SetLastPlayedLevel(level);
        Host.LoadScene(level);
        Host.Step();
        return Find<Ball>().gameObject;
    }

    /// <summary>A press and release on a button (NotificationButton acts once per release).</summary>
    protected static void Press(GameObject button)
    {
        Assert.True(Host.Click(button), button.name + " is not clickable");
        Host.PointerEvent(button, "up");
    }

    /// <summary>Today's daily gift already claimed (GiftManager's key), so its pop-up stays shut at start.</summary>
    protected static void GiftTakenToday() => PlayerPrefs.SetString("gift_last_date", DateTime.Today.ToString("yyyy-MM-dd"));

    /// <summary>Loads GameOver the way the game reaches it: after a round has started.</summary>
    protected static void LoadGameOverAfterRound()
    {
        Host.LoadScene(nameof(Scenes.ClassicCircle));
        Host.Step();
        Host.LoadScene(nameof(Scenes.GameOver));
    }

    public virtual void Dispose()
    {
        var errors = string.Join(Environment.NewLine, Host.Errors);
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
        Assert.True(Host.Errors.Count == 0, "script errors:" + Environment.NewLine + errors);
    }
}
