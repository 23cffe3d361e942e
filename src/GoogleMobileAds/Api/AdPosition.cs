namespace GoogleMobileAds.Api
{
  #region AdMobApi
  /// <summary>
  /// Defines the display position of a banner ad.
  /// </summary>
  public enum AdPosition
  {
    /// <summary>
    /// Banner position.
    /// </summary>
    Top,

    /// <summary>
    /// Banner position.
    /// </summary>
    Bottom,

    /// <summary>
    /// Banner position.
    /// </summary>
    TopLeft,

    /// <summary>
    /// Banner position.
    /// </summary>
    TopRight,

    /// <summary>
    /// Banner position.
    /// </summary>
    BottomLeft,

    /// <summary>
    /// Banner position.
    /// </summary>
    BottomRight,

    /// <summary>
    /// Banner position.
    /// </summary>
    Center
  };
  #endregion
}
