namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// New tags of the location with the ID.
    /// </summary>
    public class UpdateLocationRequest
    {
        public int Id { get; set; }

        public string Upc { get; set; }

        public string Epc { get; set; }

        public string VatBeaconID { get; set; }
    }
}
