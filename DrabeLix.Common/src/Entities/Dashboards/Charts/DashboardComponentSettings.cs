using System.Runtime.Serialization;

namespace DrabeLix.Common.Entities.Dashboards.Charts
{
    /// <summary>
    /// Base class for all dashboard settings
    /// </summary>
    [DataContract]
    public class DashboardComponentSettings
    {
        /// <summary>
        /// ChartType and the two axis titles are not data members, so each subclass supplies them
        /// through its own initializers.
        /// </summary>
        public virtual ChartType ChartType { get; set; }

        public virtual string PrimaryAxisTitle { get; set; }

        public virtual string SecondaryAxisTitle { get; set; }

        [DataMember]
        public string Height { get; set; }

        [DataMember]
        public bool IsCollapsed { get; set; }

        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// IconUrl has no DataMember attribute and is not serialized.
        /// </summary>
        public string IconUrl { get; set; }
        
        /// <summary>
        /// Specifies whether auto refresh is enabled or not.
        /// </summary>
        [DataMember]
        public bool IsAutoRefreshEnabled { get; set; }

        /// <summary>
        /// Time in seconds
        /// </summary>
        [DataMember]
        public int RefreshIntervalSeconds { get; set; }

        /// <summary>
        /// Subclasses can override this to return their own default settings.
        /// </summary>
        public virtual DashboardComponentSettings Default()
        {
            return new DashboardComponentSettings();
        }
    }
}
