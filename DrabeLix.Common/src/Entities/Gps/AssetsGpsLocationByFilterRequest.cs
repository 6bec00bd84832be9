namespace DrabeLix.Common.Entities.Gps
{
    /// <summary>
    /// Asks for the assets with a GPS position matching Filter, under the location LocationId or
    /// the asset AssetId.
    /// </summary>
    public class AssetsGpsLocationByFilterRequest
    {
        public string Filter { get; set; }

        public int LocationId { get; set; }

        public int AssetId { get; set; }
    }
}
