namespace DrabeLix.Common.Entities.Enums.AnkmawayFix
{
    /// <summary>
    /// Settings of the Ankhmaway tag fix, kept in the settings table under these IDs, like
    /// SystemParameters.
    /// </summary>
    public static class AnkMawayFixSettingsItems
    {
        public const int ScanWithFix = (int)SettingType.FixAnkmawayTags;
    }
}
