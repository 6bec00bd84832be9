namespace DrabeLix.Common.Entities.Gps
{
    /// <summary>
    /// The box of latitudes and longitudes the map shows.
    /// </summary>
    public class MapRegion
    {
        /// <summary>
        /// The smallest width and height, in degrees, a region is shown with.
        /// </summary>
        private const double MinSpan = 0.01;

        public double MinLatitude { get; set; }

        public double MaxLatitude { get; set; }

        public double MinLongitude { get; set; }

        public double MaxLongitude { get; set; }

        /// <summary>
        /// A region the map can show: a box narrower than MinSpan (a single point) is widened to
        /// MinSpan around its centre and kept within the valid latitudes and longitudes; null
        /// stays null.
        /// </summary>
        public static MapRegion GetValidRegion(MapRegion region)
        {
            if (region == null)
            {
                return null;
            }

            var result = new MapRegion
            {
                MinLatitude = region.MinLatitude,
                MaxLatitude = region.MaxLatitude,
                MinLongitude = region.MinLongitude,
                MaxLongitude = region.MaxLongitude
            };

            if (result.MaxLatitude - result.MinLatitude < MinSpan)
            {
                var center = (result.MinLatitude + result.MaxLatitude) / 2;
                result.MinLatitude = System.Math.Max(-90, center - MinSpan / 2);
                result.MaxLatitude = System.Math.Min(90, center + MinSpan / 2);
            }

            if (result.MaxLongitude - result.MinLongitude < MinSpan)
            {
                var center = (result.MinLongitude + result.MaxLongitude) / 2;
                result.MinLongitude = System.Math.Max(-180, center - MinSpan / 2);
                result.MaxLongitude = System.Math.Min(180, center + MinSpan / 2);
            }

            return result;
        }
    }
}
