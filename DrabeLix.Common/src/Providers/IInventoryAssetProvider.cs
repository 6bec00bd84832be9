/*
 * Declares the inventory asset provider contract. Initialize takes location ids, ids to search,
 * capabilities and already inventoried location ids, and returns an AssetsCount through an out
 * parameter. Prepare takes a filter, a criteria and an inventory mode before assets are read by
 * offset and count. Tag lookup and status or sensor updates take an ISQLiteConnection, which
 * GetDbConnection returns.
 */
using System;
using System.Collections.Generic;

using Cirrious.MvvmCross.Plugins.Sqlite;

using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.Providers
{
    public interface IInventoryAssetProvider
    {
		void Initialize(List<int> locationIDs, List<int> locationIDsForFind, List<string> capabilities, List<int> inventoriedLocationIds, out AssetsCount assetCount);

        void UpdateInventoryStartDate(DateTime inventoryStartDate);

		void Prepare(string filter, InventoryPaginationInfo.Criteria criteriaParam, InventoryPaginationInfo.InventoryMode inventoryMode);
        
        List<Asset> GetAssets(int offset, int count, SortAssetsType sortAssetsType, bool loadAssetTags);
        
        int GetCount();

        Asset GetAssetByTag(ISQLiteConnection connection, string tag, TagType tagType);
        
        ISQLiteConnection GetDbConnection();

        void UpdateAssetStatus(ISQLiteConnection connection, Asset asset, LocationsCache locationsCache);

        void UpdateSensorsValue(ISQLiteConnection connection, Asset asset);      

        void Remove(int id);      
        
        bool DoesMatchCriteriaAndFilter(AssetStatus assetStatus, Asset asset);
	}
}
