/*
 * Carries an attachment id, a success flag and a message as an operation outcome.
 */
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Entities.Attachments
{
    public class AssetAttachmentResult
    {
        public int AttachmentId { get; set; }

        public bool Success { get; set; }

        public string Message { get; set; }
    }
}
