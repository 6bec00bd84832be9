/*
 * Static, writable feature switch; IsCyneniaReaderSupportEnabled starts as true.
 */
namespace DrabeLix.Common.Configuration
{
    public static class FeatureConfiguration
    {
        public static bool IsCyneniaReaderSupportEnabled = true;
    }
}
