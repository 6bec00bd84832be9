/*
 * Request carrying only the numeric id of the asset whose attachments are wanted.
 */
namespace DrabeLix.Common.Entities.Attachments
{
    public class CompactAssetAttachmentsRequest
    {
        public int AssetId { get; set; }
    }
}
