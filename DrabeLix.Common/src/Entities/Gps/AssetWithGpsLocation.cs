namespace DrabeLix.Common.Entities.Gps
{
    /// <summary>
    /// An asset shown as a point on the map.
    /// </summary>
    public class AssetWithGpsLocation
    {
        public int Id { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string Upc { get; set; }
    }
}
