// Stand-in for the NativeActivity Android plug-in: a requested permission is granted; a dialog is answered by DeviceStandIn.
using System;

public static class AndroidPermission
{
    public const string WRITE_EXTERNAL_STORAGE = "android.permission.WRITE_EXTERNAL_STORAGE";
}

public static class NativeActivity
{
    public static event Action<string> OnPermissionGranted, OnPermissionDeniedOnce, OnPermissionDeniedForever;

    public static bool IsPermitted(string permission) => DeviceStandIn.GrantedPermissions.Contains(permission);

    public static void RequestPremission(string permission)
    {
        DeviceStandIn.GrantedPermissions.Add(permission);
        OnPermissionGranted?.Invoke(permission);
    }

    /// <summary>Records the title and answers at once with DeviceStandIn.DialogAnswersPositive.</summary>
    public static void ShowAndroidAlertDialog(string title, string message, string positiveText, string negativeText, Action onPositive, Action onNegative)
    {
        DeviceStandIn.DialogTitles.Add(title);
        (DeviceStandIn.DialogAnswersPositive ? onPositive : onNegative)?.Invoke();
    }
}
