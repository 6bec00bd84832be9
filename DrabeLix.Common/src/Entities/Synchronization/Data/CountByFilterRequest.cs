namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Counts the locations matching Filter.
    /// </summary>
    public class CountByFilterRequest
    {
        public string Filter { get; set; }
    }
}
