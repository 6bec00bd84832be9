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
  }
}
