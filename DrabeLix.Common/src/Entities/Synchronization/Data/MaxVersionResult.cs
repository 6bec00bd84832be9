using DrabeLix.Common.Entities.Synchronization;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The highest replication version on the server.
    /// </summary>
    public class MaxVersionResult : ReplicationResult
    {
        public EntityVersion MaxVersion { get; set; }
    }
}
