/*
 * Handles haptics the same way SoundManager handles sound. Awake loads a vibration flag from
 * PlayerPrefs, where 0 (also the missing-key default) means on. ToggleVibration flips and saves
 * the flag and raises OnVibrationToggled, and TriggerVibration calls NativeVibration.Haptic only
 * while the flag is on.
 */
using UnityEngine;
using System;
public class VibrationManager : MonoBehaviour
{
    public static VibrationManager Instance;

    [Header("Sprites")] 
	public Sprite vibrationOnSprite;
	public Sprite vibrationOffSprite;

    [Header("Colors")]
    public Color vibrationActiveColor;
    public Color vibrationDeactiveColor;

	public static bool isVibrationOn;

	const int VIBRATION_ON_STATE = 0;
	const int VIBRATION_OFF_STATE = 1;

	const string KEY_VIBRATION = "key_vibration";

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}

		isVibrationOn = PlayerPrefs.GetInt (KEY_VIBRATION) == VIBRATION_ON_STATE;
	}

	public static void TriggerVibration(HapticTypes hapticType)
	{
		if (isVibrationOn) {
			NativeVibration.Haptic (hapticType);
		} 
	}

	public static void ToggleVibration()
	{
		if (isVibrationOn) 
		{
			isVibrationOn = false;
			PlayerPrefs.SetInt(KEY_VIBRATION,VIBRATION_OFF_STATE);
		}
		else
		{
			isVibrationOn = true;
			PlayerPrefs.SetInt(KEY_VIBRATION,VIBRATION_ON_STATE);
		}

		OnVibrationToggled ();
	}

	/// <summary>
	/// Starts as an empty delegate so ToggleVibration can invoke it with no subscribers.
	/// </summary>
	public static Action OnVibrationToggled = () => {};


}
