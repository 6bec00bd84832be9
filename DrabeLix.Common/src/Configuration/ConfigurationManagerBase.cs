/*
 * Keeps one ApplicationConfiguration per device UID and moves it to and from storage through
 * XmlConfigurationManager. Instance creates the per-device manager on first use, Load and
 * LoadEmpty replace the held configuration, and Save, Commit and Reset act on the store.
 * ConfigurationManager drives this class and adds the asset and location conversions on top.
 */
using System;
using System.Collections.Generic;

using DrabeLix.Common.Utils;
using Cirrious.MvvmCross.IoC;
using DrabeLix.Plugins.DeviceUID;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Entities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.Xml;
using DrabeLix.Common.Configuration.Enums;

namespace DrabeLix.Common.Configuration
{
    public class ConfigurationManagerBase
    {

        #region private properties

        private ApplicationConfiguration applicationConfiguration = new ApplicationConfiguration();

        #endregion //private properties

        #region public properties

        public ApplicationConfiguration ApplicationConfiguration
        {
            get
            {
                return applicationConfiguration;
            }
            set
            {
                applicationConfiguration = value;
            }
        }

        /// <summary>
        /// Per-device cache behind Instance. Unlike ConfigurationManager.Instance, the getter adds
        /// a new empty manager for an unseen UID, so it never returns null.
        /// </summary>
        private static readonly Dictionary<string, ConfigurationManagerBase> instancesCache = new Dictionary<string, ConfigurationManagerBase>();
        private static readonly object lockObj = new object();
        public static ConfigurationManagerBase Instance
        {
            get
            {
                lock (lockObj)
                {
                    var deviceUIDResolverManager = MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>();
                    var deviceUid = deviceUIDResolverManager.GetDeviceUID();
                    if (!instancesCache.ContainsKey(deviceUid))
                        instancesCache.Add(deviceUid, new ConfigurationManagerBase());
                    return instancesCache[deviceUid];
                }
            }
        }


        #endregion // public properties

        #region public calculation methods

        public ConfigurationManagerBase() { }

        public void Load()
        {
            // Replaces the held object with whatever the XML reader returns. Exceptions are not
            // caught here; ConfigurationManager.Load catches them and falls back to defaults.
            applicationConfiguration = new XmlConfigurationManager().Load();
        }

        public void LoadEmpty()
        {
            // Defaults used when loading fails: a 300-second (5-minute) synchronization interval,
            // a pagination size held as the text "50", and empty server and customer names.
            applicationConfiguration = new ApplicationConfiguration
            {
                ServerName = string.Empty,
                SecureConnection = false,
                LastLogedinCustomerName = string.Empty,
                AssetsLoadMode = AssetsLoadMode.FastWithoutSorting,                
                SortAssetType = SortAssetsType.InventoryStatus,
                SynchronizationInterval = new TimeSpan(0, 0, 300),
                AutomaticSynchronizationActive = false,
                AllowOnlineModeForAssociation = false,
                PaginationSize = "50",
                AssetsSyncSizeLimit = 100000,
                AssetsCacheSizeLimit = 300,
                AlertTypeForBeaconLowBatteryLevel = AlertType.Beep,
                AlertTypeForIncompleteInventory = AlertType.Beep,
                CustomAuthenticationMethod = true
            };
        }

        /// <summary>
        /// Any failure from the XML writer is replaced by a plain Exception with a fixed message,
        /// so callers cannot see the original exception type.
        /// </summary>
        public void Save()
        {
            try
            {
                new XmlConfigurationManager().Save(applicationConfiguration);
            }
            catch (Exception)
            {
                throw new Exception("Unable to load Entity Configuration");
            }
        }

        public void Reset()
        {
            // Clears the store only; the configuration in memory is left as it is until the next
            // Load or LoadEmpty.
            new XmlConfigurationManager().Clear();
        }

        public void Commit()
        {
            Save();
        }

        #endregion //Configuration calculation methods
    }
}
