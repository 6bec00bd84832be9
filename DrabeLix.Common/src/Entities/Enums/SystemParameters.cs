namespace DrabeLix.Common.Entities.Enums
{
    /// <summary>
    /// The IDs of the inventory settings, as SettingsManager takes them.
    /// </summary>
    public static class SystemParameters
    {
        public const int InventoryMode = (int)SettingType.InventoryMode;
        public const int InventoryType = (int)SettingType.InventoryType;
    }
}
