using DrabeLix.Common.Entities.Synchronization;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// One page of the IDs removed between CurrentVersion and MaxVersion, starting at FirstResultId.
    /// </summary>
    public class RemovedIDsRequest
    {
        public EntityVersion CurrentVersion { get; set; }

        public EntityVersion MaxVersion { get; set; }

        public int FirstResultId { get; set; }

        public int MaxResults { get; set; }
    }
}
