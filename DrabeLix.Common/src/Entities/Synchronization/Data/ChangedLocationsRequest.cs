using DrabeLix.Common.Entities.Synchronization;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// One page of the locations changed since CurrentVersion, starting at FirstResultId.
    /// </summary>
    public class ChangedLocationsRequest
    {
        public EntityVersion CurrentVersion { get; set; }

        public int FirstResultId { get; set; }

        public int MaxResults { get; set; }
    }
}
