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
    P100 = 3
  }
}
