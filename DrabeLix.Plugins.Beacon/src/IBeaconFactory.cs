using CytaNo.Components.Beacon;

namespace DrabeLix.Plugins.Beacon
{
    /// <summary>
    /// The platform's beacon readers: check Supported before asking for the factory.
    /// </summary>
    public interface IBeaconFactory
    {
        IBeaconReaderFactory GetFactory();

        bool Supported { get; }
    }
}
