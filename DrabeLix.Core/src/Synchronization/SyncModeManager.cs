/*
 * Stores the current SyncMode in the settings store as its integer value written with invariant
 * culture.
 */
namespace DrabeLix.Core.Synchronization
{
    using System;
    using System.Globalization;
    using DrabeLix.Common.Entities.Synchronization;
    using DrabeLix.Common.Managers;

    public class SyncModeManager
    {
        /// <summary>
        /// Any read or parse failure returns default(SyncMode); a stored integer with no matching
        /// enum member is returned as is by the cast.
        /// </summary>
        public SyncMode GetSyncMode()
        {
            try
            {
                var modeString = new SettingsManager().GetValue((int)SettingId.SyncMode);
                return (SyncMode)int.Parse(modeString);
            }
            catch (Exception)
            {
                return default(SyncMode);
            }
        }

        public void SetSyncMode(SyncMode syncMode)
        {
            var modeString = ((int)syncMode).ToString(CultureInfo.InvariantCulture);
            new SettingsManager().SetValue((int)SettingId.SyncMode, modeString);
        }
    }
}
