/*
 * Sends a pop-up button's click to the Notification, sound, vibration or theme action chosen by
 * buttonType, then plays the button sound if effects are on. A press latch ignores further clicks
 * until OnPointerUp clears it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NotificationButton : MonoBehaviour, IPointerUpHandler
{
    // To Handle Various Custom Button For Notification
    public NotificationButtonType buttonType;

    public Button button;

    /// <summary>
    /// While set, ButtonAction ignores clicks; only OnPointerUp clears it.
    /// </summary>
    bool isPressed;

    /// <summary>
    /// Runs in the editor when the component is added or reset: takes the Button on this object and
    /// defaults to Positive.
    /// </summary>
    private void Reset()
    {
        button = GetComponent<Button>();
        buttonType = NotificationButtonType.Positive;
    }

    private void OnEnable()
    {
        // Added here and removed in OnDisable, so each enable registers ButtonAction once.
        button.onClick.AddListener(ButtonAction);
    }

    private void OnDisable()
    {
        button.onClick.RemoveListener(ButtonAction);
    }

    public void ButtonAction()
    {
        if (!isPressed)
        {
            isPressed = true;
            switch (buttonType)
            {
                case NotificationButtonType.Positive:
                    Notification.Submit();
                    break;
                case NotificationButtonType.Negetive:
                    Notification.Cancel();
                    break;
                case NotificationButtonType.Home:
                    Notification.Home(Scenes.Menu);
                    break;
                case NotificationButtonType.Sound:
                    SoundManager.ToggleFX();
                    break;
                case NotificationButtonType.Music:
                    SoundManager.ToggleMusic();
                    break;
                case NotificationButtonType.Vibration:
                    VibrationManager.ToggleVibration();
                    VibrationManager.TriggerVibration(HapticTypes.Success);
                    break;
                case NotificationButtonType.Theme:
                    ThemeManager.ToggelDayNightMode();
                    break;
                case NotificationButtonType.LevelSelect:
                    Notification.Home(Scenes.Levels);
                    break;
            }

            // Checked after the action has run, for every button type, including Home and
            // Negetive.
            if (SoundManager.isFxOn)
            {
                SoundManager.PlayButtonSound();
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPressed = false;
    }
}
