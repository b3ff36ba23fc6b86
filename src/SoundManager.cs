/*
 * Holds the global sound settings and the shared audio sources. Awake loads the effects and music
 * flags from PlayerPrefs into static fields, and Start then plays or stops the background track to
 * match. The toggle methods flip a flag, save it and raise OnFXToggled or OnMusicToggled so UI
 * such as AudioToggle can refresh. PlaySound and PlayButtonSound play a source only while effects
 * are on.
 */
using System;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private const string KEY_FX = "key_fx";
    private const string KEY_MUSIC = "key_music";

    /// <summary>
    /// 0 means on because PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts
    /// with effects and music enabled.
    /// </summary>
    private const int FX_ON_STATE = 0;
    private const int FX_OFF_STATE = 1;
    private const int MUSIC_ON_STATE = 0;
    private const int MUSIC_OFF_STATE = 1;

    public static SoundManager Instance;

    [Header("Flags")] 
    public static bool isFxOn;

    public static bool isMusicOn;

    [Header("Sprites")]
    public Sprite fxOnSprite;

    public Sprite fxOffSprite;

    [Header("Colors")]
    public Color fxActiveColor;

    public Color fxDeactiveColor;

    [Header("Background Track")]
    public AudioSource bgSound;

    [Header("Common SFXs")] public AudioSource buttonSound;

    public AudioSource point;

    public AudioSource rubySound;
    public AudioSource rubyFractionSound;
    public AudioSource bounceSound;
    public AudioSource destroyBallSound;

    public AudioSource shieldGain;
    public AudioSource shieldDestroy;
    public AudioSource highScore;
    public AudioSource notEnoughCurrency;

    public AudioSource bonusRound;
    public AudioSource celebration;
    public AudioSource barGain;
    public AudioSource resetBlink;

    /// <summary>
    /// These start as empty delegates, so the toggles can invoke them without a null check when
    /// there are no subscribers; listeners attach with += and detach with -=.
    /// </summary>
    public static Action OnFXToggled = () => { };
    public static Action OnMusicToggled = () => { };

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        isFxOn = PlayerPrefs.GetInt(KEY_FX) == FX_ON_STATE;
        isMusicOn = PlayerPrefs.GetInt(KEY_MUSIC) == MUSIC_ON_STATE;
    }

    // Use this for initialization
    private void Start()
    {
        CheckBackgroundMusic();
    }

    private static void CheckBackgroundMusic()
    {
        // Returns early if no instance has registered yet or no background track is assigned.
        if (Instance == null || Instance.bgSound == null) return;
        if (isMusicOn) Instance.bgSound.Play();
        else Instance.bgSound.Stop();
    }

    public static void ToggleFX()
    {
        if (isFxOn)
        {
            isFxOn = false;
            PlayerPrefs.SetInt(KEY_FX, FX_OFF_STATE);
        }
        else
        {
            isFxOn = true;
            PlayerPrefs.SetInt(KEY_FX, FX_ON_STATE);

            // Runs after isFxOn becomes true, so turning effects on plays the click while turning
            // them off is silent.
            PlayButtonSound();
        }

        OnFXToggled();
    }

    public static void ToggleMusic()
    {
        if (isMusicOn)
        {
            isMusicOn = false;
            PlayerPrefs.SetInt(KEY_MUSIC, MUSIC_OFF_STATE);
            CheckBackgroundMusic();
        }
        else
        {
            isMusicOn = true;
            PlayerPrefs.SetInt(KEY_MUSIC, MUSIC_ON_STATE);
            CheckBackgroundMusic();
        }

        OnMusicToggled();
    }

    public static void PlaySound(AudioSource audioSource)
    {
        if (isFxOn && audioSource != null)
        {
            audioSource.Play();
        }
    }

    public static void PlayButtonSound()
    {
        if (isFxOn && Instance.buttonSound != null)
        {
            Instance.buttonSound.Play();
        }
    }

}
