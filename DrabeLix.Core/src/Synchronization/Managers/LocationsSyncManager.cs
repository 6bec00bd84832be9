/*
 * Answers location counts for synchronization: two methods wrap a current and maximum
 * EntityVersion into an ItemsCountRequest and pass it, with the caller's callback, to the shared
 * client's LocationsManager, while the third counts locally changed locations through a new local
 * LocationsManager.
 */
namespace DrabeLix.Core.Synchronization.Managers
{
    using System;

    using Client;
    using Common.Entities.Synchronization;
    using Common.Entities.Synchronization.Data;

    using Common.Managers;

    public class LocationsSyncManager
    {
        /// <summary>
        /// The count arrives through result, not a return value; this method only builds and
        /// forwards the request.
        /// </summary>
        public void GetChangedItemsCount(EntityVersion currentVersion, EntityVersion maxVersion, Action<ItemsCountResult> result)
        {
            var request = new ItemsCountRequest { CurentVersion = currentVersion, MaxVersion = maxVersion };
            AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetChangedItemsCount(request, result);
        }

        public void GetRemovedIDsCount(EntityVersion currentVersion, EntityVersion maxVersion, Action<ItemsCountResult> result)
        {
            var request = new ItemsCountRequest { CurentVersion = currentVersion, MaxVersion = maxVersion };
            AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetRemovedIDsCount(request, result);
        }

        public int GetLocallyChangedItemsCount()
        {
            return new LocationsManager().GetChangedCount();
        }
    }
}
