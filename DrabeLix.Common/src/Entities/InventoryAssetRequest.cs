namespace DrabeLix.Common.Entities
{
    /// <summary>
    /// Representes a request to inventory asset.
    /// </summary>
    public class InventoryAssetRequest
    {
        /// <summary>
        /// Gets or sets a value to indicate whether asset location need to be updated.
        /// </summary>
        public bool UpdateLocation { get; set; }
       
        /// <summary>
        /// Gets or sets a new asset location id.
        /// </summary>
        public int LocationID { get; set; }
      
        /// <summary>
        /// Gets or sets a date and time of inventory.
        /// </summary>
        public long InventoryTimeTicksUtc { get; set; }

        /// <summary>
        /// Gets or sets a "latitude" of inventory.
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Gets or sets a "longitude" of inventory.
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// Gets or sets a "best" accuracy in meters, with which "latitude" and "longitude" were retrieved.
        /// </summary>
        public int Accuracy { get; set; }

        /// <summary>
        /// Gets or sets a UPC code, which asset was associated with.
        /// </summary>
        public string Upc { get; set; }
    }
}
