namespace DrabeLix.Core.Devices
{
    using CytaNo.Components.Beacon;

    /// <summary>
    /// The proximity values the view models compare a beacon's Proximity against.
    /// </summary>
    public static class BeaconProximity
    {
        public const Proximity Unknown = Proximity.Unknown;
    }
}
