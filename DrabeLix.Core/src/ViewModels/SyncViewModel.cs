/*
 * Runs a two-step synchronization screen. Step 1 runs a list of sync activities through an
 * operation processor. Then, depending on the sync mode, the user may pick a sync profile,
 * locations or asset lists before a second processor runs the step 2 activities. Both steps share
 * one SyncSharedState, which child view models reach through SharedState and answer through the
 * ISyncViewModel callbacks. Processor events drive the activity title and a 0 to 1 Progress value,
 * and end in completion, error or cancel handlers. These handlers restore the background-sync flag
 * saved at the start, detach handlers and close the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.Synchronization.Activities;
using DrabeLix.Core.Synchronization.EventArgs;
using DrabeLix.Core.Synchronization.Interfaces;
using DrabeLix.Core.Synchronization.Managers;
using DrabeLix.Core.Utils;
using DrabeLix.Client;
using DrabeLix.Plugins.DeviceUID;

namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// Bag carries the MainViewModel that is told when synchronization finishes. The IDeviceUID
    /// service supplies the handheld ID placed in the shared state.
    /// </summary>
    public class SyncViewModel : BaseBagViewModel<SyncViewModel.ViewModelBag>, ISyncViewModel, IMvxServiceConsumer<IDeviceUID>
    {
        #region Constants

        public const string ProgresspropertyName = "Progress";

        #endregion

        #region Private fields

        private static readonly ILog Log = LogManager.GetLogger(typeof(SyncViewModel));
        
        /// <summary>
        /// Created fresh by Synchronize and reused by the second step. DoClose sets it to null,
        /// which the cancel dialog checks to tell that the view has already closed.
        /// </summary>
        private SyncSharedState syncSharedState;

        private readonly SyncVersionManager syncVersionManager = new SyncVersionManager();

        /// <summary>
        /// Background-sync state captured when Synchronize starts and written back on completion,
        /// error, cancel and Close.
        /// </summary>
        private bool backgroundSyncActive;

        /// <summary>
        /// Built once per run; it supplies both the step 1 and step 2 activity lists for the chosen
        /// mode.
        /// </summary>
        private SyncFlowBuilder syncFlowBuilder;

        /// <summary>
        /// Parsed from the constructor string; it keeps the enum default when that string is null
        /// or empty.
        /// </summary>
        private SyncMode syncMode;

        /// <summary>
        /// The processor that is running or last ran. It is replaced when step 2 starts, so Collect
        /// and cancel act on the latest one.
        /// </summary>
        private OperationProcessor currentProcessor;

        private string activityTitle;

        private string syncModeName;

        private bool isLongOperationActivity;
        private float progress;
        /// <summary>
        /// True when the constructor should start Synchronize at once.
        /// </summary>
        private bool firstStep;
        /// <summary>
        /// Set only after step 1 completes; it lets a declined cancel resume the selection flow.
        /// </summary>
        private bool isFirstStepCompleted;

        /// <summary>
        /// Count reported by each processor's OnStarted event, so step 2 replaces the step 1 value.
        /// </summary>
        private int totalActivities;

        /// <summary>
        /// totalActivities * 100, so each activity owns 100 units of the overall scale.
        /// </summary>
        private int maxProgressValue;

        /// <summary>
        /// Units per activity; as OnStarted computes it, this is 100 whenever totalActivities is
        /// positive.
        /// </summary>
        private int maxValueForActivity;

        /// <summary>
        /// Zero-based index of the running activity, used in UpdateProgress as the number of
        /// activities already finished.
        /// </summary>
        private int currentActivityIndex;

        /// <summary>
        /// Navigation parameters passed to this view model.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public MainViewModel MainViewModel { get; set; }
        }

        #endregion

        /// <summary>
        /// Arguments arrive as strings. The mode is parsed case-insensitively with Enum.Parse, and
        /// firstStepStr with Boolean.Parse, so text other than true or false throws.
        /// </summary>
        public SyncViewModel(string syncModeStr, string syncModeName, string firstStepStr)
        {
            // A new view that is not being restored clears saved instance state before the run
            // begins.
            if (!IsRestoreInstanceState)
            {
                InstanceStateContext.Instance.Clear();
            }

            if (!string.IsNullOrEmpty(syncModeStr))
            {
                syncMode = (SyncMode)Enum.Parse(typeof (SyncMode), syncModeStr, true);
            }
            
            SyncModeName = Resources.Synchronizing;

            IsLongOperationActivity = false;
            Progress = 0.0f;
            MaxProgressValueForActivity = 0;

            if (!string.IsNullOrEmpty(firstStepStr))
            {
                firstStep = Boolean.Parse(firstStepStr);
            }

            // When firstStepStr parses to true, step 1 begins inside the constructor itself.
            if (firstStep)
            {
                Synchronize();
            }
        }

        public bool IsFirstStepCompleted
        {
            get { return isFirstStepCompleted; }
        }

        #region Properties

        public string ActivityTitle
        {
            get { return activityTitle; }
            set
            {
                activityTitle = value;
                RaisePropertyChanged(() => ActivityTitle);
            }
        }

        public string SyncModeName
        {
            get { return syncModeName; }
            set
            {
                syncModeName = value;
                RaisePropertyChanged(() => SyncModeName);
            }
        }

        /// <summary>
        /// Always the inverse of IsLongOperationActivity and has no field of its own, so that
        /// property's setter raises change notification for both.
        /// </summary>
        public bool IsShortOperationActivity
        {
            get { return !IsLongOperationActivity; }
        }

        public bool IsLongOperationActivity
        {
            get { return isLongOperationActivity; }
            set
            {
                isLongOperationActivity = value;

                RaisePropertyChanged(() => IsLongOperationActivity);
                RaisePropertyChanged(() => IsShortOperationActivity);
            }
        }
        
        public float Progress
        {
            get { return progress; }
            set
            {
                progress = value;
                RaisePropertyChanged(() => Progress);
            }
        }

        /// <summary>
        /// End of the range sent by SetProgressRange. Zero means no range is known, and OnProgress
        /// then ignores events. Setting it raises no change notification.
        /// </summary>
        public int MaxProgressValueForActivity { get; set; }
        
        public SyncSharedState SharedState
        {
            get { return syncSharedState; }
            private set { syncSharedState = value; }
        }
        #endregion

        #region Commands

        /// <summary>
        /// A new relay command is created on each read; executing it asks the user before anything
        /// is cancelled.
        /// </summary>
        public IMvxCommand CancelSynchronizationCommand
        {
            get { return new MvxRelayCommand(() => DoCancelSynchronizationCommand(true)); }
        }
        #endregion
        #region DoCommand

        /// <summary>
        /// Virtual so a derived view model can choose between sending an all-locations request and
        /// showing the location picker.
        /// </summary>
        protected virtual bool SynchronizeAllLocations
        {
            get { return ApplicationConstants.SynchronizeAllLocations; }
        }

        /// <summary>
        /// The first action passed to ShowDialog is the No choice and the second is the Yes choice,
        /// matching the labels that follow each.
        /// </summary>
        public void DoCancelSynchronizationCommand(bool animated)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.SyncCancel);

            ShowDialog(
                "Do you want to cancel synchronization process?",
                () =>
                    {
                        // SharedState is null once DoClose has run, so a late No answer does
                        // nothing.
                        if (SharedState == null)
                        {
                            return;
                        }

                        GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.No);

                        if (ViewModelNavigator.Instance.IsNavigationInProgress)
                        {
                            // workaround for close locations view model (race condtion)
                            ViewModelNavigator.Instance.CancelNavigation();
                        }

                        // If the run was waiting at profile or location selection after step 1,
                        // answering No re-enters that flow so the selection is offered again.
                        if (isFirstStepCompleted && !SharedState.IsLocationsSelected)
                        {
                            ProcessTheSecondStep();
                        }
                    },
                Resources.No,
                () =>
                    {
                        GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.Yes);

                        // Skips a processor that is missing or already cancelled, then restores
                        // background sync and closes without waiting for the processor.
                        if (currentProcessor != null && !currentProcessor.Canceled)
                        {
                            currentProcessor.Cancel();
                        }

                        BackgroundSyncPerformer.Instance.Active = backgroundSyncActive;

                        DoClose(true);
                    },
                Resources.Yes);
        }
        #endregion
        #region Events
        /// <summary>
        /// On a step 1 failure the replication service restores the database first. A failed
        /// restore is only logged, so the common error path still runs.
        /// </summary>
        public void OnFirstStepError(object sender, DrabeLix.Core.Synchronization.EventArgs.ExceptionCatchedEventArgs e)
        {
            try
            {
                SharedState.ReplicaitonService.RestoreDatabase(true);
            }
            catch (Exception ex)
            {
                Log.Error("Unable to restore datatbase", ex);
            }
            
            OnError(sender, e);
        }

        /// <summary>
        /// Null arguments or blank messages are ignored. Only the step 1 processor has this handler
        /// attached.
        /// </summary>
        private void OnWarning(object sender, DrabeLix.Core.Synchronization.EventArgs.WarningEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e?.Message))
            {
                ReportInfo(e.Message);    
            }
        }

        /// <summary>
        /// A step 2 failure clears the stored last start sync date before taking the common error
        /// path.
        /// </summary>
        public void OnSecondStepError(object sender, DrabeLix.Core.Synchronization.EventArgs.ExceptionCatchedEventArgs e)
        {
            new SyncDateManager().SetLastStartSyncDateTime(null);
            OnError(sender, e);
        }

        /// <summary>
        /// Shared by both steps: refreshes the session user without a warning, shows the error with
        /// a close action, restores background sync and detaches this processor's handlers.
        /// </summary>
        public virtual void OnError(object sender, DrabeLix.Core.Synchronization.EventArgs.ExceptionCatchedEventArgs e)
        {
            ReloadUserID(false);

            ReportError(
                e.Message,
                () => DoClose(true));

            BackgroundSyncPerformer.Instance.Active = backgroundSyncActive;

            Log.Error("Synchronization error: " + e.Message);
            Collect();
        }

        /// <summary>
        /// Records which activity is running, clears its range and moves the bar to the start of
        /// that activity.
        /// </summary>
        private void OnActivityExecuting(object sender, ActivityExecutingEventArgs e)
        {
            currentActivityIndex = e.CurrentActivityIndex;

            var activity = e.CurrentActivity;
            
            ActivityTitle = activity.Title;
            MaxProgressValueForActivity = 0;

            UpdateProgress(0);
        }

        private void OnActivityExecuted(object sender, ActivityExecutedEventArgs e)
        {
            MaxProgressValueForActivity = 0;
            // With maxValueForActivity at 100, the integer division gives 1, so the bar moves to
            // the end of the current activity: (index + 1) / total.
            UpdateProgress(maxValueForActivity / 100);
        }

        /// <summary>
        /// Runs at the start of each processor, so step 2 rescales the bar against its own activity
        /// count. Example: 4 activities give maxProgressValue 400 and maxValueForActivity 100.
        /// </summary>
        private void OnStarted(object sender, ProcessStartEventArgs e)
        {
            currentActivityIndex = 0;
            totalActivities = e.TotalActivities;
            maxProgressValue = totalActivities * 100;
            maxValueForActivity = maxProgressValue / totalActivities;
        }

        /// <summary>
        /// Sets the value that counts as the end of the current activity.
        /// </summary>
        private void OnSetProgressRange(object sender, ProgressRangeEventArgs e)
        {
            MaxProgressValueForActivity = e.End;
        }

        /// <summary>
        /// Turns a raw count into a 0 to 1 fraction of the current activity. e.Progress / End * 100
        /// gives a percent, and dividing that by maxValueForActivity (100) gives the fraction.
        /// Example: 50 of an End of 200 gives 0.25.
        /// </summary>
        private void OnProgress(object sender, ProgressEventArgs e)
        {
            if (MaxProgressValueForActivity > 0)
            {
                var progressInCurrentActivity = ((float)e.Progress / MaxProgressValueForActivity * 100) / maxValueForActivity;

                UpdateProgress(progressInCurrentActivity);
            }
        }

        /// <summary>
        /// A cancel during step 1 also restores the database; the null-conditionals cover a state
        /// already cleared by DoClose.
        /// </summary>
        private void OnFirstStepCanceled(object sender, ActivityExecutedEventArgs e)
        {
            SharedState?.ReplicaitonService?.RestoreDatabase(true);

            OnCanceled(sender, e);
        }

        /// <summary>
        /// Restores background sync and detaches handlers before closing.
        /// </summary>
        private void OnCanceled(object sender, ActivityExecutedEventArgs e)
        {
            BackgroundSyncPerformer.Instance.Active = backgroundSyncActive;

            Collect();
            
            DoClose(true);
        }
        #endregion

        /// <summary>
        /// Maps the fraction of the current activity onto the whole run as (100 * index + 100 *
        /// fraction) / (total * 100). Example: 4 activities, index 1 and fraction 0.25 give (100 +
        /// 25) / 400 = 0.3125.
        /// </summary>
        private void UpdateProgress(float activityProgerssPercent)
        {
            var progressInCurrentActivity = maxValueForActivity * activityProgerssPercent;

            Progress = (maxValueForActivity * currentActivityIndex + progressInCurrentActivity) / maxProgressValue;
        }

        #region Workflow

        /// <summary>
        /// Entry point for step 1. The current background-sync flag is saved before it is switched
        /// off, so the completion, error and cancel paths can put it back.
        /// </summary>
        public virtual void Synchronize()
        {
            Log.Debug("Synchronization Started");

            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Synchronize);

            backgroundSyncActive = BackgroundSyncPerformer.Instance.Active;

            // Barcode scanner plugin session griefs with the background synchronization
            BackgroundSyncPerformer.Instance.Active = false;

            try
            {
                syncFlowBuilder = new SyncFlowBuilder();

                // SyncProfile starts at -1 and SyncProfileLastStatus starts as false;
                // NavigateToSyncProfilesViewModel later sets the status to true. CurrentVersion
                // starts at the step 1 version and is switched in ProcessTheSecondStep.
                SharedState = new SyncSharedState
                    {
                        HandheldSettings = new HandheldSettings
                            {
                               ID = this.GetService<IDeviceUID>().GetDeviceUID(),
                                SyncProfile = -1,
                                SyncProfileLastStatus = false
                            }
                        ,
                        InventoryMode = new InventoryModeManager().GetInventoryMode(),
                        MaxAssetsLimit = ConfigurationManager.Instance.ApplicationConfiguration.AssetsSyncSizeLimit,
                        ReplicaitonService = new ReplicationManager(),
                        CurrentVersion = syncVersionManager.GetStep1Version()
                    };

                // All handlers are attached before Run is called. Step 1 also handles warnings,
                // and its own error and cancel handlers restore the database.
                currentProcessor = GetOperationProcessor(syncFlowBuilder.GetStep1Activities(syncMode, SharedState), SharedState, true);
                currentProcessor.OnStarted += OnStarted;
                currentProcessor.OnCompleted += FirstStepCompleted;
                currentProcessor.OnError += OnFirstStepError;
                currentProcessor.OnWarning += OnWarning;
                currentProcessor.OnActivityExecuting += OnActivityExecuting;
                currentProcessor.OnActivityExecuted += OnActivityExecuted;
                currentProcessor.SetProgressRange += OnSetProgressRange;
                currentProcessor.OnProgress += OnProgress;
                currentProcessor.OnCanceled += OnFirstStepCanceled;
                currentProcessor.Run();
            }
            catch (Exception exception)
            {
                // An exception while building or starting step 1 restores background sync and
                // reports the error with a close action.
                BackgroundSyncPerformer.Instance.Active = backgroundSyncActive;

                ReportErrorException(
                    "Error occurred on first step of synchronization.",
                    () => DoClose(true),
                    exception
                    );
            }
        }

        /// <summary>
        /// Detaches the step 1 handlers before setting the flag and moving on, so the finished step
        /// 1 processor no longer drives this view.
        /// </summary>
        private void FirstStepCompleted(object sender, ActivityExecutedEventArgs e)
        {
            Collect();
            Log.Debug("FirstStepCompleted");

            isFirstStepCompleted = true;

            ProcessTheSecondStep();
        }

        /// <summary>
        /// When all locations are synchronized, a server request replaces the picker and progress
        /// is shown until it answers. The answer then takes the same path as a location choice made
        /// by the user.
        /// </summary>
        public void DoSelectLocations()
        {
            if (SynchronizeAllLocations)
            {
                var request = new AddSelectedLocationsRequest
                    {
                        DeviceId = SharedState.HandheldSettings.ID,
                        SelectedIDs = new[] {0},
                        NotSelectedIDs = new int[0]
                    };

                StartProgress(null, false);

                AddSelectedLocations(request, result =>
                    {
                        StopProgress();

                        (this as ISyncViewModel).LocationsSelected();
                    });
            }
            else
            {
                NavigateToSyncLocationsViewModel();
            }
        }

        /// <summary>
        /// Called back by the profile picker.
        /// </summary>
        void ISyncViewModel.SyncProfileSelected()
        {
            DoSelectLocations();
        }

        /// <summary>
        /// Declining a profile here, or a location or asset list below, only refreshes the session
        /// user; the view stays open.
        /// </summary>
        void ISyncViewModel.SyncProfileNotSelected()
        {
            ReloadUserID(false);
        }

        /// <summary>
        /// Starts step 2 with the same handler set used in ProcessTheSecondStep and
        /// AssetListSelected. Step 2 uses the common cancel handler and has no warning handler.
        /// </summary>
        void ISyncViewModel.LocationsSelected()
        {
            SharedState.IsLocationsSelected = true;

            currentProcessor = GetOperationProcessor(syncFlowBuilder.GetStep2Activities(SharedState, syncMode), SharedState, false);
            currentProcessor.OnStarted += OnStarted;
            currentProcessor.OnCompleted += SecondStepCompleted;
            currentProcessor.OnError += OnSecondStepError;
            currentProcessor.OnActivityExecuting += OnActivityExecuting;
            currentProcessor.OnActivityExecuted += OnActivityExecuted;
            currentProcessor.SetProgressRange += OnSetProgressRange;
            currentProcessor.OnProgress += OnProgress;
            currentProcessor.OnCanceled += OnCanceled;
            currentProcessor.Run();
        }

        void ISyncViewModel.LocationsNotSelected()
        {
            ReloadUserID(false);
        }
        
        /// <summary>
        /// Marks selection as done, as the location path does, then starts step 2 over the asset
        /// lists chosen by the picker.
        /// </summary>
        void ISyncViewModel.AssetListSelected()
        {
            SharedState.IsLocationsSelected = true;

            currentProcessor = GetOperationProcessor(syncFlowBuilder.GetStep2Activities(SharedState, syncMode), SharedState, false);
            currentProcessor.OnStarted += OnStarted;
            currentProcessor.OnCompleted += SecondStepCompleted;
            currentProcessor.OnError += OnSecondStepError;
            currentProcessor.OnActivityExecuting += OnActivityExecuting;
            currentProcessor.OnActivityExecuted += OnActivityExecuted;
            currentProcessor.SetProgressRange += OnSetProgressRange;
            currentProcessor.OnProgress += OnProgress;
            currentProcessor.OnCanceled += OnCanceled;
            currentProcessor.Run();
        }

        void ISyncViewModel.AssetListNotSelected()
        {
            ReloadUserID(false);
        }

        /// <summary>
        /// Public exit that restores background sync and detaches handlers before closing.
        /// </summary>
        public void Close()
        {
            BackgroundSyncPerformer.Instance.Active = backgroundSyncActive;

            Collect();

            DoClose(true);
        }

        /// <summary>
        /// Chooses what follows step 1 by sync mode. Modes other than standard, fresh and
        /// asset-list sync go straight to SecondStepCompleted without a step 2 processor.
        /// </summary>
        private void ProcessTheSecondStep()
        {
            try
            {
                // Standard and fresh sync switch to the step 2 version. Fresh sync also forces
                // OnlyInventory and offers the profile picker only when step 1 filled
                // SyncProfiles.
                if (syncMode == SyncMode.StandardSync || syncMode == SyncMode.FreshSync)
                {
                    SharedState.CurrentVersion = syncVersionManager.GetStep2Version();
                    var navigatedToSyncProfilesViewModel = false;

                    if (syncMode == SyncMode.FreshSync)
                    {
                        SharedState.InventoryMode = InventoryMode.OnlyInventory;

                        if (SharedState.SyncProfiles != null && SharedState.SyncProfiles.Count > 0)
                        {
                            // The callee sets the ref flag, so location selection is skipped here
                            // and left to the profile picker's callback.
                            NavigateToSyncProfilesViewModel(ref navigatedToSyncProfilesViewModel);
                        }
                    }

                    if (!navigatedToSyncProfilesViewModel)
                    {
                        DoSelectLocations();
                    }
                }
                else if (syncMode == SyncMode.AssetsListsSync)
                {
                    // A single list is selected automatically and step 2 starts at once; several
                    // lists open the list picker; no lists report an error.
                    if (SharedState.AssetLists != null && SharedState.AssetLists.Any())
                    {
                        if (SharedState.AssetLists.Count == 1)
                        {
                            SharedState.SelectedAssetListsIds = SharedState.AssetLists.Select(n => n.ID).ToArray();
                            SharedState.IsLocationsSelected = true;

                            currentProcessor = GetOperationProcessor(syncFlowBuilder.GetStep2Activities(SharedState, syncMode), SharedState, false);
                            currentProcessor.OnStarted += OnStarted;
                            currentProcessor.OnCompleted += SecondStepCompleted;
                            currentProcessor.OnError += OnSecondStepError;
                            currentProcessor.OnActivityExecuting += OnActivityExecuting;
                            currentProcessor.OnActivityExecuted += OnActivityExecuted;
                            currentProcessor.SetProgressRange += OnSetProgressRange;
                            currentProcessor.OnProgress += OnProgress;
                            currentProcessor.OnCanceled += OnCanceled;
                            currentProcessor.Run();
                        }
                        else
                        {
                            NavigateToSyncAssetsListsViewModel();
                        }
                    }
                    else
                    {
                        ReportError("There are no assets lists.");
                    }
                }
                else
                {
                    SecondStepCompleted(null, new ActivityExecutedEventArgs(null));
                }

                // Runs after every branch that does not throw, including those that only navigated
                // away.
                ReloadUserID(false);
            }
            catch (Exception exception)
            {
                Log.Error("Error occurred on first step of synchronization.", exception);

                ReportErrorException(
                    "Error occurred on first step of synchronization.",
                    () => DoClose(true));

                // In this catch, background sync is restored after the error is shown rather than
                // before.
                BackgroundSyncPerformer.Instance.Active = backgroundSyncActive;
            }
        }

        /// <summary>
        /// On step 2 success, reloads the session user with a warning if it is absent, then stores
        /// that user's ID and customer. When the user was not found, ReloadUserID has already set
        /// the ID to 0.
        /// </summary>
        private void SecondStepCompleted(object sender, ActivityExecutedEventArgs e)
        {
            ReloadUserID(true);

            var syncUserManager = new SyncUserManager();
            syncUserManager.SetLastFreshSyncUserID(AppServiceInfo.Instance.User.ID);
            syncUserManager.SetCurrentCustomer(AppServiceInfo.Instance.User.Customer);

            BackgroundSyncPerformer.Instance.Active = backgroundSyncActive;

            //re-create all tables
            InventoryHelper.Instance.CreateTables();
            
            // new table which contains last viewed devices instance state
            new InstanceStateManager().CreateTable();

            LocationProviderFactory.ClearCache();

            // Each extra table is created only when the connected client lists the matching
            // capability string.
            if (AppServiceInfo.Instance.AssetCenterClient.Capabilities.Contains("DrabeLix.DiagnosticInformation.v1.0"))
            {
                new DiagnosticManager().CreateTable();
            }

            if (AppServiceInfo.Instance.AssetCenterClient.Capabilities.Contains("DrabeLix.AttachmentsView.v2.0"))
            {
                new AssociatedAttachmentManager().CreateTable();
            }

            DoCloseAfterSecondStepCompleted();
        }

        /// <summary>
        /// Virtual so a derived class can change the success message or the way it closes.
        /// </summary>
        protected virtual void DoCloseAfterSecondStepCompleted()
        {
            ReportInfo("Synchronization is completed successfully.");

            Log.Debug("Synchronization is completed successfully.");

            DoClose(true);
        }

        /// <summary>
        /// The main view model is notified before the base close, and SharedState is cleared after
        /// it, which makes late cancel-dialog answers return early.
        /// </summary>
        public override void DoClose(bool animated)
        {
            if (Bag != null && Bag.MainViewModel != null)
            {
                Bag.MainViewModel.SynchronizationFinished();
            }

            base.DoClose(animated);

            SharedState = null;
        }
        #endregion

        /// <summary>
        /// Refreshes the session user from the local user store by login. When found, the store
        /// takes the session's hashed password and salt, and the stored record takes the session's
        /// plain password and customer and becomes the session user, with inventory and association
        /// allowed. When not found, the session user ID becomes 0 and those actions are disallowed.
        /// Errors are logged and return false, as the not-found case does.
        /// </summary>
        private bool ReloadUserID(bool showWarning)
        {
            try
            {
                var usersManager = new UsersManager();

                var user = usersManager.Get(AppServiceInfo.Instance.User.Login);

                if (user != null)
                {
                    usersManager.UpdatePassword(user.Login, AppServiceInfo.Instance.User.HashedPassword, AppServiceInfo.Instance.User.PasswordSalt);

                    user.Password = AppServiceInfo.Instance.User.Password;
                    user.Customer = AppServiceInfo.Instance.User.Customer;
                    AppServiceInfo.Instance.User = user;

                    AppServiceInfo.Instance.AreInventoryAndAssociationAllowed = true;

                    return true;
                }

                AppServiceInfo.Instance.User.ID = 0;
                AppServiceInfo.Instance.AreInventoryAndAssociationAllowed = false;

                if (showWarning)
                {
                    ReportInfo(string.Format(Resources.CurrentUserIsNotFoundInLocalDB, "VAT 2Go"));
                }
            }
            catch (Exception exception)
            {
                Log.Error("Cannot reload user id.", exception);
            }

            return false;
        }

        /// <summary>
        /// Detaches the handlers that match the current processor's step, read from
        /// processor.FirstStep, so a finished or failed processor stops updating or closing this
        /// view. OnStarted stays attached.
        /// </summary>
        private void Collect()
        {
            var processor = currentProcessor;

            if (processor != null)
            {
                if (processor.FirstStep)
                {
                    processor.OnCompleted -= FirstStepCompleted;
                    processor.OnError -= OnFirstStepError;
                    processor.OnWarning -= OnWarning;
                    processor.OnCanceled -= OnFirstStepCanceled;
                }
                else
                {
                    processor.OnCompleted -= SecondStepCompleted;
                    processor.OnError -= OnSecondStepError;
                    processor.OnCanceled -= OnCanceled;
                    processor.OnWarning -= OnWarning;
                }

                processor.OnActivityExecuting -= OnActivityExecuting;
                processor.OnActivityExecuted -= OnActivityExecuted;
                processor.SetProgressRange -= OnSetProgressRange;
                processor.OnProgress -= OnProgress;
            }
        }

        #region Protected: system dependent methods

        /// <summary>
        /// Opens the asset list picker, passing this view model so the picker can call back through
        /// ISyncViewModel.
        /// </summary>
        protected virtual void NavigateToSyncAssetsListsViewModel()
        {
            RequestNavigate<SyncAssetsListsViewModel>(new SyncAssetsListsViewModel.ViewModelBag { SyncViewModel = this });
        }

        /// <summary>
        /// Sets the flag before navigating so the caller knows not to open location selection as
        /// well.
        /// </summary>
        protected virtual void NavigateToSyncProfilesViewModel(ref bool navigatedToSyncProfilesViewModel)
        {
            navigatedToSyncProfilesViewModel = true;

            RequestNavigate<SyncProfilesViewModel>(
                    new SyncProfilesViewModel.ViewModelBag
                        {SyncViewModel = this});

            SharedState.HandheldSettings.SyncProfileLastStatus = true;
        }

        /// <summary>
        /// The location picker also receives the device ID from the shared state.
        /// </summary>
        protected virtual void NavigateToSyncLocationsViewModel()
        {
            RequestNavigate<SyncLocationsViewModel>(
                    new SyncLocationsViewModel.ViewModelBag { SyncViewModel = this },
                    new { deviceId = SharedState.HandheldSettings.ID });
        }

        protected virtual void ReportErrorException(string message)
        {
            ReportError(message);
        }

        protected virtual void ReportErrorException(string message, Action action)
        {
            ReportError(message, action);
        }

        /// <summary>
        /// The base version shows only the message and action; the exception is not used.
        /// </summary>
        protected virtual void ReportErrorException(string message, Action action, Exception exception)
        {
            ReportError(message, action);
        }

        /// <summary>
        /// Wraps the client call; the handler, when given, receives the replication result.
        /// </summary>
        protected virtual void AddSelectedLocations(AddSelectedLocationsRequest request, Action<ReplicationResult> resultHandler)
        {
            AppServiceInfo.Instance.AssetCenterClient.LocationsManager.AddSelectedLocations(
                request,
                r =>
                    {
                        if (resultHandler != null)
                        {
                            resultHandler(r);
                        }
                    });
        }

        /// <summary>
        /// Factory for processors; firstStep is what Collect later reads to pick which handler set
        /// to remove.
        /// </summary>
        protected virtual OperationProcessor GetOperationProcessor(List<SyncActivity> activities, SyncSharedState syncSharedState, bool firstStep)
        {
            return new OperationProcessor(activities, syncSharedState, firstStep);
        }

        #endregion
    }
}
