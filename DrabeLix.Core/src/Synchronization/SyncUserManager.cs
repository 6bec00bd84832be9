/*
 * Reads and writes two per-device settings: the user ID recorded at the last fresh sync and the
 * current customer name.
 */
namespace DrabeLix.Core.Synchronization
{
    using DrabeLix.Common.Managers;

    public class SyncUserManager
    {
        /// <summary>
        /// Returns 0 when nothing is stored; no positive user ID equals it, so the next sync counts
        /// as first.
        /// </summary>
        public int GetLastFreshSyncUserID()
        {
            var lastUser = new SettingsManager().GetIntValue((int)SettingId.LastSyncAccount, 0);
            return lastUser;
        }

        public void SetLastFreshSyncUserID(int userId)
        {
            new SettingsManager().SetIntValue((int)SettingId.LastSyncAccount, userId);
        }

        /// <summary>
        /// Any failure reading the setting yields null instead of an exception.
        /// </summary>
        public string GetCurrentCustomer()
        {
            try
            {
                var customerName = new SettingsManager().GetValue((int)SettingId.CurrentCustomer);
                return customerName;
            }
            catch
            {
                return null;
            }
        }

        public void SetCurrentCustomer(string customerName)
        {
            new SettingsManager().SetValue((int)SettingId.CurrentCustomer, customerName);
        }
    }
}
