namespace DrabeLix.Common.Entities.Gps
{
  /// <summary>
  /// Implicit values, with LocationGps as 0.
  /// </summary>
  public enum AssetGpsDisplayType
  {
    LocationGps,
    AssetGps,
    // The names the core uses for the same values.
    Asset = AssetGps,
  }
}
