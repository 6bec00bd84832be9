/*
 * Mutable IBeaconRegion; Minor is nullable and may be left out, while Major always holds a number.
 */
namespace CytaNo.Components.Beacon
{
    public class BeaconRegion : IBeaconRegion
    {
        public string UUID { get; set; }
        public string Identifier { get; set; }
        public ushort Major { get; set; }
        public ushort? Minor { get; set; }
    }
}
