using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Managers
{
    /// <summary>
    /// The IDs of the settings synchronisation keeps, under the names it uses; the values are
    /// those of SettingType, which the stored settings carry.
    /// </summary>
    public enum SettingId
    {
        CurrentVersionStep1 = SettingType.SyncVersionStep1DID,
        CurrentVersionStep2 = SettingType.SyncVersionStep2DID,
        LastSyncAccount = SettingType.LastFreshSyncUserIDDID,
        CurrentCustomer = SettingType.OwnerCustomer,
        SyncMode = SettingType.SyncMode,
        LastSyncDate = SettingType.LastSyncDateTime,
        LastStartSyncDate = SettingType.LastStartSyncDateTime
    }
}
