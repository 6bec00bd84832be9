/*
 * Persists the step 1 and step 2 entity versions in separate settings entries as Base64 text of
 * the version bytes, and rebuilds EntityVersion objects from them.
 */
namespace DrabeLix.Core.Synchronization
{
    using System;
    using System.Linq;
    using DrabeLix.Common.Entities.Synchronization;
    using DrabeLix.Common.Managers;
    using DrabeLix.Core.Synchronization.Interfaces;

    public class SyncVersionManager : ISyncVersionManager
    {
        public EntityVersion GetStep1Version()
        {
            var version = GetCurrentVersion((int)SettingId.CurrentVersionStep1);
            return version;
        }

        public void SetStep1Version(EntityVersion value)
        {
            SetCurrentVersion((int)SettingId.CurrentVersionStep1, value);
        }

        public EntityVersion GetStep2Version()
        {
            var version = GetCurrentVersion((int)SettingId.CurrentVersionStep2);
            return version;
        }

        public void SetStep2Version(EntityVersion value)
        {
            SetCurrentVersion((int)SettingId.CurrentVersionStep2, value);
        }

        /// <summary>
        /// A missing, non-Base64 or otherwise unreadable entry returns a new default EntityVersion
        /// instead of throwing.
        /// </summary>
        private static EntityVersion GetCurrentVersion(int entryId)
        {
            try
            {
                var encoded = new SettingsManager().GetValue(entryId);
                var bytes = Convert.FromBase64String(encoded).ToList();
                return new EntityVersion(bytes);
            }
            catch
            {
                return new EntityVersion();
            }
        }

        /// <summary>
        /// A null VersionID is encoded as a one-byte array; exceptions from the settings store
        /// reach the caller, unlike on reading.
        /// </summary>
        private static void SetCurrentVersion(int entryId, EntityVersion value)
        {
            var encoded = Convert.ToBase64String(value.VersionID == null ? new byte[1] : value.VersionID.ToArray());
            new SettingsManager().SetValue(entryId, encoded);
        }
    }
}
