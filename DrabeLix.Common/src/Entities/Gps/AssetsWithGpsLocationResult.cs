using System.Collections.Generic;

namespace DrabeLix.Common.Entities.Gps
{
    /// <summary>
    /// The assets with a GPS position and the region that holds them; Message when it failed.
    /// </summary>
    public class AssetsWithGpsLocationResult
    {
        public string Message { get; set; }

        public List<AssetWithGpsLocation> Assets { get; set; }

        public MapRegion Region { get; set; }
    }
}
