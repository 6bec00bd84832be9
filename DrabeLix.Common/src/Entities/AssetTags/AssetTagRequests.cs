/*
 * Request and result shapes for asset tags. Lookup and new-tag validation name an asset by integer
 * ID or GUID string, and validation also carries UPC, EPC and beacon codes. Updates list the tag
 * ids to remove and the tags to add, and the result adds an AssetTag list to OperationResult's
 * Success and Message.
 */
using System.Collections.Generic;

namespace DrabeLix.Common.Entities.AssetTags
{
    public class AssetTagsRequest
    {
        public int AssetId { get; set; }

        public string AssetGuidId { get; set; }
    }

    public class AssetTagsResult : OperationResult
    {
        public List<AssetTag> AssetTags { get; set; }
    }

    public class UpdateAssetTagsRequest
    {
        public List<int> RemovedAssetTagIds { get; set; }

        public List<AssetTag> AddedAssetTags { get; set; }
    }

    public class ValidateNewAssetTagRequest
    {
        public int AssetId { get; set; }

        public string AssetGuidId { get; set; }

        public string Upc { get; set; }

        public string Epc { get; set; }

        public string BeaconID { get; set; }
    }
}
