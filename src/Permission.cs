using UnityEngine;
using System;
#if UNITY_IOS
using UnityEngine.iOS;
#endif
public class Permission : MonoBehaviour
{
    public static Permission Instance;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        NativeActivity.OnPermissionGranted += OnPermissionGranted;
        NativeActivity.OnPermissionDeniedOnce += OnPermissionDenied;
        NativeActivity.OnPermissionDeniedForever += OnPermissionDeniedForever;
    }

    void OnDestroy()
    {
        NativeActivity.OnPermissionGranted -= OnPermissionGranted;
        NativeActivity.OnPermissionDeniedOnce -= OnPermissionDenied;
        NativeActivity.OnPermissionDeniedForever -= OnPermissionDeniedForever;
    }


    public Texture2D screenShot;

    public Action ShareCallback = null;

    public void OpenPermissionPopup()
    {
        if (!NativeActivity.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
        {
            string denyText = Localize.GetTextValue("share_anyway");
            string acceptText = Localize.GetTextValue("accept");
            string title = Localize.GetTextValue("access_permission");
            string description = Localize.GetTextValue("three_sixty_needs");
            NativeActivity.ShowAndroidAlertDialog(title, description, acceptText, denyText,
                () =>
                {
                    AskWritePermission();
                },
                () =>
                {
                    if (ShareCallback != null)
                    {
                        ShareCallback();
                    }
                });
        }
        else
        {
            if (ShareCallback != null)
            {
                ShareCallback();
            }
        }
    }

    public void AskWritePermission(Action callback = null)
    {
        if (callback != null)
        {
            ShareCallback = callback;
        }

        if (!NativeActivity.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
        {
            NativeActivity.RequestPremission(AndroidPermission.WRITE_EXTERNAL_STORAGE);
        }
        else
        {
            if (ShareCallback != null)
            {
                ShareCallback();
            }
        }
    }

    private void OnPermissionGranted(string permission)
    {
        if (ShareCallback != null)
        {
            ShareCallback();
        }
    }
    private void OnPermissionDenied(string permission)
    {
        OpenPermissionPopup();
    }
    private void OnPermissionDeniedForever(string permission)
    {
        if (ShareCallback != null)
        {
            ShareCallback();
        }
    }
}
