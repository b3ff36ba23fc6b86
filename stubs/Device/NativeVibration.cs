// Stand-in for the device's haptics plug-in: each haptic is recorded in DeviceStandIn.Haptics.
// It takes System.Enum because the HapticTypes enum is declared in the game's own code.
public static class NativeVibration
{
    public static void Haptic(System.Enum hapticType) { DeviceStandIn.Haptics.Add(hapticType.ToString()); }
}
