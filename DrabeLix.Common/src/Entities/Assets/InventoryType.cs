namespace DrabeLix.Common.Entities.Assets
{
  /// <summary>
  /// Explicit values from 0 to 3. CompactAssetInventoryType copies them.
  /// </summary>
  public enum InventoryType
  {
    Unknown = 0,
    Rfid = 1,
    Ble = 2,
    Barcode = 3,
    // The names the core uses for the same values.
    Epc = Rfid,
    EPC = Rfid,
    Badged = Rfid,
    Upc = Barcode,
    UPC = Barcode,
    Inventoried = Barcode,
    Both = Barcode,
    BeaconID = Ble,
    BeaconId = Ble,
    Beacon = Ble,
    Located = Ble,
  }
}
