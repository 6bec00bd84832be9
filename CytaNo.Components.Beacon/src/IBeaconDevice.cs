/*
 * Contract for one beacon reading, implemented by BeaconDevice.
 */
namespace CytaNo.Components.Beacon
{
    /// <summary>
    /// Values are explicit, and Far is 3 while Normal is 4, so declaration order differs from
    /// numeric order.
    /// </summary>
    public enum Proximity
    {
        Unknown = 0,
        Immediate = 1,
        Near = 2,
        Normal = 4,
        Far = 3
    };

    public interface IBeaconDevice
    {
        ushort Major { get; set; }

        ushort Minor { get; set; }

        double Acuracy { get; set; }

        int Rssi { get; set; }

        Proximity Proximity { get; set; }

        string ProximityUUID { get; set; }

        string Identifier { get; set; }

        bool Connectable { get; set; }
    }
}
