using System.Collections.Generic;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Entities.Attachments
{
    /// <summary>
    /// The result of the  CompactAssetAttachmentsRequest
    /// </summary>
    public class CompactAssetAttachmentsResult : OperationResult
    {
        /// <summary>
        /// The attachments of requested Asset
        /// </summary>
        public List<CompactAttachment> Attachments { get; set; }
    }
}
