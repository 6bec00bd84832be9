using System;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The session that was started.
    /// </summary>
    public class BeginSessionResult : ReplicationResult
    {
        public Guid SessionId { get; set; }

        public DateTime? SyncStartDate { get; set; }

        public string WarningMessage { get; set; }
    }
}
