/*
 * Holds the mutable data that synchronization activities share during one run: server and client
 * counts, settings, profiles, asset lists, location lists and filters, entity versions and timing
 * values. Only StatusWaitTimeInSeconds is initialized, so lists, filters and other references stay
 * null until an activity assigns them.
 */
namespace DrabeLix.Core.Synchronization
{
    using System;
    using System.Collections.Generic;

    using DrabeLix.Common.Entities;
    using DrabeLix.Common.Entities.Enums;
    using DrabeLix.Common.Entities.Synchronization;
    using DrabeLix.Common.Entities.Synchronization.Filters;
    using DrabeLix.Core.Synchronization.Managers;

    public class SyncSharedState
    {
        public SyncSharedState()
        {
            // Default wait of 10 seconds, which callers may overwrite.
            this.StatusWaitTimeInSeconds = 10;
        }

        public int TotalLocationsCountOnServer { get; set; }

        public int TotalLocationsCountOnClient { get; set; }

        public int TotalAssetsCountOnServer { get; set; }

        public HandheldSettings HandheldSettings { get; set; }

        public InventoryMode InventoryMode { get; set; }

        public int MaxAssetsLimit { get; set; }

        public List<CompactSyncFilter> SyncProfiles { get; set; }

        public IList<AssetList> AssetLists { get; set; }

        public IList<int> AddedLocations { get; set; }

        public IItemsFilter<int> AddedLocationsFilter { get; set; }

        public IList<int> PersistedLocations { get; set; }

        public IItemsFilter<int> PersistedLocationsFilter { get; set; }

        public IList<int> RemovedLocations { get; set; }

        public IList<int> ActiveLocations { get; set; }

        public IList<int> SelectedAssetListsIds { get; set; }

        public IItemsFilter<int> ActiveLocationsFilter { get; set; }

        /// <summary>
        /// Compares the client's total location count with the active location count: 40 and 40
        /// gives true, 40 and 39 false; throws while ActiveLocations is null.
        /// </summary>
        public bool AreAllLocationsSelected
        {
            get
            {
                return this.TotalLocationsCountOnClient == this.ActiveLocations.Count;
            }
        }

        public EntityVersion CurrentVersion { get; set; }

        public EntityVersion MaxVersion { get; set; }

        public IReplicationService ReplicaitonService { get; set; }

        public bool IsNeedUpdatePassword { get; set; }

        public int StatusWaitTimeInSeconds { get; set; }

        public bool IsLocationsSelected { get; set; }

        public DateTime SyncStartDate { get; set; }

        public bool IncrementalSyncReplicationMode { get; set; }
    }
}
