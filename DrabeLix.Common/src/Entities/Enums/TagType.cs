namespace DrabeLix.Common.Entities.Enums
{
  /// <summary>
  /// Explicit values from 0 to 2.
  /// </summary>
  public enum TagType
  {
    Upc = 0,
    Epc = 1,
    BeaconID = 2,
    // The names the core uses for the same values.
    Barcode = Upc,
    UPC = Upc,
    Rfid = Epc,
    RFID = Epc,
    EPC = Epc,
    Beacon = BeaconID,
    BEACON = BeaconID,
  }
}
