/*
 * Declares a single native ad kind, CustomTemplate, with value zero.
 */
namespace GoogleMobileAds.Api
{
  public enum NativeAdType
  {
    CustomTemplate = 0,
  }
}
