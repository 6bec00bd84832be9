/*
 * Region filter contract implemented by BeaconRegion; Minor is optional.
 */
namespace CytaNo.Components.Beacon
{
    public interface IBeaconRegion
    {
        string UUID { get; set; }
        string Identifier { get; set; }
        ushort Major { get; set; }
        ushort? Minor { get; set; }
    }
}
