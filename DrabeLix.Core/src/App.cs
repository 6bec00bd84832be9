/*
 * Brings the application up in a fixed order and offers static helpers to control it afterwards.
 * The constructor loads plugins, registers shared service objects, prepares database tables, and
 * then builds and commits the configuration. Finally it listens for capability changes so
 * configuration can be rebuilt. The static helpers act on shared singletons: the configuration
 * manager, the background sync performer, the connection probe and the reader factories.
 */
namespace DrabeLix.Core
{
    using System.Threading.Tasks;
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;
    using Cirrious.MvvmCross.Interfaces.ViewModels;
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Entities;
    using DrabeLix.Common.Entities.Configuration;
    using DrabeLix.Common.Managers;
    using DrabeLix.Core.ApplicationObjects;
    using DrabeLix.Core.Interfaces;
    using DrabeLix.Core.Interfaces.DeviceInfo;
    using DrabeLix.Core.Providers;
    using DrabeLix.Core.Synchronization;
    using DrabeLix.Client;
    using DrabeLix.Core.Utils;
    using System;
    using DrabeLix.Core.Devices;

    /// <summary>
    ///     Application base class, that will start the first view when the application is
    ///     launched.
    /// </summary>
    public class App : Cirrious.MvvmCross.Application.MvxApplication,
        IMvxServiceProducer<IMvxStartNavigation>,
        IMvxServiceProducer<IErrorReporter>,
        IMvxServiceProducer<IErrorSource>,
        IMvxServiceProducer<ILongRuningProcessReporter>,
        IMvxServiceProducer<ILongRunningProcessSource>,
        IMvxServiceProducer<IDevcieInfoService>,
        IMvxServiceProducer<IDevcieInfoSource>,
        IMvxServiceProducer<DrabeLix.Common.Utils.IPasswordEncryptor>
    {
        /// <summary>
        /// The steps run in sequence, and the event subscription comes last. As a result, a
        /// Capabilities change can only trigger a rebuild after the first configuration pass has
        /// created ConfigurationManager.Instance.
        /// </summary>
        public App()
        {
            this.InitialisePlugins();
            this.RegisterServiceInstance<DrabeLix.Common.Utils.IPasswordEncryptor>(new DrabeLix.Common.Utils.PasswordEncryptor());
            this.InitaliseErrorSystem();
            this.InitializeDatabase();
            this.InitializeConfiguration();
            AppServiceInfo.Instance.AssetCenterClientPropertyChanged += this.AppServiceInfo_AssetCenterClient_PropertyChanged;
        }

        /// <summary>
        /// This reads ConfigurationManager.Instance, so it must be called after the constructor has
        /// assigned that instance in InitializeConfiguration.
        /// </summary>
        public static void ConfigureBackgroundSync()
        {
            BackgroundSyncPerformer.Instance.Period = ConfigurationManager.Instance.ApplicationConfiguration.SynchronizationInterval;
            BackgroundSyncPerformer.Instance.Active = ConfigurationManager.Instance.ApplicationConfiguration.AutomaticSynchronizationActive;
        }

        /// <summary>
        /// The probe is always activated. The TimeSpan constructor normalises seconds, so the
        /// default 10 gives 00:00:10 and 90 gives 00:01:30.
        /// </summary>
        public static void ConfigureConnectionProbe(int intervalInSec = 10)
        {
            SyncConnectionProbe.Instance.Period = new TimeSpan(0, 0, intervalInSec);
            SyncConnectionProbe.Instance.Active = true;
        }

        public static void ResetConfiguration()
        {
            // The automatic-sync flag is read before Reset and written back afterwards, so this
            // choice survives a reset. The server name is cleared.
            bool syncActive = ConfigurationManager.Instance.ApplicationConfiguration.AutomaticSynchronizationActive;
            DatabaseManager databaseManager = new DatabaseManager();
            // The database is removed before the configuration is reset. It is recreated only
            // after the new configuration has been committed.
            databaseManager.RemoveDatabase();
            ConfigurationManager.Instance.Reset();
            ConfigurationManager.Instance.ApplicationConfiguration.ServerName = string.Empty;
            ConfigurationManager.Instance.ApplicationConfiguration.AutomaticSynchronizationActive = syncActive;
            ConfigurationManager.Instance.Commit();
            databaseManager.TryToCreateDataBase();
        }

        /// <summary>
        /// Background sync is switched off first, then the readers are disconnected. Only the
        /// beacon reader disconnect is awaited.
        /// </summary>
        public static async Task Release() {
            BackgroundSyncPerformer.Instance.Active = false;
            ReaderFactory.Instance.Disconnect();
            await BeaconReaderFactory.Instance.Disconnect();
        }

        /// <summary>
        /// Initialises the plugins.
        /// </summary>
        private void InitialisePlugins()
        {
            DrabeLix.Plugins.Settings.PluginLoader.Instance.EnsureLoaded ();
            DrabeLix.Plugins.BarcodeScanner.PluginLoader.Instance.EnsureLoaded ();
            DrabeLix.Plugins.RestSharp.PluginLoader.Instance.EnsureLoaded ();
            DrabeLix.Plugins.DeviceUID.PluginLoader.Instance.EnsureLoaded ();
            DrabeLix.Plugins.Camera.PluginLoader.Instance.EnsureLoaded ();
            DrabeLix.Plugins.TagReader.PluginLoader.Instance.EnsureLoaded ();
            DrabeLix.Plugins.AsTagReader.PluginLoader.Instance.EnsureLoaded ();
            DrabeLix.Plugins.Beacon.PluginLoader.Instance.EnsureLoaded ();
            DrabeLix.Plugins.GoogleAnalytics.PluginLoader.Instance.EnsureLoaded ();
            DrabeLix.Plugins.Battery.PluginLoader.Instance.EnsureLoaded ();
            
            Cirrious.MvvmCross.Plugins.Sqlite.PluginLoader.Instance.EnsureLoaded();
            Cirrious.MvvmCross.Plugins.ThreadUtils.PluginLoader.Instance.EnsureLoaded();
            Cirrious.MvvmCross.Plugins.Visibility.PluginLoader.Instance.EnsureLoaded();
            Cirrious.MvvmCross.Plugins.Location.PluginLoader.Instance.EnsureLoaded();
            Cirrious.MvvmCross.Plugins.WebBrowser.PluginLoader.Instance.EnsureLoaded();
        }

        /// <summary>
        ///     Initialises the error system.
        /// </summary>
        private void InitaliseErrorSystem()
        {
            // The start-navigation object is registered together with the other application
            // objects.
            this.RegisterServiceInstance<IMvxStartNavigation>(new StartApplicationObject());
            // One instance is registered under both the reporter and the source interface. Callers
            // resolving either interface therefore get the same object.
            var errorApplicationObject = new ErrorApplicationObject();
            this.RegisterServiceInstance<IErrorReporter>(errorApplicationObject);
            this.RegisterServiceInstance<IErrorSource>(errorApplicationObject);

            // The same pattern applies here: one long-running-process object serves both
            // interfaces.
            var longRuningProcessApplicationObject = new LongRuningProcessApplicationObject();
            this.RegisterServiceInstance<ILongRuningProcessReporter>(longRuningProcessApplicationObject);
            this.RegisterServiceInstance<ILongRunningProcessSource>(longRuningProcessApplicationObject);

            // One device-info object is registered as both service and source.
            var deviceInfoApplicationObject = new DeviceInfoApplicationObject();
            this.RegisterServiceInstance<IDevcieInfoService>(deviceInfoApplicationObject);
            this.RegisterServiceInstance<IDevcieInfoSource>(deviceInfoApplicationObject);
        }

        /// <summary>
        /// Initializes the database.
        /// </summary>
        private void InitializeDatabase()
        {
            // Each settings manager is initialised with its own entity type.
            new ReaderSettingsManager().Initialize<ReaderSettings>();
            new DrabeLixSettingManager().Initialize<DrabeLixSetting>();
            new GpsSettingManager().Initialize<GpsSettings>();
            new BleFixedTagsManager().Initialize<AnkmawayTag>();
            new XmlConfigurationManager().Initialize<XmlConfiguration>();
            new CapabilitiesManager().Initialize<Capability>();

            // These stores only get their tables created through CreateTables or CreateTable,
            // rather than through Initialize.
            InventoryHelper.Instance.CreateTables();
            new DiagnosticManager().CreateTable();
            new InstanceStateManager().CreateTable();
            new DashboardSettingManager().Initialize<DashboardSetting>();
            new AssociatedAttachmentManager().CreateTable();

            // Any cached location providers are dropped at startup.
            LocationProviderFactory.ClearCache();
        }

        /// <summary>
        /// Initializes the configuration.
        /// </summary>
        private void InitializeConfiguration(bool forceConfiguring = false)
        {
            // A fresh configuration manager replaces the singleton on every call. That includes
            // the forced re-run from the Capabilities handler.
            DrabeLix.Common.Configuration.ConfigurationManager.Instance = new DrabeLix.Common.Configuration.ConfigurationManager();
            new DatabaseManager().TryToCreateDataBase();
            // Database creation is attempted first, then a restore into it is attempted.
            new DatabaseManager().TryToRestoreDatabase();
            // The last customer from the stored settings is used to load saved capabilities. Those
            // capabilities are then read by the two Configure calls below.
            AppServiceInfo.Instance.AssetCenterClient.GetSavedCapabilities(new DrabeLixSettingManager().Get().LastCustomer);
            // forceConfiguring is false during construction and true when the capability handler
            // calls this method, and it is passed on unchanged to both asset and location setup.
            DrabeLix.Common.Configuration.DataAccess.ConfigurationManager.Instance.ConfigureDynamicAsset(ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration, AppServiceInfo.Instance.AssetCenterClient.Capabilities, forceConfiguring);
            DrabeLix.Common.Configuration.DataAccess.ConfigurationManager.Instance.ConfigureDynamicLocation(ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration, AppServiceInfo.Instance.AssetCenterClient.Capabilities, forceConfiguring);

            // A null or empty page size falls back to "50", which is stored as a string. Any value
            // already set is kept.
            if (string.IsNullOrEmpty(ConfigurationManager.Instance.ApplicationConfiguration.PaginationSize))
            {
                ConfigurationManager.Instance.ApplicationConfiguration.PaginationSize = "50";
            }

            // Committing here persists the defaults and dynamic settings applied above.
            ConfigurationManager.Instance.Commit();
        }

        /// <summary>
        ///     Handles the AssetCenterClient PropertyChanged event of the AppServiceInfoClient control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void AppServiceInfo_AssetCenterClient_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to the property named "Capabilities" triggers a forced
            // reconfiguration. The comparison is an exact string match.
            if (e.PropertyName == "Capabilities")
            {
                this.InitializeConfiguration(true);
            }
        }
    }
}
