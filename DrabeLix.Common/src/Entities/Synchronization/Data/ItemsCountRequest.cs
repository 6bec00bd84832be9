using DrabeLix.Common.Entities.Synchronization;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Counts the items changed between two versions.
    /// </summary>
    public class ItemsCountRequest
    {
        public EntityVersion CurentVersion { get; set; }

        public EntityVersion MaxVersion { get; set; }
    }
}
