using System;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The base for the requests of the replication service methods inside a replication session.
    /// </summary>
    public class ReplicationRequest
    {
        public Guid SessionId { get; set; }

        public string DeviceId { get; set; }
    }
}
