namespace DrabeLix.Core.Dashboards.Components
{
    /// <summary>
    /// IDs of the components built on the device from the local database. Like DashboardType,
    /// the values start at 1, so a default of zero matches none.
    /// </summary>
    public enum DashBoardCompnents
    {
        OfflineAssetsInventoried = 1,
        OfflineAssetsLost = 2,
        OfflineAssetsException = 3,
        OfflineAssetsWithLowBatteryLevel = 4
    }
}
