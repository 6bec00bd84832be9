using System.Collections.Generic;
using DrabeLix.Common.Configuration.Enums;

namespace DrabeLix.Common.Entities.Assets.Data
{
    /// <summary>
    /// Asks the server for one page of assets to associate, filtered by text or by the serial
    /// number field within a location.
    /// </summary>
    public class AssetsAssociationsRequest
    {
        public string SerialNumberField { get; set; }
        public string Filter { get; set; }
        public int LocationId { get; set; }
        public bool SearchOnlyBySerialNumber { get; set; }
        public SortAssetsType SortAssetsType { get; set; }
        /// <summary>
        /// PaginationSize and CurrentPageNumber pick out the page to return.
        /// </summary>
        public int PaginationSize { get; set; }
        public int CurrentPageNumber { get; set; }
    }

    public class AssetsAssociationsResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public List<CompactAsset> Items { get; set; }
        /// <summary>
        /// TotalAssets counts every match, while CurrentAssetsCount counts only the assets in this
        /// page.
        /// </summary>
        public int TotalAssets { get; set; }
        public int CurrentAssetsCount { get; set; }
    }

    public class AssociateAndInventoryAssetRequest
    {
        public List<IncomingCompactAsset> Items { get; set; }
        public List<GeoLocationPoint> GeoLocations { get; set; }
    }

    /// <summary>
    /// The class to undo the associations
    /// </summary>
    public class UndoAssociationsRequest
    {
        public List<int> AssetIds { get; set; }
    }

    /// <summary>
    /// The result of the association
    /// </summary>
    public class UpcEpcAssociationResult
    {
        public string Message { get; set; }
        public bool Success { get; set; }

        public UpcEpcAssociation Association { get; set; }
    }

    /// <summary>
    /// The request to create association between Asset and Upc/Epc
    /// </summary>
    public class UpcEpcAssociationRequest
    {
        /// <summary>
        /// Tag value to attach; IsUpc and IsBeaconID say which kind it is, and when both are false
        /// it is taken as an Epc.
        /// </summary>
        public string Tag { get; set; }
        public bool IsUpc { get; set; }

        public bool IsBeaconID { get; set; }
        public int AssetId { get; set; }
    }

    /// <summary>
    /// The class to validate if provided upc or epc exist in DB
    /// </summary>
    public class ValidateAssociationRequest
    {
        public string Upc { get; set; }

        public string Epc { get; set; }

        public string BeaconID { get; set; }

        /// <summary>
        /// Id of the asset being checked.
        /// </summary>
        public int Id { get; set; }
    }
}
