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
  }
}
