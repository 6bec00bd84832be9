/*
 * Stores per-user dashboard settings keyed by customer name, user ID, dashboard ID and dashboard
 * type. Save looks for an existing row with that key and copies its ID before calling SaveItem, so
 * each key keeps one row ID. SaveExpandedState builds on Get and Save to change only the Expanded
 * flag.
 */
using System.Linq;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Managers
{
    public class DashboardSettingManager : DrabeLixManagerBase
    {
        /// <summary>
        /// customerName must not be null, because Equals is called on it. The customer name is
        /// compared ignoring case, and the other three keys must match exactly.
        /// </summary>
        public DashboardSetting Get(string customerName, int userID, int dashboardID, int dashboardType)
        {
            lock (Locker)
            {
                using (var connection = GetConnection())
                {
                    return
                         connection.Table<DashboardSetting>()
                             .FirstOrDefault(
                                 s =>
                                     customerName.Equals(s.CustomerName, System.StringComparison.OrdinalIgnoreCase) &&
                                     s.UserID == userID && s.DashboardID == dashboardID && s.DashboardType == dashboardType);
                }
            }
        }

        public void Save(DashboardSetting settings)
        {
            if (settings != null)
            {
                // The lookup and the save each take Locker separately, so the pair is not atomic
                // with respect to other writers.
                DashboardSetting exist = this.Get(settings.CustomerName, settings.UserID, settings.DashboardID, settings.DashboardType);
                if (exist != null)
                {
                    settings.ID = exist.ID;
                }
                this.SaveItem<DashboardSetting>(settings);
            }
        }

        public void SaveExpandedState(string customerName, int userID, int dashboardID, bool expanded, int dashboardType)
        {
            // A new setting stores the customer name in upper case; this still matches later
            // lookups, because Get compares names ignoring case.
            DashboardSetting setting = Get(customerName, userID, dashboardID, dashboardType) ?? new DashboardSetting
            {
                CustomerName = customerName.ToUpper(),
                UserID = userID,
                DashboardID = dashboardID,
                DashboardType = dashboardType
            };
            setting.Expanded = expanded;
            Save(setting);
        }
    }
}
