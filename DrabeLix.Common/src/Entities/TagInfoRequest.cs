namespace DrabeLix.Common.Entities
{
    /// <summary>
    /// Represents a request to lookup information about a tag (UPC, EPC, BeaconID).
    /// </summary>
    public class TagInfoRequest
    {
        /// <summary>
        /// Gets or sets a UPC, EPC or BeaconID code which information is requested for.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Gets or sets a value indicated whether information needs to be retrieved for an EPC.
        /// </summary>
        public bool IsEpc { get; set; }

        /// <summary>
        /// Gets or sets a value indicated whether information needs to be retrieved for a BeaconId.
        /// </summary>
        public bool IsBeaconID { get; set; }
    }
}
