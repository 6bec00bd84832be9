using System;
using Cirrious.MvvmCross.IoC;
using DrabeLix.Client;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.ViewModels;
using DrabeLix.Plugins.DeviceUID;
using Xunit;
using SyncReplicationManager = DrabeLix.Core.Synchronization.Managers.ReplicationManager;

namespace DrabeLix.Tests
{
    /// <summary>
    /// Searching the synchronised assets as the search screen does, against the asset server
    /// stand-in that CoreWiringTests starts.
    /// </summary>
    public class SearchEditTests : IDisposable
    {
        private readonly CoreWiringTests wiring = new CoreWiringTests();

        public void Dispose()
        {
            wiring.Dispose();
        }

        [Fact]
        public void SearchAndSpotInventoryFindASynchronisedAssetByItsTags()
        {
            // The File plug-in, which the Android setup loads for the app.
            Cirrious.MvvmCross.Plugins.File.PluginLoader.Instance.EnsureLoaded();
            CoreWiringTests.SignIn();
            // The head office profile's database comes down, as a fresh synchronisation brings it.
            var deviceId = MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>().GetDeviceUID();
            var client = AppServiceInfo.Instance.AssetCenterClient;
            AssetServerTests.Wait<ReplicationResult>(done => client.ReplicationManager.AddOrUpdateHandheldSettings(new HandheldSettingsRequest { Settings = new HandheldSettings { ID = deviceId, SyncProfile = 1 } }, done));
            var replication = new SyncReplicationManager();
            AssetServerTests.Wait<BeginSessionResult>(done => replication.BeginSession(ReplicationMode.FullSyncToRadiant, done));
            AssetServerTests.Wait<BeginCreateDatabaseResult>(done => replication.BeginCreateDatabase(deviceId, 5000, done));
            AssetServerTests.Wait<CreateDatabaseStatusResult>(done => replication.GetCreateDatabaseStatus(deviceId, done));
            var batch = AssetServerTests.Wait<GetDatabaseInBatchResult>(done => replication.GetDatabaseInBatch(1024000, 0, done));
            new DatabaseManager(false).WriteDatabase(batch.Data, 0, batch.Length);
            replication.DecompressDatabase();
            DrabeLix.Common.Configuration.DataAccess.ConfigurationManager.Instance.ConfigureDynamicAsset(
                AssetServerTests.Wait<DynamicAssetConfiguration>(done => client.GetDynamicAssetConfiguration(done, false)), client.Capabilities);
            new SyncUserManager().SetLastFreshSyncUserID(AppServiceInfo.Instance.User.ID);

            var search = new SearchAssetsViewModel { Filter = "A-1001" };
            search.DoSearchAsset();

            CoreWiringTests.Wait(() => search.AssetNames?.Count == 1);
            Assert.Equal(1001, search.Assets[0].ID);

            // Spot inventory looks the sled's read tag, an EPC, up in the same store.
            AssetResult read = null;
            new DrabeLix.Core.Providers.OfflineInventoryProvider().GetAsset("300833B2DDD9014000001001", result => read = result);
            Assert.Equal(1001, read.Asset?.ID);
        }
    }
}
