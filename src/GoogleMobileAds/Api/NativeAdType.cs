/*
 * The only member is CustomTemplate at 0, so every default value equals it.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0
    }
}
