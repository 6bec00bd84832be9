/*
 * Runs the client's sign-in, replication, inventory, location and beacon code against an asset
 * server that each instance builds and runs in process. The constructor points DRABELIX_DATA at a
 * new folder, loads the plug-ins and configuration managers the client code resolves, then starts
 * the server on a port the system picks and keeps its first URL. Every test signs in through
 * SignIn. TakeHeadOffice adds the replication sequence that writes a profile database locally and
 * loads the entity schemas. Wait turns each callback-style client call into a blocking one, and
 * Dispose stops the server and resets the static state some tests change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.Views;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using Cirrious.MvvmCross.Plugins.ThreadUtils;
using Cirrious.MvvmCross.ViewModels;
using CytaNo.Components.Beacon;
using CytaNo.Components.TagReader;
using DrabeLix.Client;
using DrabeLix.Client.Activation;
using DrabeLix.Client.Authentication;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Configuration;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Providers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Devices.Ble;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Providers.Ble;
using DrabeLix.Plugins.DeviceUID;
using DrabeLix.Plugins.RestSharp;
using DrabeLix.Plugins.RestSharp.Droid;
using Microsoft.AspNetCore.Builder;
using Plugin.BLE;
using Xunit;
using SyncReplicationManager = DrabeLix.Core.Synchronization.Managers.ReplicationManager;

namespace DrabeLix.Tests
{
    /// <summary>
    /// The app's own client, store, synchronisation manager and REST plug-in
    /// against the asset server stand-in, run in process on its own port.
    /// </summary>
    public class AssetServerTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own server. The server
        /// starts in the constructor and stops in Dispose.
        /// </summary>
        private readonly WebApplication app;
        /// <summary>
        /// This is the base URL the server actually bound to. With port 0 the port is known only
        /// after StartAsync, so it is read from app.Urls then.
        /// </summary>
        private readonly string server;

        public AssetServerTests()
        {
            // Each instance uses a GUID-named folder under the temp path, so whatever is stored
            // there starts empty for every test.
            Environment.SetEnvironmentVariable("DRABELIX_DATA", Path.Combine(Path.GetTempPath(), "drabelix-server-" + Guid.NewGuid()));
            // The plug-in manager goes in first. The loaders after it bring in the SQLite, file,
            // thread, REST and device-id services, and the device id is resolved from the
            // container later.
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            Cirrious.MvvmCross.Plugins.Sqlite.PluginLoader.Instance.EnsureLoaded();
            Cirrious.MvvmCross.Plugins.File.PluginLoader.Instance.EnsureLoaded();
            Cirrious.MvvmCross.Plugins.ThreadUtils.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.RestSharp.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.DeviceUID.PluginLoader.Instance.EnsureLoaded();
            MvxServiceRegistry.RegisterInstance<IPasswordEncryptor>(new PasswordEncryptor());
            // The configuration, capability and setting managers are initialised with their entity
            // types. A fresh ConfigurationManager replaces any one left by an earlier test, since
            // SignIn writes ServerName into it.
            new XmlConfigurationManager().Initialize<XmlConfiguration>();
            new CapabilitiesManager().Initialize<Capability>();
            new DrabeLixSettingManager().Initialize<DrabeLixSetting>();
            ConfigurationManager.Instance = new ConfigurationManager();

            // Any free port, so runs side by side do not meet.
            app = AssetServer.Program.Build(new[] { "--port", "0" });
            // This blocks until the server listens, because a constructor cannot await.
            app.StartAsync().GetAwaiter().GetResult();
            // SignIn compares the hub's answer against this exact string, so the first bound URL
            // is the one kept.
            server = app.Urls.First();
        }

        public void Dispose()
        {
            // The stop is done synchronously because IDisposable.Dispose is not async.
            app.StopAsync().GetAwaiter().GetResult();
            // The probe is static. Switching it off here keeps the 200 ms setting made by
            // ProfileDatabaseComesDownAndItsInventoryGoesBack from outliving that test.
            SyncConnectionProbe.Instance.Active = false;
            // The platform's thread pool again, should a test have run the queued work at once.
            MvxServiceRegistry.RegisterInstance<IThreadFactory>(new Cirrious.MvvmCross.Plugins.ThreadUtils.Droid.ThreadFactory());
        }

        /// <summary>
        /// Runs a callback-style call and blocks until the call hands its result to the callback,
        /// then returns that result. If no callback comes within 20 seconds, the assert fails the
        /// test instead of letting it hang. If the callback fires more than once, the last value
        /// wins. If call throws before calling back, the exception propagates and the event is
        /// still disposed.
        /// </summary>
        internal static T Wait<T>(Action<Action<T>> call)
        {
            var result = default(T);
            using (var done = new ManualResetEventSlim())
            {
                // The result is stored before Set, so the read after Wait returns sees it.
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
            // The hub client is pointed at this same server, so the address it names must equal
            // server itself.
            var address = Wait<ServerAddressResult>(done => new DrabeLixClient(server).ActivationManager.GetServerAddress("demo", done));
            Assert.Equal(server, address.ServerUrl);
            ConfigurationManager.Instance.ApplicationConfiguration.ServerName = address.ServerUrl;
            // As the app does at start: a store left without its tables is made afresh.
            new DatabaseManager().TryToRestoreDatabase();
            // Restore gets both the plain password and its hash from PasswordHelper. The handler
            // passes its event args to Wait, and their Result is returned. With a wrong password
            // the call still completes, with IsSuccessful false.
            return Wait<AuthenticationResultEventArgs>(done => AppServiceInfo.Instance.Restore(
                address.ServerUrl, "demo", "admin", password, null, PasswordHelper.ComputePasswordHash(password), null, (s, e) => done(e))).Result;
        }

        /// <summary>The work a screen queues runs at once, so what it throws reaches the test.</summary>
        private class InlineThreads : Cirrious.MvvmCross.Plugins.ThreadUtils.Droid.ThreadFactory, IThreadFactory
        {
            /// <summary>
            /// Re-listing IThreadFactory on the class lets this explicit method take interface
            /// calls while the base factory keeps its other behaviour. The action runs on the
            /// calling thread with a null state, so queued work ends before the call that queued it
            /// returns.
            /// </summary>
            void IThreadFactory.QueueUserWorkItem(Action<object> action) => action(null);
        }

        /// <summary>Signs in and takes the head office profile's database down, as a fresh synchronisation does.</summary>
        private void TakeHeadOffice()
        {
            Assert.True(SignIn("admin").IsSuccessful);
            // Capabilities may still be null when sign-in reports success, so this polls every 50
            // ms for up to 100 tries (about 5 seconds). If they are still null, the loop just ends
            // and the steps below run anyway.
            for (var i = 0; i < 100 && AppServiceInfo.Instance.AssetCenterClient.Capabilities == null; i++)
            {
                Thread.Sleep(50);
            }
            TakeHeadOfficeDatabase();
        }

        /// <summary>The head office profile's database comes down, as a fresh synchronisation brings it.</summary>
        internal static void TakeHeadOfficeDatabase()
        {
            // The device id serves both as the handheld settings' ID and as the key for the
            // snapshot calls below.
            var deviceId = MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>().GetDeviceUID();
            // Profile 1 is assigned before the session starts, so the snapshot built afterwards is
            // that profile's. The other full-sync test assigns profile 2.
            Wait<ReplicationResult>(done => AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.AddOrUpdateHandheldSettings(new HandheldSettingsRequest { Settings = new HandheldSettings { ID = deviceId, SyncProfile = 1 } }, done));
            var replication = new SyncReplicationManager();
            Wait<BeginSessionResult>(done => replication.BeginSession(ReplicationMode.FullSyncToRadiant, done));
            // The snapshot status is read once without being checked before the download. The
            // full-sync test asserts Completed at this same step.
            Wait<BeginCreateDatabaseResult>(done => replication.BeginCreateDatabase(deviceId, 5000, done));
            Wait<CreateDatabaseStatusResult>(done => replication.GetCreateDatabaseStatus(deviceId, done));
            // A single batch of up to 1024000 bytes from offset 0 is written whole, so the
            // compressed database must fit in one batch. batch.Length is how many bytes came back.
            var batch = Wait<GetDatabaseInBatchResult>(done => replication.GetDatabaseInBatch(1024000, 0, done));
            // The compressed bytes go through DatabaseManager(false), and DecompressDatabase then
            // makes the store that later DatabaseManager() connections read.
            new DatabaseManager(false).WriteDatabase(batch.Data, 0, batch.Length);
            replication.DecompressDatabase();
            Wait<ReplicationResult>(done => replication.EndReplicationSession(done));
            // Then it takes the entities' schemas and drops the beacon devices it had cached.
            var client = AppServiceInfo.Instance.AssetCenterClient;
            // Both schemas are fetched with the second argument false. They are then handed, with
            // the client's capabilities, to the data-access ConfigurationManager, a different
            // class from the application ConfigurationManager despite the shared name.
            ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration = Wait<DynamicAssetConfiguration>(done => client.GetDynamicAssetConfiguration(done, false));
            ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration = Wait<DynamicLocationConfiguration>(done => client.GetDynamicLocationConfiguration(done, false));
            DrabeLix.Common.Configuration.DataAccess.ConfigurationManager.Instance.ConfigureDynamicAsset(ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration, client.Capabilities);
            DrabeLix.Common.Configuration.DataAccess.ConfigurationManager.Instance.ConfigureDynamicLocation(ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration, client.Capabilities);
            BeaconsCache.Instance.Resset();
        }

        [Fact]
        public void SignInFindsTheServerThroughTheHubAndKeepsItsCapabilities()
        {
            // The wrong password is tried first. The hub lookup and database restore still run,
            // and only the authentication fails.
            Assert.False(SignIn("wrong").IsSuccessful);

            Assert.True(SignIn("admin").IsSuccessful);
            for (var i = 0; i < 100 && AppServiceInfo.Instance.AssetCenterClient.Capabilities == null; i++)
            {
                Thread.Sleep(50);
            }
            // The capability string must match exactly. The loop above gives it about 5 seconds to
            // appear.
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
            // The connection probe runs every 200 ms during this test and is switched off again in
            // Dispose.
            SyncConnectionProbe.Instance.Period = TimeSpan.FromMilliseconds(200);
            SyncConnectionProbe.Instance.Active = true;
            var deviceId = MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>().GetDeviceUID();
            var client = AppServiceInfo.Instance.AssetCenterClient.ReplicationManager;
            // Profile 2 is used here, so the snapshot holds that profile's rows, and the count of
            // 3 below depends on it.
            Wait<ReplicationResult>(done => client.AddOrUpdateHandheldSettings(new HandheldSettingsRequest { Settings = new HandheldSettings { ID = deviceId, SyncProfile = 2 } }, done));

            var replication = new SyncReplicationManager();
            Wait<BeginSessionResult>(done => replication.BeginSession(ReplicationMode.FullSyncToRadiant, done));
            Wait<BeginCreateDatabaseResult>(done => replication.BeginCreateDatabase(deviceId, 5000, done));
            // Completed is asserted on the first status read, so the server must have finished the
            // snapshot by then.
            Assert.Equal(SnapshotStatus.Completed, Wait<CreateDatabaseStatusResult>(done => replication.GetCreateDatabaseStatus(deviceId, done)).Status);
            var database = new DatabaseManager(false);
            // The local database is removed before the download, so the asset count can come only
            // from the new snapshot.
            database.RemoveDatabase();
            var batch = Wait<GetDatabaseInBatchResult>(done => replication.GetDatabaseInBatch(1024000, 0, done));
            database.WriteDatabase(batch.Data, 0, batch.Length);
            replication.DecompressDatabase();
            Wait<ReplicationResult>(done => replication.EndReplicationSession(done));
            using (var connection = new DatabaseManager().GetConnection())
            {
                // Profile 2 holds the warehouse and the lab: assets 1005, 1006 and 1007.
                Assert.Equal(3, connection.CreateCommand("select count(*) from Assets").ExecuteScalar<int>());
                // Asset 1006 is moved to location 21 with an inventory time and modification type
                // 1. The upload below carries that change back, and the final server read expects
                // 21.
                connection.CreateCommand("update Assets set Sys_LocationID = 21, Sys_InventoryTime = '2026-12-01T10:00:00.000', Sys_ModificationType = 1 where ID = 1006").ExecuteNonQuery();
            }
            // The never-moved assets are expected where they are, the inventory cycle's start is
            // there, and a user's hash admits the right password only, offline.
            Assert.Equal(2, new AssetsManager().GetExpectedAssetsCount(31));
            Assert.Equal(new DateTime(2026, 7, 1), new InventoryTimeManager().GetStartDate().ToUniversalTime());
            var user = new UsersManager().Get("admin");
            Assert.True(PasswordHelper.IsPasswordCorrect("admin", user.Password, user.PasswordSalt));
            Assert.False(PasswordHelper.IsPasswordCorrect("wrong", user.Password, user.PasswordSalt));

            // The diagnostic and attachment tables are made in the local store before it is
            // compressed for upload.
            new DiagnosticManager().CreateTable();
            new AssociatedAttachmentManager().CreateTable();
            // A second session, in AppToRadiant mode and on the same replication manager, carries
            // local changes to the server.
            Wait<BeginSessionResult>(done => replication.BeginSession(ReplicationMode.AppToRadiant, done));
            replication.CompressDatabase();
            // The whole compressed file is read in one batch from offset 0, with its full size as
            // the length. The returned length is the count actually read and goes with the buffer
            // to the upload.
            var length = replication.ReadCompressedDatabaseInBatch(out var buffer, 0, replication.GetCompressedDatabaseSize());
            Assert.True(Wait<UploadDatabaseInBatchResult>(done => replication.UploadDatabaseInBatch(length, buffer, done)).Success);
            // The server update is started, and Completed is then asserted on the first status
            // read, as with the snapshot.
            Wait<UpdateServerDatabaseResult>(done => replication.UpdateServerDatabase(deviceId, "test", done));
            Assert.Equal(UpdateServerDatabaseStatus.Completed, Wait<UpdateServerDatabaseStatusResult>(done => replication.GetUpdateServerDatabaseStatus(done)).Status);

            // The asset is asked of the server, not the local store, so 21 here shows the uploaded
            // change was applied.
            var asset = Wait<AssetResult>(done => AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetAsset(new CompactAssetRequest { Id = 1006 }, done));
            Assert.Equal(21, asset.Asset.LocationID);
        }

        [Fact]
        public void InventoryOfAnAssetNeverMovedRecountsItsLocations()
        {
            TakeHeadOffice();
            // The Desk, with no previous location (as the seed lists it), is read in Room 101.
            using (var connection = new DatabaseManager().GetConnection())
            {
                // A null PrevLocationID, a new location and modification type 1 give asset 1003
                // the state the recount has to handle.
                connection.CreateCommand("update Assets set PrevLocationID = null, Sys_LocationID = 12, Sys_InventoryTime = '2026-12-01T10:00:00.000', Sys_ModificationType = 1 where ID = 1003").ExecuteNonQuery();
            }

            // There is no assertion: the test passes when this call returns without throwing.
            new AssetsManager().CalculateUnassociatedAssetsForModifiedLocations();
        }

        [Fact]
        public void AnAssetReadInItsOwnRoomIsListedAsRead()
        {
            TakeHeadOffice();
            // Room 101's inventory, with the assets listed as the normal load mode lists them.
            var provider = new NormalInventoryAssetProvider(false);
            // Location 12 (Room 101) fills both id lists. The empty list and the discarded out
            // value are the remaining inputs.
            provider.Initialize(new List<int> { 12 }, new List<int> { 12 }, AppServiceInfo.Instance.AssetCenterClient.Capabilities, new List<int>(), out _);

            // The sled reads Laptop X1, which belongs in Room 101, and the screen writes the read.
            using (var connection = provider.GetDbConnection())
            {
                // The laptop is found by its EPC tag text. The lookup and the status update share
                // one connection, which is disposed before Prepare runs.
                var laptop = provider.GetAssetByTag(connection, "300833B2DDD9014000001001", DrabeLix.Common.Entities.Enums.TagType.Epc);
                laptop.InventoryTime = DateTime.UtcNow;
                // The fresh InventoryTime is what UpdateAssetStatus writes as the read, using a
                // new LocationsCache.
                provider.UpdateAssetStatus(connection, laptop, new LocationsCache());
            }

            // Prepare narrows the list to the Read criterion over all assets, so a count of 1
            // means only the laptop counts as read.
            provider.Prepare(null, InventoryPaginationInfo.Criteria.Read, InventoryPaginationInfo.InventoryMode.InventoryAllAssets);
            Assert.Equal(1, provider.GetCount());
        }

        [Fact]
        public void LocationSearchInsideALocationFindsItsDescendants()
        {
            TakeHeadOffice();

            // The search looks under location 11 for "Room" with the last flag true. The expected
            // ids 12 and 13 are Room 101 and Room 102, in that order.
            var found = new LocationsManager().GetChildLocations(11, "Room", true).Locations;

            Assert.Equal(new[] { 12, 13 }, found.Select(l => l.ID));
        }

        [Fact]
        public void DownloadOfAnUnknownSessionReportsAMissingSnapshot()
        {
            Assert.True(SignIn("admin").IsSuccessful);
            // The real token from sign-in goes into the query, so the session id, a new GUID, is
            // the only unknown part.
            var token = AppServiceInfo.Instance.AssetCenterClient.EncryptedToken;
            // The request asks for 10 bytes at offset 0. The callbacks do nothing, because the
            // call must throw SnapshotNotFoundException instead.
            Assert.Throws<SnapshotNotFoundException>(() => new RestFulClientFactory().GetDatabaseInBatch(
                $"{server}/VATServer/handlers/ReplicationDatabaseHandler.ashx?authToken={token}&sessionId={Guid.NewGuid()}&offset=0&length=10",
                0, 10, null, null, (b, c) => { }, null));
        }

        [Fact]
        public async Task StockSeedsBeaconsAreHeardAsTheDeskAndAsRoom102sLocationBeacon()
        {
            TakeHeadOffice();
            // The scan file holds semicolon-separated lines, each a device address, its name, a
            // signed number and the advertisement hex.
            var file = Path.GetTempFileName();
            // iBeacon advertisements: the Desk's (major 2, minor 1003) and Room 102's (major 1, minor 13).
            File.WriteAllLines(file, new[]
            {
                "D1:00:00:00:10:03;Desk;-55;0201061AFF4C000215F7826DA64FA24E988024BC5B71E0893E000203EBC5",
                "D1:00:00:00:00:13;Room 102;-60;0201061AFF4C000215B9407F30F5F8466EAFF925556B57FE6D0001000DC5",
            });
            // This variable names the file to read the scan from, and finally clears it so later
            // scans do not see this file.
            Environment.SetEnvironmentVariable(CrossBluetoothLE.FileVariable, file);
            var heard = new List<IBeaconDevice>();
            // Each scan event's device becomes an IBeaconDevice in heard. The consumer returns a
            // finished task, and the two nulls leave the other consumers unset.
            BleEventReceiver.Instance.SetEventConsumers(e => { heard.Add(new NativeBleDeviceDataExtractor().GetNativeDevice(e.Device, false)); return Task.CompletedTask; }, null, null);
            try
            {
                // The 200 ms timeout lets the scan end after one short pass, so the await returns.
                CrossBluetoothLE.Current.Adapter.ScanTimeout = 200;
                await CrossBluetoothLE.Current.Adapter.StartScanningForDevicesAsync();
            }
            finally
            {
                // The consumers are released, the variable cleared and the file deleted even when
                // the scan throws.
                BleEventReceiver.Instance.ReleaseEventConsumers();
                Environment.SetEnvironmentVariable(CrossBluetoothLE.FileVariable, null);
                File.Delete(file);
            }

            // The assertions below rely on the tags coming in file order: tags[0] is the Desk and
            // tags[1] is Room 102.
            var tags = BeaconReaderFactory.ToTags(heard, null, null);
            Assert.Equal(2, tags.Count);
            // The BLE reader passes a beacon only when its UUID is among the customer's beacon devices.
            Assert.All(tags, tag => Assert.NotNull(BeaconsCache.Instance.GetBeaconDevice(tag.ID)));
            // The ?. makes a missing asset fail the assert with null instead of throwing.
            Assert.Equal(1003, new AssetsManager().GetAssetByUpcEpcOrBeaconId(tags[0].ID, false)?.ID);
            // Room 102's beacon is a location beacon, as its tags screen checks on every save.
            var room = new LocationsManager().Get(13);
            Assert.Equal(room.VatBeaconID, tags[1].ID);
            Assert.True(BeaconReaderFactory.BeaconTag.IsLocationTag(room.VatBeaconID));
        }

        [Fact]
        public void MyAssetsSearchAnswersAfterABeaconPickedTheLocation()
        {
            // The core App is constructed and discarded; only what its constructor does matters
            // here.
            new DrabeLix.Core.App();
            TakeHeadOffice();
            // Navigation, the top activity and the thread factory are replaced for this test. The
            // thread factory is put back in Dispose.
            MvxServiceRegistry.RegisterInstance<IMvxViewDispatcherProvider>(new CoreViewModelTests.TestDispatcher());
            MvxServiceRegistry.RegisterInstance<IMvxAndroidCurrentTopActivity>(new DashboardHelpTests.TopActivity());
            MvxServiceRegistry.RegisterInstance<IThreadFactory>(new InlineThreads());
            // My Assets as the main screen opens it for a customer with AutodetectLocationBasedOnBle on.
            var locations = (OfflineLocationsViewModel)new MvxViewModelLoader().LoadViewModel(new MvxShowViewModelRequest
            {
                ViewModelType = typeof(OfflineLocationsViewModel),
                Bag = new OfflineLocationsViewModel.ViewModelBag(OfflineLocationsViewModel.ViewModelBag.LoadMode.AutoselectLocationBasedOnBle),
                RequestedFromType = typeof(MainViewModel),
            });

            // Room 102's beacon, heard while My Assets waits for one with its list empty.
            locations.OnTagsReadShared(new List<ITag> { BeaconReaderFactory.ToTag(new CytaNo.Components.Beacon.BeaconDevice(1, 13, 0, -60, Proximity.Near, "B9407F30-F5F8-466E-AFF9-25556B57FE6D")) });
            // This polls until the list holds exactly the one location the beacon named.
            CoreWiringTests.Wait(() => locations.LocationItems.Count == 1);
            Assert.Equal("Room 102", locations.LocationItems[0].LocationName);

            // The "Room" search returns 2 items, so the search is no longer held to the single
            // location the beacon picked.
            locations.FilterText = "Room";
            locations.DoSearchCommand();
            Assert.Equal(2, locations.LocationItems.Count);
        }
    }
}
