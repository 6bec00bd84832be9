/*
 * Repeats InventoryType's four primary values, so casts between the two enums keep them.
 */
namespace DrabeLix.Common.Entities.Assets
{
  public enum CompactAssetInventoryType
  {
    Unknown = InventoryType.Unknown,
    Rfid = InventoryType.Rfid,
    Ble = InventoryType.Ble,
    Barcode = InventoryType.Barcode,
  }
}
