/*
 * Setting identifiers with explicit values 1 to 19. Each member pins its number, so inserting or
 * reordering members does not renumber existing ones, and 0 names no setting.
 */
namespace DrabeLix.Common.Entities.Enums
{
  public enum SettingType
  {
    InventoryStartDateDID = 1,
    EpcPrefixDID = 2,
    SyncVersionStep1DID = 3,
    SyncVersionStep2DID = 4,
    LastFreshSyncUserIDDID = 5,
    OwnerCustomer = 6,
    InventoryMode = 7,
    DataBaseVersion = 8,
    IsReceivingEnabled = 9,
    SyncMode = 10,
    SignatureCaptureIsEnabled = 11,
    RfidLocationScan = 12,
    BarcodeLocationScan = 13,
    ManuallySelectLocation = 14,
    InventoryTimeOfAssociation = 15,
    InventoryType = 16,
    LastSyncDateTime = 17,
    LastStartSyncDateTime = 18,
    FixAnkmawayTags = 19
  }
}
