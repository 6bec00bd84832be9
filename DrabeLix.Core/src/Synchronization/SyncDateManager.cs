/*
 * Persists two synchronization timestamps in the settings store as invariant strings in the "u"
 * universal sortable format, so stored values round-trip only to whole seconds and any sub-second
 * part is lost.
 */
namespace DrabeLix.Core.Synchronization
{
    using System;
    using System.Globalization;

    using DrabeLix.Common.Managers;

    public class SyncDateManager
    {
        private const string DateFormat = "u";

        /// <summary>
        /// A date that cannot be read or parsed comes back as DateTime.MinValue rather than
        /// throwing.
        /// </summary>
        public DateTime GetLastSyncDateTime()
        {
            try
            {
                var dateString = new SettingsManager().GetValue((int)SettingId.LastSyncDate);
                return DateTime.ParseExact(dateString, DateFormat, CultureInfo.InvariantCulture);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        public void SetLastSyncDateTime(DateTime dateTime)
        {
            var dateString = dateTime.ToString(DateFormat, CultureInfo.InvariantCulture);
            new SettingsManager().SetValue((int)SettingId.LastSyncDate, dateString);
        }

        /// <summary>
        /// Unlike GetLastSyncDateTime, a missing or unparsable value yields null instead of
        /// MinValue.
        /// </summary>
        public DateTime? GetLastStartSyncDateTime()
        {
            try
            {
                var dateString = new SettingsManager().GetValue((int)SettingId.LastStartSyncDate);
                return DateTime.ParseExact(dateString, DateFormat, CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A null dateTime is written as a null string, and any exception from the settings store
        /// is swallowed, so a failed write goes unnoticed.
        /// </summary>
        public void SetLastStartSyncDateTime(DateTime? dateTime)
        {
            try
            {
                var dateString = dateTime?.ToString(DateFormat, CultureInfo.InvariantCulture);
                new SettingsManager().SetValue((int)SettingId.LastStartSyncDate, dateString);
            }
            catch
            {
                return;
            }
        }
    }
}
