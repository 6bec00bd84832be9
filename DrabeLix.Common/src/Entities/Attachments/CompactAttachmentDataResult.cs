namespace DrabeLix.Common.Entities.Attachments
{
    /// <summary>
    /// The result of CompactAttachmentDataRequest
    /// </summary>
    public class CompactAttachmentDataResult : OperationResult
    {
        /// <summary>
        /// Data can be larger than the content, so only the first Length bytes are valid.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Length of array buffer that is returned from server.
        /// We should use it because for operation system array buffer size is - Data.Length.
        /// </summary>
        public int Length { get; set; }
    }
}
