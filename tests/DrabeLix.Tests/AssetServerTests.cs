using System;
using System.IO;
using System.Linq;
using System.Threading;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using DrabeLix.Client;
using DrabeLix.Client.Activation;
using DrabeLix.Client.Authentication;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Configuration;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Synchronization;
using DrabeLix.Plugins.DeviceUID;
using DrabeLix.Plugins.RestSharp;
using DrabeLix.Plugins.RestSharp.Droid;
using Microsoft.AspNetCore.Builder;
using Xunit;
using SyncReplicationManager = DrabeLix.Core.Synchronization.Managers.ReplicationManager;

namespace DrabeLix.Tests
{
    /// <summary>
    /// The app's own client (010), store (011), synchronisation manager (012) and REST plug-in (022)
    /// against the asset server stand-in, run in process on its own port.
    /// </summary>
    public class AssetServerTests : IDisposable
    {
        private readonly WebApplication app;
        private readonly string server;

        public AssetServerTests()
        {
            Environment.SetEnvironmentVariable("DRABELIX_DATA", Path.Combine(Path.GetTempPath(), "drabelix-server-" + Guid.NewGuid()));
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            Cirrious.MvvmCross.Plugins.Sqlite.PluginLoader.Instance.EnsureLoaded();
            Cirrious.MvvmCross.Plugins.File.PluginLoader.Instance.EnsureLoaded();
            Cirrious.MvvmCross.Plugins.ThreadUtils.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.RestSharp.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.DeviceUID.PluginLoader.Instance.EnsureLoaded();
            MvxServiceRegistry.RegisterInstance<IPasswordEncryptor>(new PasswordEncryptor());
            new XmlConfigurationManager().Initialize<XmlConfiguration>();
            new CapabilitiesManager().Initialize<Capability>();
            new DrabeLixSettingManager().Initialize<DrabeLixSetting>();
            ConfigurationManager.Instance = new ConfigurationManager();

            // Any free port, so runs side by side do not meet.
            app = AssetServer.Program.Build(new[] { "--port", "0" });
            app.StartAsync().GetAwaiter().GetResult();
            server = app.Urls.First();
        }

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
            SyncConnectionProbe.Instance.Active = false;
        }

        internal static T Wait<T>(Action<Action<T>> call)
        {
            var result = default(T);
            using (var done = new ManualResetEventSlim())
            {
                call(r => { result = r; done.Set(); });
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            }
            return result;
        }

        /// <summary>
        /// The hub names the customer's server, which is kept as the configured server, and the user
        /// signs in there. (The app's own hub client is made once per process, so a fresh one is used.)
        /// </summary>
        private AuthenticationResult SignIn(string password)
        {
            var address = Wait<ServerAddressResult>(done => new DrabeLixClient(server).ActivationManager.GetServerAddress("demo", done));
            Assert.Equal(server, address.ServerUrl);
            ConfigurationManager.Instance.ApplicationConfiguration.ServerName = address.ServerUrl;
            // As the app does at start: a store left without its tables is made afresh.
            new DatabaseManager().TryToRestoreDatabase();
            return Wait<AuthenticationResultEventArgs>(done => AppServiceInfo.Instance.Restore(
                address.ServerUrl, "demo", "admin", password, null, PasswordHelper.ComputePasswordHash(password), null, (s, e) => done(e))).Result;
        }

        [Fact]
        public void SignInFindsTheServerThroughTheHubAndKeepsItsCapabilities()
        {
            Assert.False(SignIn("wrong").IsSuccessful);

            Assert.True(SignIn("admin").IsSuccessful);
            for (var i = 0; i < 100 && AppServiceInfo.Instance.AssetCenterClient.Capabilities == null; i++)
            {
                Thread.Sleep(50);
            }
            Assert.Contains("DrabeLix.UpdatedReplication.v1.0", AppServiceInfo.Instance.AssetCenterClient.Capabilities);
        }

        [Fact]
        public void ProfileDatabaseComesDownAndItsInventoryGoesBack()
        {
            Assert.True(SignIn("admin").IsSuccessful);
            for (var i = 0; i < 100 && AppServiceInfo.Instance.AssetCenterClient.Capabilities == null; i++)
            {
                Thread.Sleep(50);
            }
            SyncConnectionProbe.Instance.Period = TimeSpan.FromMilliseconds(200);
            SyncConnectionProbe.Instance.Active = true;
            var deviceId = MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>().GetDeviceUID();
            var client = AppServiceInfo.Instance.AssetCenterClient.ReplicationManager;
            Wait<ReplicationResult>(done => client.AddOrUpdateHandheldSettings(new HandheldSettingsRequest { Settings = new HandheldSettings { ID = deviceId, SyncProfile = 2 } }, done));

            var replication = new SyncReplicationManager();
            Wait<BeginSessionResult>(done => replication.BeginSession(ReplicationMode.FullSyncToRadiant, done));
            Wait<BeginCreateDatabaseResult>(done => replication.BeginCreateDatabase(deviceId, 5000, done));
            Assert.Equal(SnapshotStatus.Completed, Wait<CreateDatabaseStatusResult>(done => replication.GetCreateDatabaseStatus(deviceId, done)).Status);
            var database = new DatabaseManager(false);
            database.RemoveDatabase();
            var batch = Wait<GetDatabaseInBatchResult>(done => replication.GetDatabaseInBatch(1024000, 0, done));
            database.WriteDatabase(batch.Data, 0, batch.Length);
            replication.DecompressDatabase();
            Wait<ReplicationResult>(done => replication.EndReplicationSession(done));
            using (var connection = new DatabaseManager().GetConnection())
            {
                // Profile 2 holds the warehouse and the lab: assets 1005, 1006 and 1007.
                Assert.Equal(3, connection.CreateCommand("select count(*) from Assets").ExecuteScalar<int>());
                connection.CreateCommand("update Assets set Sys_LocationID = 21, Sys_InventoryTime = '2026-12-01T10:00:00.000', Sys_ModificationType = 1 where ID = 1006").ExecuteNonQuery();
            }
            // The never-moved assets are expected where they are, the inventory cycle's start is
            // there, and a user's hash admits the right password only, offline.
            Assert.Equal(2, new AssetsManager().GetExpectedAssetsCount(31));
            Assert.Equal(new DateTime(2026, 7, 1), new InventoryTimeManager().GetStartDate().ToUniversalTime());
            var user = new UsersManager().Get("admin");
            Assert.True(PasswordHelper.IsPasswordCorrect("admin", user.Password, user.PasswordSalt));
            Assert.False(PasswordHelper.IsPasswordCorrect("wrong", user.Password, user.PasswordSalt));

            new DiagnosticManager().CreateTable();
            new AssociatedAttachmentManager().CreateTable();
            Wait<BeginSessionResult>(done => replication.BeginSession(ReplicationMode.AppToRadiant, done));
            replication.CompressDatabase();
            var length = replication.ReadCompressedDatabaseInBatch(out var buffer, 0, replication.GetCompressedDatabaseSize());
            Assert.True(Wait<UploadDatabaseInBatchResult>(done => replication.UploadDatabaseInBatch(length, buffer, done)).Success);
            Wait<UpdateServerDatabaseResult>(done => replication.UpdateServerDatabase(deviceId, "test", done));
            Assert.Equal(UpdateServerDatabaseStatus.Completed, Wait<UpdateServerDatabaseStatusResult>(done => replication.GetUpdateServerDatabaseStatus(done)).Status);

            var asset = Wait<AssetResult>(done => AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetAsset(new CompactAssetRequest { Id = 1006 }, done));
            Assert.Equal(21, asset.Asset.LocationID);
        }

        [Fact]
        public void DownloadOfAnUnknownSessionReportsAMissingSnapshot()
        {
            Assert.True(SignIn("admin").IsSuccessful);
            var token = AppServiceInfo.Instance.AssetCenterClient.EncryptedToken;
            Assert.Throws<SnapshotNotFoundException>(() => new RestFulClientFactory().GetDatabaseInBatch(
                $"{server}/VATServer/handlers/ReplicationDatabaseHandler.ashx?authToken={token}&sessionId={Guid.NewGuid()}&offset=0&length=10",
                0, 10, null, null, (b, c) => { }, null));
        }
    }
}
