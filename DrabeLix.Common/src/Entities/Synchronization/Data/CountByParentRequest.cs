namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Counts the locations under ParentId.
    /// </summary>
    public class CountByParentRequest
    {
        public int ParentId { get; set; }
    }
}
