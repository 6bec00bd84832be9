/*
 * Serves pages of Asset objects from an in-memory list of AssetChunk entries that subclasses fill
 * and mark dirty. That list fixes the order and the count, and full rows are read from the Assets
 * table only for the requested page. GetAssets sorts the list lazily and slices out the page. It
 * then loads the page's IDs in groups of up to 500, each group using one connection under
 * DbLocker, and can also attach tags and beacon associations. IDs no longer found in the table are
 * dropped from the list, so GetCount can shrink after a page is loaded.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using DrabeLix.Common.Entities.Assets;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Extensions;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Managers
{
	public class FastLoadAssetsManager : ManagerBase
	{
        #region Properties

        private readonly bool isInventory;
        /// <summary>
        /// Subclasses set this after changing assetChunks. GetAssets sorts with
        /// AssetChunk.CompareAssetChunks only when it is true, then clears it.
        /// </summary>
        protected bool IsAssetChunksListDirty;
        protected AssetTagsManager AssetTagsManager = new AssetTagsManager();
        protected readonly List<AssetChunk> assetChunks = new List<AssetChunk>(); // initial assets, get from database
        protected string filterText = string.Empty;
        protected List<int> locationIds = new List<int>();
        protected List<int> locationIDsForFind = new List<int>();
        
        /// <summary>
        /// Read from settings once, when the manager is constructed. It is DateTime.MinValue when
        /// the setting is missing or cannot be parsed.
        /// </summary>
        private DateTime inventoryStartDate = new InventoryTimeManager().GetStartDate();
        protected DateTime InventoryStartDate
        {
            get
            {
                return inventoryStartDate;
            }            
        }

        #endregion

        public FastLoadAssetsManager(bool isInventory)
        {            
            this.isInventory = isInventory;
        }

        public virtual List<Asset> GetAssets(int offset, int count, SortAssetsType sortAssetsType, bool loadAssetTags)
        {                        
            var loadedAssets = new Dictionary<int, Asset>();
            if (IsAssetChunksListDirty)
            {
                assetChunks.Sort(AssetChunk.CompareAssetChunks);
                IsAssetChunksListDirty = false;
            }

            var result = new List<Asset>();
            if (assetChunks.Count > 0)
            {
                var page = new List<int>(); // ids for new page
                // Collects indices offset through offset+count-1, skipping negatives and stopping
                // at the end of the list. With 10 chunks, offset -2 and count 5 give indices 0, 1
                // and 2.
                for (int i = offset; i < offset + count; i++)
                {
                    if (i < assetChunks.Count)
                    {
                        if (i < 0)
                        {
                            continue;
                        }
                        page.Add(assetChunks[i].ID);
                    }
                    else
                    {
                        break;
                    }
                }
                     
                // Each query's IN list holds at most this many IDs.
                int maxAssetsInGroup = 500;
                int startOffset = 0;
                int groupCount = 0;
                var upcAssociationsManager = new UpcEpcAssociationsManager();
                // The loop repeats while the last group was full. 1200 IDs run as groups of 500,
                // 500 and 200, and exactly 500 IDs run one further, empty group.
                do
                {
                    var assetIds = page.GetRange(startOffset, Math.Min(maxAssetsInGroup, page.Count - startOffset));
                    groupCount = assetIds.Count;
                    // Invariant culture keeps each ID as plain digits in the SQL text.
                    var orderLine = string.Join(",", assetIds.Select(x => x.ToString(CultureInfo.InvariantCulture)));
                    lock (ManagerBase.DbLocker)
                    {
                        using (var db = GetConnection())
                        {
                            var cmd = db.CreateCommand(string.Format("select * from Assets where ID in ({0})", orderLine))
                                    .ExecuteDeferredQuery("Assets");

                            foreach (var row in cmd)
                            {
                                // isInventory is passed through to AssetsManager.GetItem for every
                                // row.
                                var asset = AssetsManager.GetItem(row, isInventory);
                                if (loadAssetTags)
                                {
                                    // Tags and beacon associations reuse the open connection and
                                    // stay inside the lock.
                                    asset.AssetTags = this.AssetTagsManager.GetItemsByAssetId(db, asset.ID, asset.GuidID);
                                }

                                if (!string.IsNullOrWhiteSpace(asset.BeaconID))
                                {
                                    asset.TagAssociation = upcAssociationsManager.GetByBeaconID(db, asset.BeaconID);
                                }

                                // Rows come back in database order, so they are keyed by ID and
                                // placed afterwards.
                                loadedAssets[asset.ID] = asset;
                            }

                            // Walking assetIds, rather than the rows, keeps the result in the
                            // sorted chunk order.
                            foreach (var assetId in assetIds)
                            {
                                Asset asset;
                                if (loadedAssets.TryGetValue(assetId, out asset))
                                {
                                    result.Add(asset);
                                }
                                else
                                {
                                    var assetChunk = assetChunks.FirstOrDefault(a => a.ID == assetId);
                                    if (assetChunk != null)
                                    {
                                        assetChunks.Remove(assetChunk); // If assets were deleted in another thread need to remove assetChunks list                                        
                                    }
                                }
                            }
                        }
                    }
                    startOffset += maxAssetsInGroup;
                } while (groupCount == maxAssetsInGroup);
            }

            return result;
        }

        public virtual int GetCount()
        {
            return assetChunks.Count;
        }

        /// <summary>
        /// Replaces the cached start date without writing it to settings.
        /// </summary>
        protected void SetInventoryStartDate( DateTime startDate )
        {
            inventoryStartDate = startDate;
        }

	}
}
