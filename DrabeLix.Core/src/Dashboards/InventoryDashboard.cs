/*
 * Lists the charts shown for one location's inventory: assets inventoried, lost and with
 * exceptions, in that order, each bound to the location given at construction. A low battery level
 * chart is appended last only when the asset configuration exists and beacon devices are
 * supported.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Core.Dashboards.Components;

namespace DrabeLix.Core.Dashboards
{
    public class InventoryDashboard : IDashboard
    {
        private readonly Location location;

        public InventoryDashboard(Location location)
        {
            this.location = location;
        }

        public List<IDashboardComponent> GetChartsComponents()
        {
            List<IDashboardComponent> components = new List<IDashboardComponent>
            {
                new OfflineAssetsInventoriedComponent(location),
                new OfflineAssetsLostComponent(location),
                new OfflineAssetsExceptionComponent(location)
            };

            var configuration = AssetContext.Instance.AssetConfiguration;
            // A null configuration counts as no beacon support, so only the three fixed components
            // are returned.
            if (configuration != null && configuration.BeaconDevicesSupport)
            {
                components.Add(new OfflineAssetsWithLowBatteryLevelComponent(location));
            }

            return components;
        }
    }
}
