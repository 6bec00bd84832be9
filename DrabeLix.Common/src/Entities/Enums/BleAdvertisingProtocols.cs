namespace DrabeLix.Common.Entities.Enums
{
  /// <summary>
  /// Only iBeacon is fixed at 0. The rest follow implicitly as 1 to 4.
  /// </summary>
  public enum BleAdvertisingProtocols
  {
    iBeacon = 0,
    CytaNo,
    CytaNo_V2,
    Ankhmaway,
    CytaNo_RGB,
    // The names the core uses for the same values.
    iBeaconProtocol = iBeacon,
    CytaNoProtocol = CytaNo,
    RadiantBeaconProtocol = CytaNo_V2,
    RadiantiBeaconRFID = CytaNo_RGB,
    AnkhmawayProtocol = Ankhmaway,
    VATAnkhmaway = Ankhmaway,
    AnkhmawayRfid = Ankhmaway,
    RadiantDataStreaming = Ankhmaway,
    // The names the core's find-me providers use.
    RadaintBeaconService = CytaNo,
    CytaNoLeBeaconIdOnly = CytaNo_V2,
    CytaNoLeBeaconLocation = CytaNo_RGB,
    // No known protocol.
    Undefined = -1,
  }
}
