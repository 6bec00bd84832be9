using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using DrabeLix.Client;
using DrabeLix.Client.Activation;
using DrabeLix.Client.Authentication;
using DrabeLix.Client.Managers;
using DrabeLix.Client.Utils;
using DrabeLix.Common.Configuration;
using DrabeLix.Plugins.RestSharp;
using DrabeLix.Plugins.RestSharp.Droid;
using Microsoft.AspNetCore.Builder;
using SQLite;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// The app's client (010) and REST plug-in (022) against the asset server stand-in, run in
    /// process on its own port.
    /// </summary>
    public class AssetServerTests : IDisposable
    {
        private const string Server = "http://127.0.0.1:5187";
        private readonly WebApplication app;

        public AssetServerTests()
        {
            app = AssetServer.Program.Build(new[] { "--port", "5187" });
            app.StartAsync().GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
        }

        private static Dictionary<string, object> Call(IRestFulClient client, string service, string method, object body)
        {
            client.BaseUrl = $"{Server}/VATServer/RestServices/{service}.svc";
            Dictionary<string, object> result = null;
            using (var done = new ManualResetEventSlim())
            {
                client.CreateRequest(method, MethodEnum.Post).AddBody(body).ExecuteAsync<Dictionary<string, object>>(r => { result = r; done.Set(); });
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            }
            return result;
        }

        private static RestFulClient SignIn(out Dictionary<string, object> login)
        {
            var client = new RestFulClient();
            client.SetCredentials("demo", "admin", "admin");
            login = Call(client, "AuthenticationRestService", "Login", new { Customer = "demo", Login = "admin", Password = "admin" });
            return client;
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

        [Fact]
        public void AppClientFindsTheServerThroughTheHubAndSignsIn()
        {
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            DrabeLix.Plugins.RestSharp.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.DeviceUID.PluginLoader.Instance.EnsureLoaded();
            ConfigurationManager.Instance = ConfigurationManager.Instance ?? new ConfigurationManager();

            var address = Wait<ServerAddressResult>(done => new DrabeLixClient(Server).ActivationManager.GetServerAddress("demo", done));
            Assert.Equal(Server, address.ServerUrl);

            var password = "wrong";
            var provider = new AuthenticationProvider();
            provider.AuthenticationInformationRequired += (s, e) => { e.Customer = "demo"; e.Login = "admin"; e.Password = password; };
            var authentication = new AuthenticationManager(new WebServiceClientParameters(new WebServiceConfiguration(address.ServerUrl + "/VATServer/RestServices"), provider));
            AuthenticationResult login = null;
            var answered = new ManualResetEventSlim();
            authentication.AuthenticationResult += (s, e) => { login = e.Result; answered.Set(); };

            authentication.Login("demo", "admin", password, null);
            Assert.True(answered.Wait(TimeSpan.FromSeconds(20)));
            Assert.False(login.IsSuccessful);

            answered.Reset();
            password = "admin";
            authentication.Login("demo", "admin", password, null);
            Assert.True(answered.Wait(TimeSpan.FromSeconds(20)));
            Assert.True(login.IsSuccessful);
            var capabilities = Wait<CapabilitiesResult>(done => authentication.GetCapabilities(new CapabilitiesRequest { Customer = "demo", UserId = login.Id.Value }, done));
            Assert.Contains("DrabeLix.UpdatedReplication.v1.0", capabilities.Capabilities);
        }

        [Fact]
        public void ProfileDatabaseComesDownAndItsInventoryGoesBack()
        {
            var client = SignIn(out var login);
            var token = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes((string)login["Token"]));
            Call(client, "ReplicationRestService", "AddOrUpdateHandheldSettings", new { Settings = new { ID = "device-1", SyncProfile = 2 } });
            var session = (string)Call(client, "ReplicationRestService", "BeginSession", new { Mode = 0 })["SessionId"];
            Call(client, "ReplicationRestService", "BeginCreateDatabase", new { SessionId = session, DeviceId = "device-1", MaxAssetsSync = 5000 });

            var factory = new RestFulClientFactory();
            byte[] zipped = null;
            var length = 0;
            factory.GetDatabaseInBatch($"{Server}/VATServer/handlers/ReplicationDatabaseHandler.ashx?authToken={token}&sessionId={session}&offset=0&length=1024000",
                0, 1024000, null, null, (bytes, count) => { zipped = bytes; length = count; }, null);

            var folder = Directory.CreateTempSubdirectory().FullName;
            var path = Path.Combine(folder, "vat.sdf");
            new ZipArchive(new MemoryStream(zipped, 0, length)).GetEntry("vat.sdf").ExtractToFile(path);
            using (var db = new SQLiteConnection(path))
            {
                // Profile 2 holds the warehouse and the lab: assets 1005, 1006 and 1007.
                Assert.Equal(3, db.ExecuteScalar<int>("select count(*) from Assets"));
                db.Execute("update Assets set Sys_LocationID = 21, Sys_InventoryTime = '2026-12-01 10:00:00', Sys_ModificationType = 1 where ID = 1006");
            }
            SQLiteAsyncConnection.ResetPool();
            var upload = new MemoryStream();
            using (var archive = new ZipArchive(upload, ZipArchiveMode.Create, true))
            {
                archive.CreateEntryFromFile(path, "vat.sdf");
            }
            var back = (string)Call(client, "ReplicationRestService", "BeginSession", new { Mode = 2 })["SessionId"];
            factory.UploadDatabaseInBatch($"{Server}/VATServer/handlers/UploadDatabaseHandler.ashx?authToken={token}&sessionId={back}&length={upload.Length}",
                upload.Length, upload.ToArray(), null, null, null);
            Call(client, "ReplicationRestService", "UpdateServerDatabase", new { SessionId = back, DeviceId = "device-1" });

            var asset = Call(client, "AssetsRestService", "GetAsset", new { Id = 1006 });
            Assert.Equal(21L, ((Dictionary<string, object>)asset["Asset"])["LocationID"]);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DownloadOfAnUnknownSessionReportsAMissingSnapshot()
        {
            SignIn(out var login);
            var token = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes((string)login["Token"]));
            Assert.Throws<SnapshotNotFoundException>(() => new RestFulClientFactory().GetDatabaseInBatch(
                $"{Server}/VATServer/handlers/ReplicationDatabaseHandler.ashx?authToken={token}&sessionId={Guid.NewGuid()}&offset=0&length=10",
                0, 10, null, null, (b, c) => { }, null));
        }
    }
}
