using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Configuration.Enums
{
    /// <summary>
    /// The ID of the setting that holds the start of the current inventory, as SettingsManager
    /// takes it.
    /// </summary>
    public static class InventorySettingsTypes
    {
        public const int InventoryStartDateTime = (int)SettingType.InventoryStartDateDID;
    }
}
