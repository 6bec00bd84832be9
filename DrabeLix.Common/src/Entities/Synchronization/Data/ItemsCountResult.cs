namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// A number of items.
    /// </summary>
    public class ItemsCountResult : ReplicationResult
    {
        public int ItemsCount { get; set; }
    }
}
