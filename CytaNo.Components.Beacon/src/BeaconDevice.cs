/*
 * Plain data holder for one beacon reading, implementing IBeaconDevice with settable properties
 * that mirror its constructor arguments.
 */
namespace CytaNo.Components.Beacon
{
    public class BeaconDevice : IBeaconDevice
    {
        /// <summary>
        /// Identifier and Connectable are not parameters here, so they stay null and false until
        /// set afterwards.
        /// </summary>
        public BeaconDevice(ushort major, ushort minor, double acuracy, int rssi, Proximity proximity, string proximityUUID)
        {
            this.Major = major;
            this.Minor = minor;
            this.Acuracy = acuracy;
            this.Rssi = rssi;
            this.Proximity = proximity;
            this.ProximityUUID = proximityUUID;
        }

        public ushort Major { get; set; }

        public ushort Minor { get; set; }

        public double Acuracy { get; set; }

        public int Rssi { get; set; }

        public Proximity Proximity { get; set; }

        public string ProximityUUID { get; set; }

        public string Identifier { get; set; }

        public bool Connectable { get; set; }
    }
}
