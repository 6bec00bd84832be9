using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Managers
{
    /// <summary>
    /// The ID of the setting that holds the start of the current inventory, as SettingsManager
    /// takes it.
    /// </summary>
    public static class SettingsType
    {
        public const int LastInventoryDate = (int)SettingType.InventoryStartDateDID;
    }
}
