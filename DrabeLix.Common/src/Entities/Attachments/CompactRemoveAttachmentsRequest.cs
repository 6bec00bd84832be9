namespace DrabeLix.Common.Entities.Attachments
{
    /// <summary>
    /// Request for removing of attachments
    /// </summary>
    public class CompactRemoveAttachmentsRequest
    {
        /// <summary>
        /// Ids of the attachments to remove from the asset.
        /// </summary>
        public int[] AttachmentIds { get; set; }

        public int AssetId { get; set; }
    }
}
