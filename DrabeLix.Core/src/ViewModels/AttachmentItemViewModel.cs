namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// One row of the attachment list: a server attachment (empty file path) or a local picture
    /// (id -1).
    /// </summary>
    public class AttachmentItemViewModel
    {
        private readonly AttachmentsListViewModel parent;

        public AttachmentItemViewModel(AttachmentsListViewModel parent, int attachmentId, string attachmentName, string attachmentFilePath)
        {
            this.parent = parent;
            AttachmentId = attachmentId;
            AttachmentName = attachmentName;
            AttachmentFilePath = attachmentFilePath;
        }

        public int AttachmentId { get; }

        public string AttachmentName { get; }

        public string AttachmentFilePath { get; }
    }
}
