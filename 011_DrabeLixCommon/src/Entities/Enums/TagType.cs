namespace DrabeLix.Common.Entities.Enums
{
  /// <summary>
  /// Explicit values from 0 to 2.
  /// </summary>
  public enum TagType
  {
    Upc = 0,
    Epc = 1,
    BeaconID = 2
  }
}
