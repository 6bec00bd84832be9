using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Entities
{
    /// <summary>
    /// Represents a results of a lookup information about a tag (UPC, EPC or BeaconID).
    /// </summary>
    public class TagInfoResult : OperationResult
    {
        /// <summary>
        /// Gets or sets a status of the tag.
        /// </summary>
        public TagStatus TagStatus { get; set; }

        /// <summary>
        /// Gets or sets an asset associated with the tag.
        /// </summary>
        public CompactAsset Asset { get; set; }
    }
}
