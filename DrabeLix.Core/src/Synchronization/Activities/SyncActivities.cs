/*
 * Defines the individual steps of synchronization, each a SyncActivity whose OnExecute starts the
 * work and which ends by calling InvokeOnExecuted on success or InvokeOnError on failure. Some
 * steps run synchronously on the local database. Others call a server manager with a callback and
 * finish inside that callback, so completion may arrive on a later call. Several steps share data
 * through the inherited State, such as the replication service, the sync start date and the asset
 * lists. The paged and polling steps keep a cursor or status in instance fields and call
 * themselves again until the server reports that no further work remains. A null server result
 * always becomes a fixed generic message, while a failed non-null result passes the server's own
 * Message through.
 */
namespace DrabeLix.Core.Synchronization.Activities
{
    #region Usings

    using DrabeLix.Common;
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Configuration.DataAccess;
    using DrabeLix.Common.Configuration.Enums;
    using DrabeLix.Common.Converters;
    using DrabeLix.Common.CustomEntities;
    using DrabeLix.Common.Entities;
    using DrabeLix.Common.Entities.AssetTags;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Common.Entities.Settings;
    using DrabeLix.Common.Entities.Synchronization;
    using DrabeLix.Common.Entities.Synchronization.Data;
    using DrabeLix.Common.Log;
    using DrabeLix.Common.Managers;
    using DrabeLix.Core.Synchronization.EventArgs;
    using DrabeLix.Core.Synchronization.Managers;
    using DrabeLix.Core.ViewModels;
    using DrabeLix.Client;
    using DrabeLix.Client.Authentication;
    using DrabeLix.Client.Managers;
    using AssetsManager = DrabeLix.Client.Managers.AssetsManager;
    using LocationsManager = DrabeLix.Common.Managers.LocationsManager;
    using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    #endregion

    /// <summary>
    /// Pulls the user's settings from the server and writes them into the local application
    /// configuration, mirroring the fields SaveUserSettingsActivity sends.
    /// </summary>
    public class GetUserSettingsActivity : SyncActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(GetUserSettingsActivity));

        public override string Title
        {
            get { return Resources.GetUserSettings; }
        }

        protected override void OnExecute()
        {
            // The activity does not finish here; completion is reported from Result when the
            // server call returns.
            AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.GetUserSettings(Result);
        }

        /// <summary>
        /// Callback for the settings request: a successful result with settings overwrites local
        /// configuration, while a successful result with null settings still completes without
        /// changing anything.
        /// </summary>
        void Result(GetUserSettingsResult result)
        {
            try
            {
                if (result != null && result.Success)
                {
                    DrabeLixUserSettings settings = result.UserSettings;
                    if (settings != null)
                    {
                        // The setting manager persists the two values that are not part of
                        // ApplicationConfiguration, the serial number field and the camera light
                        // mode.
                        DrabeLixSettingManager manager = new DrabeLixSettingManager();

                        ConfigurationManager.Instance.ApplicationConfiguration.AutomaticSynchronizationActive = settings.AutoUploadEnabled;
                        ConfigurationManager.Instance.ApplicationConfiguration.SynchronizationIntervalInSeconds = settings.AutoUploadIntervalSeconds;
                        // PaginationSize is stored as text here and parsed back with
                        // Convert.ToInt32 when the settings are uploaded, so the two must stay in
                        // step.
                        ConfigurationManager.Instance.ApplicationConfiguration.PaginationSize = settings.PaginationSize.ToString();
                        ConfigurationManager.Instance.ApplicationConfiguration.AssetsSyncSizeLimit = settings.AssetsSyncSize;
                        ConfigurationManager.Instance.ApplicationConfiguration.AssetsCacheSizeLimit = settings.AssetsCacheSize;
                        ConfigurationManager.Instance.ApplicationConfiguration.AllowOnlineModeForAssociation = settings.UseOnlineModeForAssociation;
                        ConfigurationManager.Instance.ApplicationConfiguration.AssetsLoadMode = settings.AssetsLoadMode;
                        ConfigurationManager.Instance.ApplicationConfiguration.SortAssetType = settings.SortAssetsBy;
                        // Each alert flag is set or cleared on its own with a bitwise OR or
                        // AND-NOT, so the other bits of AlertTypeForIncompleteInventory keep their
                        // values; for example Beep|Vibrate with only VisualAlert enabled on the
                        // server ends as VisualAlert alone.
                        if (settings.AlertForIncompleteInventoryBeep) 
                        {
                            ConfigurationManager.Instance.ApplicationConfiguration.AlertTypeForIncompleteInventory |= AlertType.Beep;
                        }
                        else 
                        {
                            ConfigurationManager.Instance.ApplicationConfiguration.AlertTypeForIncompleteInventory &= ~AlertType.Beep;
                        }
                        if (settings.AlertForIncompleteInventoryVisualAlert)
                        {
                            ConfigurationManager.Instance.ApplicationConfiguration.AlertTypeForIncompleteInventory |= AlertType.VisualAlert;
                        }
                        else
                        {
                            ConfigurationManager.Instance.ApplicationConfiguration.AlertTypeForIncompleteInventory &= ~AlertType.VisualAlert;
                        }
                        if (settings.AlertForIncompleteInventoryVibrate)
                        {
                            ConfigurationManager.Instance.ApplicationConfiguration.AlertTypeForIncompleteInventory |= AlertType.Vibrate;
                        }
                        else
                        {
                            ConfigurationManager.Instance.ApplicationConfiguration.AlertTypeForIncompleteInventory &= ~AlertType.Vibrate;
                        }
                        manager.SaveSerialNumberField(settings.IDForTagAssociations);
                        manager.SaveCameraLightMode(settings.CameraLightModeIsOn);
                        // Commit runs only after every property and both manager saves are done,
                        // so all values from one server response are written together.
                        ConfigurationManager.Instance.Commit();
                    }
                    InvokeOnExecuted();
                }
                else
                {
                    // A null result gets a fixed generic message because there is no server
                    // message to show; otherwise the server's Message is passed on.
                    var massage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                    InvokeOnError(new ExceptionCatchedEventArgs(massage));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to get user settings.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to get user settings."));
            }
        }
    }

    /// <summary>
    /// Sends the current local configuration to the server as the user's settings, reading back the
    /// same fields GetUserSettingsActivity writes.
    /// </summary>
    public class SaveUserSettingsActivity : SyncActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(SaveUserSettingsActivity));

        public override string Title
        {
            get { return Resources.SaveUserSettings; }
        }

        protected override void OnExecute()
        {
            ApplicationConfiguration config = ConfigurationManager.Instance.ApplicationConfiguration;

            DrabeLixSettingManager drabeLixSettingManager = new DrabeLixSettingManager();
            // The stored setting may be absent; the null-conditional below then makes the camera
            // light mode default to false.
            DrabeLixSetting currentSetting = drabeLixSettingManager.Get();

            // When no serial number field is configured, IDForTagAssociations is sent as an empty
            // string instead of null.
            DynamicFieldConfiguration serialNumberField = AssetContext.Instance.AssetConfiguration.GetSerialNumberField();

            SaveUserSettingsRequest request = new SaveUserSettingsRequest();
            request.UserSettings = new DrabeLixUserSettings();
            request.UserSettings.UserID = AppServiceInfo.Instance.User.ID;
            request.UserSettings.AutoUploadEnabled = config.AutomaticSynchronizationActive;
            request.UserSettings.AutoUploadIntervalSeconds = config.SynchronizationIntervalInSeconds;
            request.UserSettings.CameraLightModeIsOn = currentSetting?.DefaultCameraLightModeOn ?? false;
            // Convert.ToInt32 turns the configuration text back into a number; a value that is not
            // numeric text makes it throw, and this method has no catch.
            request.UserSettings.PaginationSize = Convert.ToInt32(config.PaginationSize);
            request.UserSettings.AssetsSyncSize = config.AssetsSyncSizeLimit;
            request.UserSettings.AssetsCacheSize = config.AssetsCacheSizeLimit;
            request.UserSettings.UseOnlineModeForAssociation = config.AllowOnlineModeForAssociation;
            request.UserSettings.IDForTagAssociations = serialNumberField == null ? string.Empty : serialNumberField.Column;
            request.UserSettings.AssetsLoadMode = config.AssetsLoadMode;
            request.UserSettings.SortAssetsBy = config.SortAssetType;
            // Each alert flag is read by masking one bit; for example Beep|Vibrate gives Beep
            // true, VisualAlert false and Vibrate true.
            request.UserSettings.AlertForIncompleteInventoryBeep = (config.AlertTypeForIncompleteInventory & AlertType.Beep) == AlertType.Beep;
            request.UserSettings.AlertForIncompleteInventoryVisualAlert = (config.AlertTypeForIncompleteInventory & AlertType.VisualAlert) == AlertType.VisualAlert;
            request.UserSettings.AlertForIncompleteInventoryVibrate = (config.AlertTypeForIncompleteInventory & AlertType.Vibrate) == AlertType.Vibrate;
            AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.SaveUserSettings(request, Result);
        }

        /// <summary>
        /// Callback for the save request; a success only completes the activity, since nothing
        /// local has to change.
        /// </summary>
        void Result(SaveUserSettingsResult result)
        {
            try
            {
                if (result != null && result.Success)
                {
                    InvokeOnExecuted();
                }
                else
                {
                    var massage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                    InvokeOnError(new ExceptionCatchedEventArgs(massage));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to save user settings.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to save user settings."));
            }
        }
    }

    /// <summary>
    /// Uploads locally added or deleted asset tags to the server in pages of 100, clearing each
    /// tag's modification state once the server accepts its page.
    /// </summary>
    internal class UploadAssetTagsActivity : SyncActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(UploadAssetTagsActivity));

        /// <summary>
        /// Chooses which locally changed tags are read and how they are sent: full tags for Added,
        /// only their IDs for Deleted.
        /// </summary>
        private readonly AssetTagViewModel.AssetTagModificationType state;
        private readonly AssetTagsManager manager = new AssetTagsManager();
        private readonly AssetsManager assetsService = AppServiceInfo.Instance.AssetCenterClient.AssetsManager;

        /// <summary>
        /// Paging cursor holding the ID of the last tag the server accepted; the next page is read
        /// from this value plus one.
        /// </summary>
        private int lastProcessedResultId;
        private List<AssetTag> items;
        /// <summary>
        /// -1 marks that the total has not been counted yet, so the count and progress range are
        /// set only on the first execution.
        /// </summary>
        private int itemsCount = -1;

        public UploadAssetTagsActivity(AssetTagViewModel.AssetTagModificationType state)
        {
            this.state = state;
        }

        public override string Title
        {
            get { return Resources.UploadingAssetTagsTitle; }
        }

        protected override void OnExecute()
        {
            // The count query and SetProgressRange run once per instance; later executions keep
            // the existing range.
            if (itemsCount == -1)
            {
                itemsCount = manager.GeItemsCount(Convert.ToByte(state));
                SetProgressRange(0, itemsCount);
            }
            // The decrement offsets the +1 in UploadLocallyChangedItems: from the initial 0 the
            // first page starts at ID 0; after a page ending at ID 250, a new execution starts
            // reading at ID 250.
            lastProcessedResultId--;
            UploadLocallyChangedItems();
        }

        /// <summary>
        /// Reads the next page of up to 100 tags with the current modification state and sends
        /// them; an empty page ends the activity.
        /// </summary>
        public void UploadLocallyChangedItems()
        {
            // Cancellation ends the activity through the normal completion path, not through an
            // error, leaving any unsent tags marked as changed.
            if (Canceled)
            {
                InvokeOnExecuted();
                return;
            }

            // The page is copied into the items field because the result handler needs the same
            // tags to reset their state and move the cursor.
            items = new List<AssetTag>(manager.GetItems(lastProcessedResultId + 1, 100, System.Convert.ToByte(state)));

            if (items.Count > 0)
            {
                var request = new UpdateAssetTagsRequest();
                if (state == AssetTagViewModel.AssetTagModificationType.Added)
                {
                    request.AddedAssetTags = items;
                }
                else if (state == AssetTagViewModel.AssetTagModificationType.Deleted)
                {
                    request.RemovedAssetTagIds = items.Select(tag => tag.ID).ToList();
                }

                // The server call is asynchronous; UpdateAssetTagsResultHandler either fetches the
                // next page or finishes the activity.
                assetsService.UpdateAssetTags(request, UpdateAssetTagsResultHandler);
            }
            else
            {
                InvokeOnExecuted();
            }
        }

        /// <summary>
        /// On success resets every tag in the page, advances progress and the cursor, then decides
        /// whether another page may exist.
        /// </summary>
        private void UpdateAssetTagsResultHandler(OperationResult result)
        {
            try
            {
                if (result != null && result.Success)
                {
                    if (items != null)
                    {
                        foreach (AssetTag assetTag in items)
                        {
                            // Modification state is reset only after the server confirms, so a
                            // failed upload leaves the tags to be picked up by a later run.
                            manager.ResetModificationState(assetTag);
                        }
                        IncreaseProgress(items.Count);
                        // The cursor takes the ID of the last tag in the page, so the next query
                        // begins just after it.
                        lastProcessedResultId = items[items.Count - 1].ID;
                    }

                    // Only a full page of 100 can be followed by more tags; with 250 tags the
                    // pages are 100, 100 and 50, and the 50 ends the loop, while exactly 200 tags
                    // need a third, empty read to finish.
                    if (items != null && items.Count == 100)
                    {
                        UploadLocallyChangedItems();
                    }
                    else
                    {
                        InvokeOnExecuted();
                    }
                }
                else
                {
                    var massage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                    InvokeOnError(new ExceptionCatchedEventArgs(massage));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to upload asset tags to server.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to upload asset tags to server."));
            }
        }
    }

    /// <summary>
    /// Runs the replication service's database vacuum synchronously and reports completion only
    /// after it returns.
    /// </summary>
    public class VacuumDatabaseActivity : SyncActivity, ILongRunningActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(VacuumDatabaseActivity));

        public override string Title
        {
            get { return Resources.CompressingDatabaseTitle; }
        }

        protected override void OnExecute()
        {
            try
            {
                State.ReplicaitonService.VacuumDatabase();
                InvokeOnExecuted();
            }
            catch (Exception ex)
            {
                Log.Error("Unable to clean Database.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to clean Database."));
            }
        }
    }

    /// <summary>
    /// Deletes the local database before a full download, but leaves it in place in incremental
    /// replication mode so changes can be applied to it.
    /// </summary>
    internal class ClearDatabaseActivity : SyncActivity
    {
        public override string Title
        {
            get { return Resources.ClearDatabaseTitle; }
        }

        protected override void OnExecute()
        {
            // In incremental mode nothing is removed and the activity completes straight away.
            if (!State.IncrementalSyncReplicationMode)
            {
                DatabaseManager databaseManager = new DatabaseManager();
                // This call is not wrapped in a try block, so an exception from RemoveDatabase
                // leaves this method instead of being reported through InvokeOnError.
                databaseManager.RemoveDatabase();
            }
            InvokeOnExecuted();
        }
    }

    /// <summary>
    /// Creates a backup of the local database through the replication service, turning any
    /// exception into a logged error.
    /// </summary>
    public class BackupDatabaseActivity : SyncActivity, ILongRunningActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(BackupDatabaseActivity));

        public override string Title
        {
            get { return Resources.CompressingDatabaseTitle; }
        }

        protected override void OnExecute()
        {
            try
            {
                State.ReplicaitonService.BackupDatabase();
                InvokeOnExecuted();
            }
            catch (Exception ex)
            {
                Log.Error("Unable to create database backup.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to create database backup."));
            }
        }
    }

    /// <summary>
    /// Unpacks the downloaded database, picking the incremental or the full variant from the
    /// replication mode held in State.
    /// </summary>
    public class DecompressDatabaseActivity : SyncActivity, ILongRunningActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DecompressDatabaseActivity));

        public override string Title
        {
            get { return Resources.DecompressingDatabaseTitle; }
        }

        protected override void OnExecute()
        {
            try
            {
                // The same IncrementalSyncReplicationMode flag that ClearDatabaseActivity checks
                // decides whether changes are merged into the existing database or a full database
                // is unpacked.
                if (State.IncrementalSyncReplicationMode)
                {
                    State.ReplicaitonService.DecompressDatabaseWithIncrementalChanges();
                }
                else
                {
                    State.ReplicaitonService.DecompressDatabase();
                }
                InvokeOnExecuted();

            }
            catch (Exception ex)
            {
                Log.Error("Unable to decompress Database.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to decompress Database."));
            }
        }
    }

    /// <summary>
    /// Authenticates the current user against the server, optionally skipping the login when the
    /// previous successful one happened less than five minutes ago.
    /// </summary>
    public class LoginActivity : SyncActivity, ILongRunningActivity
    {
        /// <summary>
        /// Static, so all LoginActivity instances share it; it starts at DateTime.MinValue, so the
        /// five-minute skip can never apply before the first successful login.
        /// </summary>
        private static DateTime lastLoginTime;

        private readonly bool ignoreLoginIfTimeoutIsNotExired;
        private readonly bool isAutoUpload;

        public LoginActivity(bool ignoreLoginIfTimeoutIsNotExired, bool isAutoUpload)
        {
            this.ignoreLoginIfTimeoutIsNotExired = ignoreLoginIfTimeoutIsNotExired;
            this.isAutoUpload = isAutoUpload;
        }

        public override string Title
        {
            get { return Resources.AuthenticatingTitle; }
        }

        protected override void OnExecute()
        {
            // Example: after a successful login at 10:00, a run at 10:04 with the flag set
            // completes without contacting the server, while a run at 10:06 logs in again.
            if (ignoreLoginIfTimeoutIsNotExired &&
                lastLoginTime.AddMinutes(5) > DateTime.Now)
            {
                InvokeOnExecuted();
                return;
            }

            // The handler is registered before LoginOnServer is called so that the authentication
            // result has somewhere to go when it arrives.
            AppServiceInfo.Instance.SetOnAuthenticationResultEventHandler(OnAuthenticationResultHandler);
            AppServiceInfo.Instance.LoginOnServer(AppServiceInfo.Instance.User.Customer, true, isAutoUpload);
        }

        /// <summary>
        /// Maps the authentication result to completion or to one of several error messages, and
        /// records the login time only on success.
        /// </summary>
        private void OnAuthenticationResultHandler(object sender, AuthenticationResultEventArgs e)
        {
            // A null result is treated as a failure to reach the server.
            if (e.Result == null)
            {
                InvokeOnError(new ExceptionCatchedEventArgs("Cannot connect to the Server. Please check internet connection or contact to support."));
                return;
            }

            if (e.Result.IsSuccessful)
            {
                var drabeLixSettingManager = new DrabeLixSettingManager();
                var drabeLixSettings = drabeLixSettingManager.Get();

                // A user in no user group is rejected only when a no-permissions message is
                // stored; with no setting or an empty message the login still counts as
                // successful.
                if (e.Result.NotAssignedToAnyUserGroup == true)
                {
                    if (!string.IsNullOrEmpty(drabeLixSettings?.UserNoPermissionsMessage))
                    {
                        InvokeOnError(new ExceptionCatchedEventArgs(drabeLixSettings.UserNoPermissionsMessage));
                        return;
                    }
                }

                // Setting the time here and nowhere else means failed logins never start the
                // five-minute skip window.
                lastLoginTime = DateTime.Now;
                InvokeOnExecuted();
                return;
            }

            // Failure reasons are checked in order: an expired login first, then the
            // AreCredentialsValid flag, and finally a generic wrong-login message.
            if (e.Result.IsLoginExpired)
            {
                InvokeOnError(new ExceptionCatchedEventArgs("Login expired."));
            }
            else if (e.Result.AreCredentialsValid)
            {
                InvokeOnError(new ExceptionCatchedEventArgs("Invalid credentials."));
            }
            else
            {
                InvokeOnError(new ExceptionCatchedEventArgs("Invalid login or password."));
            }
        }
    }

    /// <summary>
    /// Opens a replication session in FullSyncToRadiant mode and completes once the server confirms
    /// it.
    /// </summary>
    public class BeginFreshDownloadSessionStep2Activity : SyncActivity, ILongRunningActivity
    {
        public override string Title
        {
            get { return Resources.BeginReplicationSessionTite; }
        }

        protected override void OnExecute()
        {
            State.ReplicaitonService.BeginSession(ReplicationMode.FullSyncToRadiant, BeginSessionResultHandler);
        }

        private void BeginSessionResultHandler(BeginSessionResult result)
        {
            if (result != null && result.Success)
            {
                InvokeOnExecuted();
            }
            else
            {
                var massage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(massage));
            }
        }
    }

    /// <summary>
    /// Opens a replication session in FindToApp mode; it differs from
    /// BeginFreshDownloadSessionStep2Activity only in the mode it passes.
    /// </summary>
    public class BeginFreshDownloadSessionStep2FindActivity : SyncActivity, ILongRunningActivity
    {
        public override string Title
        {
            get { return Resources.BeginReplicationSessionTite; }
        }

        protected override void OnExecute()
        {
            State.ReplicaitonService.BeginSession(ReplicationMode.FindToApp, BeginSessionResultHandler);
        }

        private void BeginSessionResultHandler(BeginSessionResult result)
        {
            if (result != null && result.Success)
            {
                InvokeOnExecuted();
            }
            else
            {
                var massage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(massage));
            }
        }
    }

    /// <summary>
    /// Opens an AppToRadiant replication session and records in State when the sync started.
    /// </summary>
    public class BeginUploadDatabaseSessionStep1Activity : SyncActivity, ILongRunningActivity
    {
        public override string Title
        {
            get { return Resources.BeginUploadDatabaseSessionTitle; }
        }

        protected override void OnExecute()
        {
            State.ReplicaitonService.BeginSession(ReplicationMode.AppToRadiant, BeginSessionResultHandler);
        }

        private void BeginSessionResultHandler(BeginSessionResult result)
        {
            if (result != null && result.Success)
            {
                // The server's start date is preferred; when it sends none, the current UTC time
                // is used so SyncStartDate is always set after a successful start.
                State.SyncStartDate = result.SyncStartDate ?? DateTime.UtcNow;
                if (!string.IsNullOrWhiteSpace(result.WarningMessage))
                {
                    // A server warning is raised before completion, so the session still proceeds
                    // even when a warning is shown.
                    InvokeOnWarning(new WarningEventArgs(result.WarningMessage));
                }
                InvokeOnExecuted();
            }
            else
            {
                var massage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(massage));
            }
        }
    }

    /// <summary>
    /// Packs the local database through the replication service, reporting any exception as a
    /// logged error.
    /// </summary>
    public class CompressDatabaseActivity : SyncActivity, ILongRunningActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(CompressDatabaseActivity));

        public override string Title
        {
            get { return Resources.CompressingDatabaseTitle; }
        }

        protected override void OnExecute()
        {
            try
            {
                State.ReplicaitonService.CompressDatabase();
                InvokeOnExecuted();
            }
            catch (Exception ex)
            {
                Log.Error("Unable to compress Database.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to compress Database."));
            }
        }
    }

    /// <summary>
    /// Asks the server to build a database snapshot for this device and polls until the snapshot is
    /// ready, has failed or has exceeded the asset limit.
    /// </summary>
    public class CreateDataBaseActivity : SyncActivity, ILongRunningActivity, IRecursiveActivity
    {
        /// <summary>
        /// Nothing in this class calls Set on this event, so WaitOne below simply blocks the
        /// calling thread for the full wait time.
        /// </summary>
        private readonly ManualResetEvent resetEvent = new ManualResetEvent(false);

        public override string Title
        {
            get { return Resources.SessionInQueueTitle; }
        }

        protected override void OnExecute()
        {
            DoRecursiveJob();
        }

        /// <summary>
        /// Sends one create-database request unless the base DoRecursiveJob returns true, in which
        /// case nothing is sent and true is passed back.
        /// </summary>
        public override bool DoRecursiveJob()
        {
            if (base.DoRecursiveJob())
            {
                return true;
            }
            // The device ID and the asset limit from State go with every poll; the reply arrives
            // in BeginCreateDatabaseResultHandler.
            State.ReplicaitonService.BeginCreateDatabase(GetDeviceId(), State.MaxAssetsLimit, BeginCreateDatabaseResultHandler);
            return false;
        }

        private void BeginCreateDatabaseResultHandler(BeginCreateDatabaseResult result)
        {
            if (result != null && result.Success)
            {
                // The server's status wait time is copied into State before the status is
                // examined, so it is stored for every outcome.
                State.StatusWaitTimeInSeconds = result.Status.StatusWaitTimeInSeconds;
                switch (result.Status.SnapshotStatus)
                {
                    // While the snapshot is still waiting, the handler sleeps for the server-given
                    // number of seconds and polls again; with WaitTimeInSeconds of 10, each poll
                    // follows the previous reply about ten seconds later.
                    case SnapshotStatus.Waiting:
                        resetEvent.WaitOne(TimeSpan.FromSeconds(result.Status.WaitTimeInSeconds));
                        DoRecursiveJob();
                        break;
                    case SnapshotStatus.Failed:
                        InvokeOnError(new ExceptionCatchedEventArgs("Replication failed. Unable to create database."));
                        break;
                    case SnapshotStatus.LimitExceeded:
                        InvokeOnError(new ExceptionCatchedEventArgs(Resources.AssetLimitExceeded));
                        break;
                    // Completed and Ready are both treated as success.
                    case SnapshotStatus.Completed:
                    case SnapshotStatus.Ready:
                        InvokeOnExecuted();
                        break;
                }
            }
            else
            {
                var massage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(massage));
            }
        }
    }

    /// <summary>
    /// Fetches the available asset lists from the server and stores them in State.
    /// </summary>
    public class DownloadAssetListsActivity : SyncActivity, ILongRunningActivity
    {
        public override string Title
        {
            get { return Resources.DownloadSyncProfilesTitle; }
        }

        protected override void OnExecute()
        {
            AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.GetAssetLists(AssetListsResultHandler);
        }

        private void AssetListsResultHandler(AssetListsResult result)
        {
            if (result != null && result.Success)
            {
                State.AssetLists = result.AssetLists;
                InvokeOnExecuted();
            }
            else
            {
                var massage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(massage));
            }
        }
    }

    /// <summary>
    /// Downloads location changes between CurrentVersion and MaxVersion in pages of 100, applying
    /// deletions, updates and additions to the local location store.
    /// </summary>
    class DownloadChangedLocationsActivity : SyncActivity, IRecursiveActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DownloadChangedLocationsActivity));

        /// <summary>
        /// Visibility given to locations that are not stored locally yet; existing locations keep
        /// their own value.
        /// </summary>
        private readonly LocationSelectionState defaultLocationVisible;
        private readonly LocationsManager locationsManager;
        /// <summary>
        /// Paging cursor holding the ID of the last location applied; each request starts one past
        /// it.
        /// </summary>
        private int lastProcessedResultId = -1;
        /// <summary>
        /// Holds the total count of changed locations; -1 means the count has not been fetched,
        /// which makes OnExecute ask the server first.
        /// </summary>
        private int totalItemsId = -1;

        public DownloadChangedLocationsActivity(bool defaultLocationVisible)
        {
            locationsManager = new LocationsManager();
            this.defaultLocationVisible = defaultLocationVisible ? LocationSelectionState.All : LocationSelectionState.None;
        }

        public override string Title
        {
            get { return Resources.DownloadChangedLocations; }
        }

        /// <summary>
        /// Requests one page of up to 100 changed locations unless the base DoRecursiveJob returns
        /// true, in which case no request is sent.
        /// </summary>
        public override bool DoRecursiveJob()
        {
            if (base.DoRecursiveJob())
            {
                return true;
            }

            var request = new ChangedLocationsRequest
                              {
                                  CurrentVersion = CurrentVersion,
                                  FirstResultId = lastProcessedResultId + 1,
                                  MaxResults = 100
                              };

            AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetChangedItems(request, GetChangedItemsResultHandler);
            return false;
        }

        /// <summary>
        /// The first execution only requests the total count and returns, and the count handler
        /// starts paging; later executions decrement the cursor and page straight away.
        /// </summary>
        protected override void OnExecute()
        {
            if (totalItemsId == -1)
            {
                var syncLocationManager = new LocationsSyncManager();
                syncLocationManager.GetChangedItemsCount(CurrentVersion, MaxVersion, GetChangedItemsCountResultHandler);
                return;
            }
            lastProcessedResultId--;
            DoRecursiveJob();
        }

        /// <summary>
        /// Sets the progress range from the server's count, then starts paging; from the initial
        /// cursor of -1 the decrement gives -2, so the first request asks from ID -1.
        /// </summary>
        private void GetChangedItemsCountResultHandler(ItemsCountResult result)
        {
            if (result != null && result.Success)
            {
                totalItemsId = result.ItemsCount;
                SetProgressRange(0, result.ItemsCount);
                lastProcessedResultId--;
                DoRecursiveJob();
            }
            else
            {
                var massage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(massage));
            }
        }

        /// <summary>
        /// Applies one page of changes, moving the cursor to each location's ID as it goes, and
        /// requests another page when this one was full.
        /// </summary>
        private void GetChangedItemsResultHandler(ChangedLocationsResult result)
        {
            try
            {
                if (result != null && result.Success)
                {
                    // A null Items list counts as zero results, which ends the paging below.
                    int resultsCount = result.Items != null
                                             ? result.Items.Count
                                             : 0;
                    if (result.Items != null && result.Items.Count > 0)
                    {
                        foreach (CompactLocation locationResult in result.Items)
                        {
                            if (locationResult.ModificationType == ModificationType.Deleted)
                            {
                                // A deleted location is removed together with its assets.
                                locationsManager.RemoveWithAssets(locationResult.ID);
                            }
                            else
                            {
                                Location downloadedLocation = locationResult.ToLocation();
                                Location existingLocation = locationsManager.Get(downloadedLocation.ID);
                                if (existingLocation != null)
                                {
                                    // For a location already stored locally, its Visible value is
                                    // copied onto the downloaded data so a server update does not
                                    // change the user's visibility choice.
                                    downloadedLocation.Visible = existingLocation.Visible;
                                    locationsManager.Update(downloadedLocation);
                                }
                                else
                                {
                                    downloadedLocation.Visible = defaultLocationVisible;
                                    locationsManager.Add(downloadedLocation);
                                }
                            }
                            // The cursor moves after each location, so the next request begins one
                            // past the last ID seen in this page.
                            lastProcessedResultId = locationResult.ID;
                            IncreaseProgress(1);
                        }
                    }

                    // Only a page of exactly 100 leads to another request; with 230 changes the
                    // pages hold 100, 100 and 30, and the 30 ends the activity.
                    if (resultsCount == 100)
                    {
                        DoRecursiveJob();
                    }
                    else
                    {
                        InvokeOnExecuted();
                    }
                }
                else
                {
                    var massage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                    InvokeOnError(new ExceptionCatchedEventArgs(massage));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to download changed locations.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to download changed locations."));
            }
        }
    }
}
