using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Interfaces.Views;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Managers;
using DrabeLix.Core;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.Synchronization.Interfaces;
using DrabeLix.Core.ViewModels;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// Core as App joins it: the sign-in against the asset server stand-in starts the
    /// connection probe and background synchronisation, a new App keeps the capabilities, and a
    /// synchronisation leaves the store its log.
    /// </summary>
    public class CoreWiringTests : IDisposable
    {
        private readonly WebApplication server;

        private class Navigations : IMvxViewDispatcher, IMvxViewDispatcherProvider
        {
            public readonly ManualResetEventSlim Main = new ManualResetEventSlim();
            public IMvxViewDispatcher Dispatcher => this;
            public bool RequestNavigate(MvxShowViewModelRequest request) { if (request.ViewModelType == typeof(MainViewModel)) Main.Set(); return true; }
            public bool RequestClose(IMvxViewModel whichViewModel) { return true; }
            public bool RequestMainThreadAction(Action action) { action(); return true; }
        }

        /// <summary>The platform's keep-alive for background work, which the Android setup makes.</summary>
        private class JobImitator : DrabeLix.Core.Utils.BackgroundJobImitator
        {
            public JobImitator() { Instance = this; }
            public override void StartBackgroundJob() { }
            public override void StopBackgroundJob() { }
        }

        public CoreWiringTests()
        {
            Environment.SetEnvironmentVariable("DRABELIX_DATA", Path.Combine(Path.GetTempPath(), "drabelix-wiring-" + Guid.NewGuid()));
            // The app makes its hub client once per process, so this is the hub address
            // AssetServerTests uses too.
            Environment.SetEnvironmentVariable("DRABELIX_APPHUB_URL", "http://127.0.0.1:5191");
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            // The file store, which the Android setup loads before the App.
            Cirrious.MvvmCross.Plugins.File.PluginLoader.Instance.EnsureLoaded();
            server = AssetServer.Program.Build(new[] { "--port", "5191" });
            server.StartAsync().GetAwaiter().GetResult();
            new App();
            new JobImitator();
        }

        public void Dispose()
        {
            BackgroundSyncPerformer.Instance.Active = false;
            SyncConnectionProbe.Instance.Active = false;
            server.StopAsync().GetAwaiter().GetResult();
        }

        internal static void Wait(Func<bool> condition)
        {
            var until = DateTime.UtcNow.AddSeconds(20);
            while (!condition() && DateTime.UtcNow < until)
            {
                Thread.Sleep(100);
            }

            Assert.True(condition());
        }

        internal static void SignIn()
        {
            var navigations = new Navigations();
            MvxServiceRegistry.RegisterInstance<IMvxViewDispatcherProvider>(navigations);
            var viewModel = new AuthenticationViewModel { Customer = "DEMO", Login = "admin", Password = "admin" };
            viewModel.DoAuthenticate();
            Assert.True(navigations.Main.Wait(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void AfterSignInTheProbeReportsTheServerReachable()
        {
            SignIn();

            Assert.True(SyncConnectionProbe.Instance.Active);
            Wait(() => SyncConnectionProbe.Instance.Available);
        }

        [Fact]
        public void ANewAppKeepsTheSignedInCustomersCapabilities()
        {
            SignIn();
            Wait(() => AppServiceInfo.Instance.AssetCenterClient.Capabilities?.Count > 0);

            new App();

            Assert.Contains("DrabeLix.MapSupport.v1.0", AppServiceInfo.Instance.AssetCenterClient.Capabilities);
        }

        [Fact]
        public void AfterASyncTheStoreKeepsTheErrorsTheAppLogs()
        {
            SignIn();
            Wait(() => AppServiceInfo.Instance.AssetCenterClient.Capabilities?.Count > 0);
            var navigations = new CoreViewModelTests.TestDispatcher();
            MvxServiceRegistry.RegisterInstance<IMvxViewDispatcherProvider>(navigations);

            // Search Assets: the first step ends at the list picker, whose choice starts the second.
            var sync = new SyncViewModel(SyncMode.FreshDownload.ToString(), "Search Assets", true.ToString());
            Wait(() => navigations.Requests.Exists(request => request.ViewModelType == typeof(SyncAssetsListsViewModel)));
            sync.SharedState.SelectedAssetListsIds = new List<int> { 1 };
            ((ISyncViewModel)sync).AssetListSelected();
            Wait(() => sync.SharedState == null);

            LogManager.GetLogger(typeof(SyncViewModel)).Error("Logged after the sync");
            Assert.Contains(new DiagnosticManager().Get(0, 50), entry => entry.Message == "Logged after the sync");
        }

        [Fact]
        public void BackgroundSyncRunsAtItsConfiguredInterval()
        {
            var runs = new List<DateTime>();
            BackgroundSyncPerformer.Instance.BackgroundSyncCompleted = () =>
            {
                runs.Add(DateTime.UtcNow);
                // Stopped after two runs, so no run is left going into the next test's data folder.
                BackgroundSyncPerformer.Instance.Active = runs.Count < 2;
            };
            ConfigurationManager.Instance.ApplicationConfiguration.AutomaticSynchronizationActive = true;
            ConfigurationManager.Instance.ApplicationConfiguration.SynchronizationIntervalInSeconds = 2;
            ConfigurationManager.Instance.Commit();
            // A synchronised asset, found in Room 102 on the device: the background run uploads it.
            using (var connection = new DatabaseManager().GetConnection())
            {
                connection.CreateCommand("insert into Assets (ID, GuidID, LocationID, PrevLocationID, Upc, UserID, ModificationTime, ModificationType) values (1001, '6f1c2a10-0001-4a8e-9a51-000000001001', 12, -1, 'A-1001', 1, '2026-06-01 09:00:00', 0)").ExecuteNonQuery();
            }
            var manager = new AssetsManager();
            var found = manager.GetAssetByUpcEpcOrBeaconId("A-1001", false);
            found.LocationID = 13;
            found.MarkModification(AssetModificationType.Inventoried);
            manager.Update(found);

            SignIn();

            Wait(() => runs.Count >= 2);
            // A run waits the interval after the one before has started, not after it ended.
            Assert.InRange((runs[1] - runs[0]).TotalSeconds, 1.5, 5);
            // The first run cleared the change it uploaded.
            Assert.Empty(manager.GetChangedItems(0, 100));
            var asset = AssetServerTests.Wait<AssetResult>(done => AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetAsset(new CompactAssetRequest { Id = 1001 }, done));
            Assert.Equal(13, asset.Asset.LocationID);
        }
    }
}
