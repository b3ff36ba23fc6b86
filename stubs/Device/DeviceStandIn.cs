// Stand-in records for the device plug-ins (permissions, dialogs, haptics, share sheet, Java calls), read and reset by tests.
using System.Collections.Generic;

public static class DeviceStandIn
{
    public static readonly HashSet<string> GrantedPermissions = new HashSet<string>();
    /// <summary>Set by a test: true (the default) picks a dialog's positive button, false its negative one.</summary>
    public static bool DialogAnswersPositive = true;
    public static readonly List<string> DialogTitles = new List<string>();
    /// <summary>Names of the haptic types played, in order.</summary>
    public static readonly List<string> Haptics = new List<string>();
    public static string SharedImagePath, SharedMessage;
    public static int Shares;
    /// <summary>"className.member" for each AndroidJavaObject call or static read.</summary>
    public static readonly List<string> JavaCalls = new List<string>();

    public static void Reset()
    {
        GrantedPermissions.Clear();
        DialogAnswersPositive = true;
        DialogTitles.Clear();
        Haptics.Clear();
        SharedImagePath = SharedMessage = null;
        Shares = 0;
        JavaCalls.Clear();
    }
}
