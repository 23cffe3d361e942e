namespace GoogleMobileAds.Api
{
  #region AdMobApi

  /// <summary>
  /// Specify the gender of a user.
  /// </summary>
  public enum Gender
  {
    /// <summary>
    /// Gender type.
    /// </summary>
    Unknown,

    /// <summary>
    /// Gender type.
    /// </summary>
    Male,

    /// <summary>
    /// Gender type.
    /// </summary>
    Female
  };
  #endregion
}
