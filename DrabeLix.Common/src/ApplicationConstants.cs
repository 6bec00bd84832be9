/*
 * Holds the application's display name, its per-platform titles and a static
 * SynchronizeAllLocations flag.
 */
namespace DrabeLix.Common
{
    public class ApplicationConstants
    {
        public const string ApplicationName = @"VAT 2Go";

        public const string AndroidApplicationTitle = @"VAT 2GO™";

        public const string IosApplicationTitle = @"VAT 2GO™";

        public static readonly bool SynchronizeAllLocations;
    }
}
