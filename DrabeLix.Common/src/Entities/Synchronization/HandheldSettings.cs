/*
 * Handheld record with a string ID, a selected sync profile number and that profile's last status
 * flag.
 */
namespace DrabeLix.Common.Entities.Synchronization
{
    public class HandheldSettings
    {
        public string ID { get; set; }

        public int SyncProfile { get; set; }

        public bool SyncProfileLastStatus { get; set; }
    }
}
