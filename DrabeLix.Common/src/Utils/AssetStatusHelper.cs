using System;
using System.Collections.Generic;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Providers;

namespace DrabeLix.Common.Utils
{
    public static class AssetStatusHelper
    {
        /// <summary>
        /// Gets the asset status
        /// </summary>
        /// <param name="locationId">The location id.</param>
        /// <param name="prevLocationId">The previous location id.</param>
        /// <param name="inventoryTime">The inventory time.</param>
        /// <param name="locationIds">The location ids.</param>
        /// <param name="inventoryStartDate">The inventory start date.</param>
        /// <returns>Status</returns>
        public static AssetSelectionStatus GetAssetStatus(int locationId, int prevLocationId, DateTime inventoryTime, List<int> locationIds, DateTime inventoryStartDate)
        {
            return AssetStatusHelper.GetAssetStatus(locationId, prevLocationId, inventoryTime, locationIds, inventoryStartDate, false, null);
        }

        /// <summary>
        /// Gets the asset status, but checks for external assets assigmnent too
        /// </summary>
        /// <param name="locationId">The location id.</param>
        /// <param name="prevLocationId">The previous location id.</param>
        /// <param name="inventoryTime">The inventory time.</param>
        /// <param name="locationIds">The location ids.</param>
        /// <param name="inventoryStartDate">The inventory start date.</param>
        /// <param name="locationsCache">The locations cache - used for checking for external locations.</param>
        /// <returns>Status</returns>
        public static AssetSelectionStatus GetAssetStatus(
            int locationId,
            int prevLocationId,
            DateTime inventoryTime,
            List<int> locationIds,
            DateTime inventoryStartDate,
            LocationsCache locationsCache)
        {
            return AssetStatusHelper.GetAssetStatus(locationId, prevLocationId, inventoryTime, locationIds, inventoryStartDate, true, locationsCache);
        }

        /// <summary>
        /// The numeric check (value 2 and above) relies on the declared order of AssetStatus. Any
        /// criteria not listed matches everything.
        /// </summary>
        public static bool DoesMatchCriteria(AssetStatus assetStatus, InventoryPaginationInfo.Criteria criteria)
        {
            switch (criteria)
            {
                case InventoryPaginationInfo.Criteria.Read:
                    return assetStatus == AssetStatus.Found;
                case InventoryPaginationInfo.Criteria.UnRead:
                    return assetStatus == AssetStatus.NotFound;
                case InventoryPaginationInfo.Criteria.Expected:
                    return assetStatus == AssetStatus.Found || assetStatus == AssetStatus.NotFound;
                case InventoryPaginationInfo.Criteria.UnExpected:
                    return (int)assetStatus >= 2;
            }
            return true;
        }

        private static AssetSelectionStatus GetAssetStatus(
            int locationId,
            int prevLocationId,
            DateTime inventoryTime,
            List<int> locationIds,
            DateTime inventoryStartDate,
            bool checkForExternalAssignment,
            LocationsCache locationsCache)
        {
            var status = AssetSelectionStatus.NotFound;

            // With checkForExternalAssignment set, an asset whose location is not in the locations
            // cache, that is, not one of the locations on this device, is
            // AssignedToExternalPlacement.
            if (!checkForExternalAssignment || locationsCache.Get(locationId) != null)
            {
                // Assets not scanned after the inventory started stay NotFound, including a time
                // exactly equal to the start.
                if (inventoryTime > inventoryStartDate)
                {
                    if (locationIds.Contains(locationId))
                    {
                        // Also counts as right place when the asset has no location (-1) and its
                        // previous location is 0.
                        if (locationId == prevLocationId || (locationId == -1 && prevLocationId == 0))
                        {
                            status = AssetSelectionStatus.FoundInRightPlace;
                        }
                        else
                        {
                            status = AssetSelectionStatus.FoundInWrongPlace;
                        }
                    }
                    else
                    {
                        // The scanned location is not in locationIds, meaning outside the
                        // locations being counted.
                        status = AssetSelectionStatus.MovedFromDifferentHigherLevelLocation;
                    }
                }
            }
            else
            {
                status = AssetSelectionStatus.AssignedToExternalPlacement;
            }

            return status;
        }
    }
}
