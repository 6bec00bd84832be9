/*
 * Declares a provider for associating assets with tags. Initialize takes a location, the location
 * ids to search and a list of capabilities, and Prepare takes a filter and a barcode flag. Assets
 * are then read page by page. Validation, association and lookup report back through an out string
 * message.
 */
using System.Collections.Generic;

using Cirrious.MvvmCross.Plugins.Location;

using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.Providers
{
    public interface IAssociationAssetProvider
    {
        void Initialize(int locationId, List<int> locationIDsForFind, List<string> capabilities);

        void Prepare(string filter, bool barcode);

        List<Asset> GetAssets(PaginationInfo paginationInfo, SortAssetsType sortAssetsType, bool allItems, out string message);

        bool ValidateAssociation(string upc, string epc, string beaconID, int id, out string message);

        void AssociateAndInventoryAsset(Asset asset, int locationId, int userId, bool inventoryAsset, MvxGeoLocation geoLocation, bool trackChanges, out string message);

        UpcEpcAssociation GetAssetAssociation(string tag, TagType tagType, int assetId, out string message);
    }
}
