using System;
using System.IO;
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
        private const string Server = "http://127.0.0.1:5187";
        private readonly WebApplication app;

        public AssetServerTests()
        {
            Environment.SetEnvironmentVariable("DRABELIX_DATA", Path.Combine(Path.GetTempPath(), "drabelix-server-" + Guid.NewGuid()));
            Environment.SetEnvironmentVariable("DRABELIX_APPHUB_URL", Server);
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

            app = AssetServer.Program.Build(new[] { "--port", "5187" });
            app.StartAsync().GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            SyncConnectionProbe.Instance.Active = false;
            app.StopAsync().GetAwaiter().GetResult();
        }

        private static T Wait<T>(Action<Action<T>> call)
        {
            var result = default(T);
            using (var done = new ManualResetEventSlim())
            {
                call(r => { result = r; done.Set(); });
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            }
            return result;
        }

        /// <summary>The sign-in screen's path: the hub names the server, then the user signs in there.</summary>
        private static AuthenticationResult SignIn(string password)
        {
            var info = AppServiceInfo.Instance;
            info.User = User.CreateAlmighty("demo", "admin", password, PasswordHelper.ComputePasswordHash(password));
            var access = Wait<AccessResultEventArgs>(done => { info.SetOnAccessResultEventHandler((s, e) => done(e)); info.GetAccess(false); });
            Assert.Equal(Server, access.Result.ServerUrl);
            return Wait<AuthenticationResultEventArgs>(done => { info.SetOnAuthenticationResultEventHandler((s, e) => done(e)); info.LoginOnServer("demo", true); }).Result;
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
                $"{Server}/VATServer/handlers/ReplicationDatabaseHandler.ashx?authToken={token}&sessionId={Guid.NewGuid()}&offset=0&length=10",
                0, 10, null, null, (b, c) => { }, null));
        }
    }
}
