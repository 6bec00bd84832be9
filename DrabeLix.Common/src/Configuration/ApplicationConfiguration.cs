/*
 * Holds the application settings that XmlSerializer reads and writes under a root element named
 * Configuration with no namespace. The numeric limits are stored as strings and parsed when read,
 * with fixed fallbacks. The pagination size is also pushed into the global PaginationInfo each
 * time it is set or read. Server URLs are built from the stored server name and the
 * SecureConnection flag. That flag is excluded from XML, so it has to be set at runtime. The
 * synchronization interval is kept as a TimeSpan in memory and written to XML as whole seconds.
 */
using System;
using System.Xml.Serialization;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Configuration.Xml;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.Configuration
{
    [XmlRoot("Configuration", Namespace = "", IsNullable = false)]
    public class ApplicationConfiguration
    {
        [XmlElement("ServerName")]
        private string serverName;
        [XmlElement("PaginationSize")]
        private string paginationSize;
        [XmlElement("assetsSyncSizeLimit")]
        private string assetsSyncSizeLimit;
        [XmlElement("assetsCacheSizeLimit")]
        private string assetsCacheSizeLimit;
        [XmlElement("MasterDatabaseName")]
        private string masterDatabaseName;
        [XmlElement("LastLogedinCustomerName")]
        private string lastLogedinCustomerName;
        [XmlElement("AssetsLoadMode")]
        private AssetsLoadMode assetsLoadMode;
        [XmlElement("SortType")]
        private SortAssetsType sortAssetsType;
        /// <summary>
        /// This field has no XML attribute of its own; it reaches XML only through
        /// SynchronizationIntervalInSeconds.
        /// </summary>
        private TimeSpan synchronizationInterval;
        [XmlElement("AutomaticSynchronizationActive")]
        private Boolean automaticSynchronizationActive;
        [XmlElement("AllowOnlineModeForAssociation")]
        private Boolean allowOnlineModeForAssociation;
        /// <summary>
        /// The asset and location configurations are held in memory only, since their properties
        /// are XmlIgnore; the entities configuration is serialized instead.
        /// </summary>
        private DynamicAssetConfiguration assetConfiguration;
        private DynamicLocationConfiguration locationConfiguration;
        private XmlEntitiesConfiguration xmlEntitiesConfiguration;
        private AutoUpdateConfiguration autoUpdateConfiguration;
        private Boolean secureConnection;
        AlertType alertTypeForIncompleteInventory;
        AlertType alertTypeForBeaconLowBatteryLevel;
        private bool customAuthenticationMethod;

        /// <summary>
        /// Not persisted, so after loading from XML it stays false until code sets it, which makes
        /// GetProtocol return "http".
        /// </summary>
        [XmlIgnore]
        public Boolean SecureConnection
        {
            get { return secureConnection; }
            set { secureConnection = value; }
        }

        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        public string PaginationSize
        {
            // Reading has a side effect: it writes the parsed stored value into
            // PaginationInfo.PaginationSize and raises anything below 30 to 30 in both places. For
            // example, a stored "10" becomes "30". When nothing is stored and the global size is
            // already 30 or more, the empty or null string is returned unchanged.
            get
            {
                if (!String.IsNullOrEmpty(paginationSize))
                {
                    PaginationInfo.PaginationSize = Convert.ToInt32(paginationSize);
                }

                if (PaginationInfo.PaginationSize < 30)
                {
                    PaginationInfo.PaginationSize = 30;
                    paginationSize = "30";
                }

                return paginationSize;
            }
            // An unparsable value makes the global size 50, and "50" is stored in its place.
            set
            {
                // No minimum is applied here; a value below 30 is raised only on the next read.
                // Convert.ToInt32 returns 0 for a null string, so null sets the global size to 0
                // and stores null.
                try
                {
                    PaginationInfo.PaginationSize = Convert.ToInt32(value);
                }
                catch
                {
                    PaginationInfo.PaginationSize = Convert.ToInt32(50);
                    value = "50";
                }
                paginationSize = value;
            }
        }

        public Int32 AssetsSyncSizeLimit
        {
            // Returns 5000 when nothing is stored. The setter stores the number as text, so any
            // set value comes back exactly.
            get { return String.IsNullOrEmpty(assetsSyncSizeLimit) ? 5000 : Convert.ToInt32(assetsSyncSizeLimit); }
            set { assetsSyncSizeLimit = value.ToString(); }
        }

        public Int32 AssetsCacheSizeLimit
        {
            // Returns 300 when nothing is stored, and is otherwise parsed the same way as
            // AssetsSyncSizeLimit.
            get { return String.IsNullOrEmpty(assetsCacheSizeLimit) ? 300 : Convert.ToInt32(assetsCacheSizeLimit); }
            set { assetsCacheSizeLimit = value.ToString(); }
        }

        public string MasterDatabaseName
        {
            get { return masterDatabaseName; }
            set { masterDatabaseName = value; }
        }

        public string LastLogedinCustomerName
        {
            get { return lastLogedinCustomerName; }
            set { lastLogedinCustomerName = value; }
        }

        public AssetsLoadMode AssetsLoadMode
        {
            get { return assetsLoadMode; }
            set { assetsLoadMode = value; }
        }

        public SortAssetsType SortAssetType
        {
            get { return sortAssetsType; }
            set { sortAssetsType = value; }
        }

        public DateTime MinimumAllowedInventoryDate
        {
            // A fixed constant, built anew on every read.
            get { return new DateTime(2000, 12, 31, 23, 59, 59); }
        }

        public string WebServicesBaseUrl
        {
            get
            {
                return GetServerUrlByServerName(serverName);
            }
        }

        public string WebServicesBaseSecureUrl
        {
            get
            {
                // Always uses https, whatever the SecureConnection flag says.
                return "https://" + serverName;
            }
        }

        public string GetProtocol
        {
            get
            {
                if (!secureConnection)
                {
                    return "http";
                }
                return "https";
            }
        }

        public string GetServerUrlByServerName(string vatServerName)
        {
            var serverUrlBase = GetProtocol + "://" + serverName;
            return serverUrlBase;
        }

        public Boolean ValidateServerName(string vatServerName)
        {
            // Returns true only when the Uri constructor accepts the URL built from the current
            // protocol and stored server name; any exception from it gives false.
            try
            {
                var uri = new Uri(GetServerUrlByServerName(serverName));
                return true;
            }
            catch
            {
                return false;
            }
        }

        [XmlIgnore]
        public TimeSpan SynchronizationInterval
        {
            get { return synchronizationInterval; }
            set { synchronizationInterval = value; }
        }

        [XmlElement("SynchronizationIntervalInSeconds")]
        public int SynchronizationIntervalInSeconds
        {
            // The int cast drops fractional seconds, so 90.7 seconds is written as 90.
            get { return (int)synchronizationInterval.TotalSeconds; }
            // Seconds above 59 normalize into minutes, so 90 gives 1 minute 30 seconds; negative
            // values give a negative interval.
            set { synchronizationInterval = new TimeSpan(0, 0, value); }
        }

        public Boolean AutomaticSynchronizationActive
        {
            get { return automaticSynchronizationActive; }
            set { automaticSynchronizationActive = value; }
        }

        public Boolean AllowOnlineModeForAssociation
        {
            get { return false; }
            set { allowOnlineModeForAssociation = value; }
        }

        [XmlElement("EntitiesConfiguration")]
        public XmlEntitiesConfiguration XmlEntitiesConfiguration
        {
            get { return xmlEntitiesConfiguration; }
            set { xmlEntitiesConfiguration = value; }
        }

        [XmlIgnore]
        public DynamicAssetConfiguration AssetConfiguration
        {
            get { return assetConfiguration; }
            set { assetConfiguration = value; }
        }

        [XmlIgnore]
        public DynamicLocationConfiguration LocationConfiguration
        {
            get { return locationConfiguration; }
            set { locationConfiguration = value; }
        }

        [XmlElement("AlertTypeForBeaconLowBatteryLevel")]
        public AlertType AlertTypeForBeaconLowBatteryLevel
        {
            get { return alertTypeForBeaconLowBatteryLevel; }
            set { alertTypeForBeaconLowBatteryLevel = value; }
        }

        [XmlElement("AlertTypeForIncompleteInventory")]
        public AlertType AlertTypeForIncompleteInventory
        {
            get { return alertTypeForIncompleteInventory; }
            set { alertTypeForIncompleteInventory = value; }
        }

        [XmlElement("CustomAuthenticationMethod")]
        public bool CustomAuthenticationMethod
        {
            get { return customAuthenticationMethod; }
            set { customAuthenticationMethod = value; }
        }

        [XmlElement("AutoUpdateConfiguration")]
        public AutoUpdateConfiguration AutoUpdateConfiguration
        {
            get { return autoUpdateConfiguration; }
            set { autoUpdateConfiguration = value; }
        }

        [XmlElement("UseClientCertificate")]
        public bool UseClientCertificate { get; set; }

        [XmlElement("ClientCertificateKey")]
        public string ClientCertificateKey { get; set; }
    }
}
