/*
 * Wraps Unity's Social API on the Google Play Games platform. Start activates the platform and
 * starts authentication unless PlayerPrefs records an earlier successful sign-in, and each result
 * is saved back to PlayerPrefs. The show-UI helpers open the achievements or leaderboard screen at
 * once when authenticated; otherwise they sign in first and open it only on success. ReportScore
 * sends the last level's high score to the ID from LeaderboardData.
 */
using System;
using GooglePlayGames;
using UnityEngine;

public class SocialService : MonoBehaviour
{

    public static SocialService Instance;

    public const string PLAYER_SIGNED_IN = "PlayerLoggedIn";

    /// <summary>
    /// Only the first instance becomes Instance; later ones stay alive but are not referenced.
    /// </summary>
    private void  Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void Start()
    {
        ActivatePlatform();
        CheckSignIn();
    }

    private void ActivatePlatform()
    {
        PlayGamesPlatform.Activate();
    }

    private void CheckSignIn()
    {
        // A saved flag of 1 skips the automatic attempt. GetInt returns 0 for a key never written,
        // so a first launch makes an attempt.
        if (!IsAlreadySignedIn())
        {
            SignIn(null);
        }
    }

    private bool IsAlreadySignedIn()
    {
        if (PlayerPrefs.GetInt(PLAYER_SIGNED_IN) == 1)
        {
            return true;
        }
        return false;
    }

    private static void SignIn(Action<bool> Callback = null)
    {
        // An already-authenticated user gets no callback, so an action passed through TryForSignIn
        // does not run on this path.
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    SaveLogInStatus(true);
                    if (Callback != null) Callback(true);
                }
                else
                {
                    SaveLogInStatus(false);
                    if (Callback != null) Callback(false);
                }
            }
            );
        }
    }

    private static void SaveLogInStatus(bool success)
    {
        if (success)
        {
            PlayerPrefs.SetInt(PLAYER_SIGNED_IN, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PLAYER_SIGNED_IN, 0);
        }
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    public static void ReportScore()
    {
        Social.ReportScore(GameData.GetHighScoreOfLastLevel(), LeaderboardData.GetIdOfLastLevel(), (bool _success) =>
        {
        });
    }

    public static void ShowAchievementsUI()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            TryForSignIn(() =>
            {
                Social.ShowAchievementsUI();
            });
        }
    }

    public static void ShowLeaderboardUI()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            TryForSignIn(() =>
            {
                Social.ShowLeaderboardUI();
            });
        }
    }

    private static void TryForSignIn(Action Callback)
    {
        SignIn((bool success) =>
        {
            if (success)
            {
                Callback();
            }
        });
    }
}
