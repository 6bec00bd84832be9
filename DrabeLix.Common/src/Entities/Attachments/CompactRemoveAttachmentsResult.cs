namespace DrabeLix.Common.Entities.Attachments
{
    /// <summary>
    /// The result of the request for removing of attachments
    /// </summary>
    public class CompactRemoveAttachmentsResult : OperationResult
    {
    }
}
