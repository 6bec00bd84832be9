/*
 * Grows a MapRegion in place so that it holds each asset point passed to it, one call per point.
 * The starting bounds always stay inside the result.
 */
namespace DrabeLix.Common.Entities.Gps
{
    public static class MapRegionHelper
    {
        /// <summary>
        /// Widens the region so that it holds the point.
        /// </summary>
        public static void CalculateRegion(AssetWithGpsLocation location, MapRegion region)
        {
            // Each bound only moves outward. A point at latitude 5 against a region of 2..4 raises
            // MaxLatitude to 5 and leaves MinLatitude at 2.
            if (location.Latitude < region.MinLatitude)
            {
                region.MinLatitude = location.Latitude;
            }

            if (location.Latitude > region.MaxLatitude)
            {
                region.MaxLatitude = location.Latitude;
            }

            if (location.Longitude < region.MinLongitude)
            {
                region.MinLongitude = location.Longitude;
            }

            if (location.Longitude > region.MaxLongitude)
            {
                region.MaxLongitude = location.Longitude;
            }
        }
    }
}
