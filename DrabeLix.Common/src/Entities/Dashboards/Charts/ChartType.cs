namespace DrabeLix.Common.Entities.Dashboards.Charts
{
  /// <summary>
  /// Implicit values from 0, so adding members anywhere but the end shifts them.
  /// </summary>
  public enum ChartType
  {
    Universal,
    AssetsInventoried,
    AssetsLostMissing,
    AssetsInExceptionStatus,
    AssetsWithLowBeaconBatteryLevel,
    AssetsByLocations,
    // The names the core uses for the same values.
    Bar = AssetsInventoried,
    Doughnut = AssetsLostMissing,
    DataBar = AssetsInExceptionStatus,
    Column = AssetsWithLowBeaconBatteryLevel,
  }
}
