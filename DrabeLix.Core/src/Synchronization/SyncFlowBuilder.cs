/*
 * Assembles the ordered lists of SyncActivity objects that make up a synchronization run: a first
 * step, a second step and a background run. The SyncMode chooses between a fresh download branch
 * and an incremental upload-then-reload branch, and server capabilities plus the stored last-sync
 * user decide between a user settings get or save. Activities run in the order they are added, so
 * moving an entry changes the run.
 */
namespace DrabeLix.Core.Synchronization
{
    using System.Collections.Generic;
    using System.Linq;

    using Client;

    using Common.Entities;
    using Common.Entities.Synchronization;
    using Common.Managers;

    using Activities;

    using ViewModels;

    public class SyncFlowBuilder
    {
        /// <summary>
        /// FreshDownload yields login, asset list download, profile download, restore, optional
        /// user settings and location loading. Other modes first back up, log in and run the upload
        /// session. IncrementalSyncAllVacuumed adds a restore inside that session, and
        /// IncrementalSyncVacuumed adds a reset of selected locations after it.
        /// </summary>
        public List<SyncActivity> GetStep1Activities(SyncMode syncMode, SyncSharedState state)
        {
            var list = new List<SyncActivity>();

            if (syncMode != SyncMode.FreshDownload)
            {
                list.Add(new BackupDatabaseActivity());
            }

            list.Add(new LoginActivity(false, false));

            if (syncMode == SyncMode.FreshDownload)
            {
                list.Add(new DownloadAssetListsActivity());
            }
            else
            {
                list.Add(new BeginUploadDatabaseSessionStep1Activity());
                list.Add(new VacuumDatabaseActivity());
                list.Add(new CompressDatabaseActivity());
                list.Add(new UploadDatabaseActivity());
                list.Add(new UpdateServerDatabaseActivity());
                list.Add(new GetServerDatabaseUpdatingStatusActivity());
                if (syncMode == SyncMode.IncrementalSyncAllVacuumed)
                {
                    list.Add(new RestoreDatabaseActivity());
                }

                list.Add(new ResetModificationStateActivity());
                list.Add(new EndUploadDatabaseSessionActivity());
            }

            if (syncMode == SyncMode.IncrementalSyncVacuumed)
            {
                list.Add(new ResetSelectedLocationsActivity());
            }

            list.Add(new DownloadSyncProfilesActivity());

            if (syncMode == SyncMode.FreshDownload)
            {
                list.Add(new RestoreDatabaseActivity());
            }

            // With null capabilities no user settings activity is added; a capability matches if
            // it merely contains the marker text.
            var capabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
            if (capabilities != null)
            {
                if (capabilities.Any(c => c.Contains("DrabeLix.SaveUserSettings.v1.0")))
                {
                    // A first sync for this user adds the get activity, any later sync the save
                    // activity.
                    if (IsFirstSync())
                    {
                        list.Add(new GetUserSettingsActivity());
                    }
                    else
                    {
                        list.Add(new SaveUserSettingsActivity());
                    }
                }
            }

            list.Add(new LoadingLocationsActivity());

            return list;
        }

        /// <summary>
        /// Parameters come as state then mode, the reverse of GetStep1Activities. Both branches
        /// create, clear, download and decompress the database inside a session and then fetch the
        /// entity schema. The incremental branch also applies incremental changes before ending the
        /// session, saves inventory settings, and saves synchronization settings after the session
        /// starts when IsReloadRequired is true.
        /// </summary>
        public List<SyncActivity> GetStep2Activities(SyncSharedState state, SyncMode syncMode)
        {
            var list = new List<SyncActivity>();

            list.Add(new LoginActivity(true, false));

            if (syncMode == SyncMode.FreshDownload)
            {
                list.Add(new BeginFreshDownloadSessionStep2FindActivity());
                list.Add(new AddSelectedAssetListsActivity());
                list.Add(new CreateDataBaseActivity());
                list.Add(new GetDatabaseCreationStatusActivity());
                list.Add(new ClearDatabaseActivity());

                list.Add(new DownloadDatabaseActivity());
                list.Add(new DecompressDatabaseActivity());

                list.Add(new EndFreshDownloadSessionActivity());

                list.Add(new DownloadEntitiesSchemaActivity());
            }
            else
            {
                bool isReloadRequired = IsReloadRequired(syncMode);
                list.Add(new BeginFreshDownloadSessionStep2Activity());
                if (isReloadRequired)
                {
                    list.Add(new SaveSynchronizationSettingsActivity());
                }
                list.Add(new CreateDataBaseActivity());
                list.Add(new GetDatabaseCreationStatusActivity());
                list.Add(new ClearDatabaseActivity());

                list.Add(new DownloadDatabaseActivity());
                list.Add(new DecompressDatabaseActivity());

                list.Add(new ApplyIncrementalChangesActivity());

                list.Add(new EndFreshDownloadSessionActivity());

                list.Add(new DownloadEntitiesSchemaActivity());

                list.Add(new SaveInventorySettingsActivity());
            }

            list.Add(new SaveSyncSettingsActivity(syncMode, false));

            list.Add(new UpdateDatabaseActivity());

            return list;
        }

        /// <summary>
        /// Uploads run first, as locations, deleted asset tags, assets, then added asset tags;
        /// changed and removed locations are then downloaded between loading and saving the step 1
        /// version, and the saved mode is IncrementalSync.
        /// </summary>
        public List<SyncActivity> GetBackgroundSyncActivities(SyncSharedState state)
        {
            Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace("============ Background Synchronization. GetBackgroundSyncActivities");

            var list = new List<SyncActivity>();

            list.Add(new LoginActivity(false, true));
            list.Add(new UploadLocationsActivity());
            list.Add(new UploadAssetTagsActivity(AssetTagViewModel.AssetTagModificationType.Deleted));
            list.Add(new UploadAssetsActivity());
            list.Add(new UploadAssetTagsActivity(AssetTagViewModel.AssetTagModificationType.Added));

            list.Add(new GetMaxVersionActivity());
            list.Add(new DownloadServerVariablesActivity());
            list.Add(new LoadStep1VersionActivity());
            // AreAllLocationsSelected is read once, when the list is built, and throws if
            // ActiveLocations is still null.
            list.Add(new DownloadChangedLocationsActivity(state.AreAllLocationsSelected));
            list.Add(new DownloadRemovedLocationsActivity());
            list.Add(new SaveStep1VersionActivity());
            list.Add(new LoadStep2VersionActivity());
            list.Add(new SaveStep2VersionActivity());
            list.Add(new SaveSyncSettingsActivity(SyncMode.IncrementalSync, true));

            return list;
        }

        /// <summary>
        /// IncrementalSync needs a reload only when the local location store has no items,
        /// IncrementalSyncVacuumed always does, FreshDownload never does, and any other mode throws
        /// ArgumentException.
        /// </summary>
        private static bool IsReloadRequired(SyncMode syncMode)
        {
            switch (syncMode)
            {
                case SyncMode.IncrementalSync:
                    var isEmptyClient = !new LocationsManager().HasItems();
                    return isEmptyClient;
                case SyncMode.IncrementalSyncVacuumed:
                    return true;
                case SyncMode.FreshDownload:
                    return false;
                default:
                    throw new System.ArgumentException("Value of argument is out of range");
            }
        }

        /// <summary>
        /// First when there is no user, the ID is zero or negative, or it differs from the last
        /// fresh-sync ID. That ID defaults to 0, so user 12 with nothing recorded counts as first.
        /// </summary>
        private bool IsFirstSync()
        {
            var user = AppServiceInfo.Instance.User;
            if (user == null)
            {
                return true;
            }

            var lastFreshUserId = new SyncUserManager().GetLastFreshSyncUserID();
            return user.ID <= 0 || user.ID != lastFreshUserId;
        }
    }
}
