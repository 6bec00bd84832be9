using DrabeLix.Common.Entities.Synchronization;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Starts a replication session in the given mode.
    /// </summary>
    public class BeginSessionRequest
    {
        public ReplicationMode Mode { get; set; }
    }
}
