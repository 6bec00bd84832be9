/*
 * Lists the charts shown for one location: lost assets and assets with exceptions, each bound to
 * the location given at construction. A low battery level chart is appended when the asset
 * configuration exists and enables beacon device support.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Core.Dashboards.Components;
using DrabeLix.Common.Configuration.DataAccess;

namespace DrabeLix.Core.Dashboards
{
    public class LocationsDashboard : IDashboard
    {
        private readonly Location location;

        public LocationsDashboard(Location location)
        {
            this.location = location;
        }

        public List<IDashboardComponent> GetChartsComponents()
        {
            List<IDashboardComponent> components = new List<IDashboardComponent>
            {
                new OfflineAssetsLostComponent(location),
                new OfflineAssetsExceptionComponent(location)
            };

            var configuration = AssetContext.Instance.AssetConfiguration;
            if (configuration != null && configuration.BeaconDevicesSupport)
            {
                components.Add(new OfflineAssetsWithLowBatteryLevelComponent(location));
            }

            return components;
        }
    }
}
