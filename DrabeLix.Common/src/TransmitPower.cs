namespace DrabeLix.Common
{
  /// <summary>
  /// The values are stored indexes from 0 to 3, so they must not be renumbered.
  /// </summary>
  public enum TransmitPower
  {
    P25 = 0,
    P50 = 1,
    P75 = 2,
    P100 = 3,
    // The names the core uses for the same values.
    TransmitPower0 = P25,
    TransmitPower1 = P50,
    TransmitPower2 = P75,
    TransmitPower3 = P100,
  }
}
