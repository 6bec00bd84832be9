/*
 * Wraps one HandheldSettings object to send in a request.
 */
namespace DrabeLix.Common.Entities.Synchronization.Data
{
    public class HandheldSettingsRequest
    {
        public HandheldSettings Settings { get; set; }
    }
}
