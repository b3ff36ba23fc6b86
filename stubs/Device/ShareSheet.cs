// Stand-in for the phone's share sheet: records the image file and message handed to it in DeviceStandIn.
public static class ShareSheet
{
    public static void Share(string imagePath, string message)
    {
        DeviceStandIn.SharedImagePath = imagePath;
        DeviceStandIn.SharedMessage = message;
        DeviceStandIn.Shares++;
    }
}
