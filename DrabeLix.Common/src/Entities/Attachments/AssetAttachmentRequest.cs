namespace DrabeLix.Common.Entities.Attachments
{
    /// <summary>
    /// Request to save attachment
    /// </summary>
    public class AssetAttachmentRequest
    {
        /// <summary>
        /// Numeric Id
        /// </summary>
        public int AssetId { get; set; }

        /// <summary>
        /// The name(title) of the attachment
        /// </summary>
        public string AttachmentName { get; set; }

        /// <summary>
        /// The name of the file
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The bytes of file
        /// </summary>
        public byte[] Bytes { get; set; }

        /// <summary>
        /// The number of bytes readed into  bytes
        /// </summary>
        public int BytesCount { get; set; }

        /// <summary>
        /// The total length of required array
        /// </summary>
        public int TotalLength { get; set; }

        // Using for offline attachment
        public string AssetGuidId { get; set; }
    }
}
