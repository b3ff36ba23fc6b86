/*
 * Switches the menu between its main panel and its settings panel behind a full-screen loading
 * image. The image fades in, covers the swap and fades out, and it is tinted to match the day or
 * night theme.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuUI : MonoBehaviour
{
    public static MenuUI Instance;

    public static bool IsSettingsOpen;

    public GameObject menuPanel;
    public GameObject settingsPanel;

    [SerializeField]
    Image loadingPanel;

    const float loadTime = 0.2f;

    #region MEETHODS

    /// <summary>
    /// Awake already starts a fade, so the menu panel appears once the first fade-in completes.
    /// </summary>
    void Awake() {
		if (Instance == null) {
			Instance = this;
		}
        OpenMenuPanel();
    }

	/// <summary>
	/// Subscribed only while enabled, so a theme change does not reach a disabled menu; Start
	/// applies the current theme once.
	/// </summary>
	void OnEnable() {
        ThemeManager.OnThemeChange += OnThemeChange;
	}

	void OnDisable() {
        ThemeManager.OnThemeChange -= OnThemeChange;
	}

	void Start() {
        OnThemeChange();
	}


    public void OpenSettingsPanel()
    {
        FadeInOut(() => {
            IsSettingsOpen = true;
            menuPanel.SetActive(false);
            settingsPanel.SetActive(true);
        });
	}

    public void OpenMenuPanel()
    {
        FadeInOut(() =>
        {
            IsSettingsOpen = false;
            menuPanel.SetActive(true);
            settingsPanel.SetActive(false);
        });
    }

    /// <summary>
    /// Each fade lasts loadTime, 0.2 seconds. SetUpdate(true) makes DOTween ignore Time.timeScale,
    /// so the fades still play while time is paused. The callback runs only once the image is fully
    /// opaque.
    /// </summary>
    void FadeInOut(Action Callback = null)
    {
        loadingPanel.gameObject.SetActive(true);
        loadingPanel.DOFade(1f, loadTime).SetEase(Ease.OutExpo).SetUpdate(true).OnComplete(() => {
			if (Callback != null) {
				Callback();
			}
            loadingPanel.DOFade(0f, loadTime).SetEase(Ease.OutQuad).SetUpdate(true).OnComplete(() => {
                loadingPanel.gameObject.SetActive(false);
            });
        });
    }

    void OnThemeChange()
    {
        if (ThemeManager.currentTheme == Theme.Day)
        {
            loadingPanel.color = Color.white;
        }
        else if (ThemeManager.currentTheme == Theme.Night)
        {
            loadingPanel.color = Colors.RGB(46, 45, 59);
        }
    }
    #endregion
}
