/*
 * Keeps an effects-toggle image in step with SoundManager's effects flag. It listens for the
 * toggle event only while enabled, and it paints the current state once at Start so the image is
 * right before any toggle happens.
 */
using UnityEngine;
using UnityEngine.UI;
public class AudioToggle : MonoBehaviour
    {
        public Image fxImage;

        private void OnEnable()
        {
            SoundManager.OnFXToggled += OnFXToggled;
        }

        private void OnDisable()
        {
            SoundManager.OnFXToggled -= OnFXToggled;
        }

        // Use this for initialization
        void Start()
        {
            OnFXToggled();
        }

        void OnFXToggled()
        {
            // With no image assigned, the handler returns before touching SoundManager.
            if (fxImage == null)
            {
                return;
            }
            if (SoundManager.isFxOn)
            {
                fxImage.sprite = SoundManager.Instance.fxOnSprite;
                fxImage.color = SoundManager.Instance.fxActiveColor;
            }
            else
            {
                fxImage.sprite = SoundManager.Instance.fxOffSprite;
                fxImage.color = SoundManager.Instance.fxDeactiveColor;
            }
        }

        void OnMusicToggled()
        {
        }
    }
