using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Plugins.ThreadUtils;
using Cirrious.MvvmCross.ViewModels;
using CytaNo.Components.Beacon;
using CytaNo.Components.TagReader;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Devices;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Devices.Ble;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Interfaces.DeviceInfo;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Providers.Ble;
using static DrabeLix.Core.Providers.GeigerCounterProvider;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.GoogleAnalytics;
using Resources = DrabeLix.Core.Resources;
using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;
using FindParameters = CytaNo.Components.TagReader.FindParameters;

namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// Base view model shared by the app's screens. It routes errors, progress and dialogs through
    /// services resolved per call, runs the RFID or barcode sled and the beacon reader, and
    /// forwards read tags to the OnTagsRead, OnTagsReadStarted and OnTagsReadCompleted hooks that
    /// subclasses override.
    /// </summary>
    public class BaseViewModel : MvxViewModel,
                    IDrawerViewModel,
                    ISavedStateViewModel,
                    IMvxServiceConsumer<IErrorReporter>,
                    IMvxServiceConsumer<ILongRuningProcessReporter>,
                    IMvxServiceConsumer<IDevcieInfoService>,
                    IMvxServiceConsumer<ITracker>,
                    IMvxServiceConsumer<IThreadFactory>,
                    IMvxServiceConsumer<DrabeLix.Plugins.Camera.ICameraController>,
                    IMvxServiceConsumer<Cirrious.MvvmCross.Plugins.Location.IMvxGeoLocationWatcher>,
                    IMvxServiceConsumer<Cirrious.MvvmCross.Plugins.File.IMvxSimpleFileStoreService>
    {
        #region Events

        /// <summary>
        /// Starts reading of beacon devices.
        /// </summary>
       	public Action StartReadingBeacons{get; set;}
		
        /// <summary>
        /// Stop reading of beacon devices.
        /// </summary>
       	public Action StopReadingBeacons{get; set;}
		
        /// <summary>
        /// Event is called to update battery status on sled status view.
        /// </summary>
        public Action ShowSledBatteryStatusDialog{ get; set; }
		
        /// <summary>
        /// Show setting all options.
        /// </summary>
        public Action ShowSettingsForm{ get; set; }
		
        /// <summary>
        /// Subscribe all view models to camera opening.
        /// </summary>
        public Action CameraOpening{ get; set; }
		
        /// <summary>
        /// Subscribe all view models to camera closed.
        /// </summary>
        public Action CameraClosed{ get; set; }

        /// <summary>
        /// Event is arised when rfid reader connection/disconnection notification is received.
        /// </summary>
        public Action<bool> RfidReaderConnectionStatuChanged { get; set; }

        #endregion
        #region Protected Fields

        private static readonly ILog Log = LogManager.GetLogger(typeof(BaseViewModel));
        /// <summary>
        /// Scope guard for blocking progress. The constructor starts progress and Dispose stops it,
        /// so wrapping work in a using block stops the progress even when the body throws.
        /// </summary>
        protected class LongMethodUserFeedback : IDisposable
        {
            private BaseViewModel viewModel;
            public LongMethodUserFeedback(BaseViewModel viewModel)
            {
                this.viewModel = viewModel;
                viewModel.StartProgress();
            }

            public void Dispose()
            {
                viewModel.StopProgress();
                // Dropping the reference makes a second Dispose throw NullReferenceException
                // instead of stopping progress twice.
                viewModel = null;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// This is TRACKER service. It implements interface ITracker and allows to watch analytics data.
        /// </summary>
        public ITracker GoogleAnalyticsTracker
        {
            // Resolved on first use and cached for the life of this view model.
            get { return googleAnalyticsTracker ?? (googleAnalyticsTracker = this.GetService<ITracker>()); }
        }

        private ITracker googleAnalyticsTracker;

        /// <summary>
        /// The state of error dialog for beacons.
        /// </summary>
        private bool errorDialogHasShowed;

        /// <summary>
        /// Allows controls report errors with error reporting service.
        /// </summary>
        private IErrorReporter persistErrorReporter;

        /// <summary>
        /// This is title of view.
        /// </summary>
        public virtual string Title { get; set; }

        /// <summary>
        /// Provides access to view model's view.
        /// </summary>
        public object View { get; set; }

        public bool IsRestoreInstanceState { get; set; }

        public bool IsRestoreChildInstanceView { get; set; }

        public bool IsSupportInstanceState { get; set; }

        private InstanceState instanceState;
        public InstanceState InstanceState
        {
            // Never returns null. It creates an empty state on first access unless
            // LoadInstanceState has already replaced it with stored values.
            get { return instanceState ?? (instanceState = new InstanceState()); }
        }


        /// <summary>
        /// Null means the device type has not been asked yet. Android fills it once, and every
        /// later read uses the cached value.
        /// </summary>
        private bool? android = null;

        /// <summary>
        /// Checks if sled connection is active.
        /// </summary>
        public virtual bool SledIsConnected
        {
            get
            {
                return ReaderFactory.Instance.IsConnected;
            }
        }

        /// <summary>
        /// Checks ocr mode support.
        /// </summary>
        public bool OcrSupport
        {
            get
            {
                // OCR also requires Android. A missing configuration or asset configuration counts
                // as false.
                return (ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.OcrSupport ?? false) 
                    && Android;
            }
        }
		
        /// <summary>
        /// Allow or disallow replacement of asset through Asset Edit UI.
        /// </summary>
        public bool AssetReplacementSupport
        {
            get
            {
                return ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.AssetReplacementSupport ?? false;
            }
        }

        /// <summary>
        /// Starts scan via OCR recoginition.
        /// </summary>
        /// <param name="resultHandler">On serial found handler.</param>
        public void StartScanningOcr(Action<ScanResultEventArgs> resultHandler)
        {
			// The panel is hidden before navigating, so the swipe panel does not stay open over
			// the OCR preview.
			this.GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.StartOcr);
			
			this.HidePanel();
			
            RequestNavigate<OcrPreviewViewModel>(new OcrPreviewViewModel.ViewModelBag
            {
                ScanResultHandler = resultHandler
            });
        }

        /// <summary>
        /// Checks if the tag reading is possible using currently connected reader
        /// </summary>
        public virtual bool CanStartTagReading
        {
            get 
            { 
                return ReaderFactory.Instance.CanStartTagReading; 
            }
        }

        /// <summary>
        /// Checks if the Eruptor's beacon reading is possible using currently connected reader.
        /// </summary>
        public virtual bool CanStartBeaconsReading
        {
            get 
            {
                // Both must hold: the active beacon reader must allow reading, and the
                // configuration must enable beacon devices. Missing configuration counts as
                // disabled.
                return (BeaconReaderFactory.Instance.CanStartBeaconsReading
                    && (ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.BeaconDevicesSupport ?? false));
            }
        }

        /// <summary>
        /// Check if the tags reading is started.
        /// </summary>
        private bool TagReadingStarted
        {
            get;
            set;
		}

        /// <summary>
        /// Check if the beacons reading is started.
        /// </summary>
        public bool BeaconsReadingStarted
        {
            get;
            internal set;
        }

        /// <summary>
        /// This event will be invoked when user rai select a item in swipe panel.
        /// </summary>
        public Action SwipePanelItemSelectedHandler
        {
            get;
            set;
        }

		// Left drawer view models items have list foramt for parameterized binding. Using in ReadingPowerLevelViewModel.cs only.
        private List<LeftDrawerViewModel> leftDrawerItems = new List<LeftDrawerViewModel>();
        public List<LeftDrawerViewModel> LeftDrawerItems
        {
            get { return leftDrawerItems; }
            set
            {
                this.leftDrawerItems = value;
                this.RaisePropertyChanged(()=>LeftDrawerItems);
            }
        }

        public virtual IMvxCommand SelectDrawerItemCommand
        {
            get
            {
                // A new command is built on every get. Drawer items whose Enabled is false cannot
                // run it, and a null item would throw inside the can-execute check before
                // DoSelectDrawerItemCommand ever sees it.
                return new MvxRelayCommand<LeftDrawerViewModel>(DoSelectDrawerItemCommand, vm=>vm.Enabled);
            }
        }

        public virtual void DoSelectDrawerItemCommand(LeftDrawerViewModel vm)
        {
            if (vm == null)
                return;
            
            vm.DoSelectDrawerItemCommand();
        }

        /// <summary>
        /// Called when swipe panel is closed.
        /// </summary>
        public virtual void SwipePanelClosed()
        {
            try
            {
				this.GoogleAnalyticsTracker.TrackEvent("UI Action", "Touch", GaResources.CloseSwipePanel);
				
                List<LeftDrawerViewModel> list = this.LeftDrawerItems;
                // The check reads the property again, but the loop uses the list captured above.
                // If the property is replaced between the two reads, the loop runs over the
                // earlier list.
                if(this.LeftDrawerItems != null)
                {
                    foreach(var item in list)
                    {
                        // Any exception from tracking or from an item's SaveState is logged and
                        // swallowed. Items after the failing one are not saved.
                        item.SaveState();
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Error("Save state failed for base view model.", ex);
            }
        }

		public void UpdateDrawerState()
        {
            if (this.LeftDrawerItems != null)
            {
                foreach (var item in this.LeftDrawerItems)
                {
                    item.UpdateState();
                }
            }
        }

        /// <summary>
        /// Hides swipe panel.
        /// </summary>
        public void HidePanel()
        {
            // This is the only way the base class closes the panel. If no handler is set, the call
            // does nothing.
            if(SwipePanelItemSelectedHandler != null)
                SwipePanelItemSelectedHandler();
		}

        /// <summary>
        /// The base class never reports unsaved changes. Subclasses override this when they track
        /// edits.
        /// </summary>
        public virtual bool IsDirty()
        {
            return false;
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Closes view model.
        /// </summary>
        protected override void BeforeClose()
        {
			// The view is detached and flagged for closing, but not disposed here. The view itself
			// reacts to CloseRequested.
			this.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Back);
			
            //View gets disposed from outside.
            var disposableView = View as IDisposableView;
            View = null;
            if (disposableView != null)
            {
                disposableView.CloseRequested = true;
                disposableView = null;
            }
            // The navigator is told last, after the view reference has been cleared.
            ViewModelNavigator.Instance.ViewModelClosed(this);
        }

        #endregion

        #region Error Reporting
        /// <summary>
        /// Reports error to user.
        /// </summary>
        /// <param name="text">This could be either plain text of resource's key(Resource.resx) for localized value.</param>
        /// <remarks>The Resources.Designer.cs stores all localized values.</remarks>
        public void ReportError(string text)
        {
            // Progress is stopped first so the error is not shown under the blocking progress
            // overlay.
            StopProgress();

            this.GetService<IErrorReporter>().ReportError(text, View);
        }

        /// <summary>
        /// Report error and call given action on operation completion.
        /// </summary>
        /// <param name="text">This could be either plain text of resource's key(Resource.resx) for localized value.</param>
        /// <remarks>The Resources.Designer.cs stores all localized values.</remarks>
        public void ReportError(string text, Action onReported)
        {
            StopProgress();

            this.GetService<IErrorReporter>().ReportError(text, View, onReported);
        }

        /// <summary>
        /// Unlike the other overloads, this one does not stop progress. It also keeps its reporter
        /// instance after the first call instead of resolving it each time.
        /// </summary>
        public void ReportError(string text, Action onReported, int timeoutInSeconds)
        {
            if(persistErrorReporter == null)
                persistErrorReporter = this.GetService<IErrorReporter>();

            persistErrorReporter.ReportError(text, View, onReported, timeoutInSeconds);
        }

        /// <summary>
        /// Reports information to user.
        /// </summary>
        /// <param name="text">This could be either plain text of resource's key(Resource.resx) for localized value.</param>
        /// <remarks>The Resources.Designer.cs stores all localized values.</remarks>
        public void ReportInfo(string text)
        {
            this.GetService<IErrorReporter>().ReportInfo(text, View);
        }

        /// <summary>
        /// Reports information to user and calls given action on operation completion.
        /// </summary>
        /// <param name="text">This could be either plain text of resource's key(Resource.resx) for localized value.</param>
        /// <remarks>The Resources.Designer.cs stores all localized values.</remarks>
        public void ReportInfo(string text, Action onReported)
        {
            this.GetService<IErrorReporter>().ReportInfo(text, onReported, View);
        }

        #endregion

        #region Progress Reporting

        /// <summary>
        /// Starts cancelable progress. This is blocking UI progress. User will not be able to exit until this action finishes.
        /// </summary>
        /// <param name="handler">Cancel handler.</param>
        /// <param name="text">This could be either plain text of resource's key(Resource.resx) for localized value.</param>
        /// <remarks>The Resources.Designer.cs stores all localized values.</remarks>
        /// <param name="cancelingText">This could be either plain text of resource's key(Resource.resx) for localized value.</param>
        /// <remarks>The Resources.Designer.cs stores all localized values.</remarks>
        /// <param name="timeoutSeconds">Progress will stop itself after specified amount of seconds. Value of 0 disable timer.</param>
        public virtual void StartCancelableProgress(Action<bool> handler, string text, string cancelingText, bool hideSpinner = false, int timeoutSeconds = 0, string caption = null)
        {
            // Zero seconds means no automatic timeout. The handler receives a bool, which the
            // beacon caller treats as "timeout elapsed".
            this.GetService<ILongRuningProcessReporter>().StartCancelable(View, handler, text, cancelingText, hideSpinner, timeoutSeconds, caption);
        }

        /// <summary>
        /// Updates current caption of cancelable progress.
        /// </summary>
        /// <param name="caption">This could be either plain text of resource's key(Resource.resx) for localized value.</param>
        public virtual void UpdateCancelableCaption(string caption)
        {
            this.GetService<ILongRuningProcessReporter>().UpdateCancelableCaption(caption);
        }

        /// <summary>
        /// Starts progress. This is blocking UI progress. User will not be able to exit until this action finishes.
        /// </summary>
        /// <param name="text">This could be either plain text of resource's key(Resource.resx) for localized value.</param>
        /// <remarks>The Resources.Designer.cs stores all localized values.</remarks>
        public void StartProgress(string text = null, bool hideSpinner = false)
        {
            this.GetService<ILongRuningProcessReporter>().Start(View, text, hideSpinner);
     	}

        /// <summary>
        /// Stops current progress.
        /// </summary>
        public virtual void StopProgress()
        {
            this.GetService<ILongRuningProcessReporter>().Stop();
        }

        /// <summary>
        /// Synchronize access to method ignoring multi user touch issue. 
        /// This should be used only when wrapped calls doesn't access device resources (SDKs).
        /// </summary>
        /// <param name="action">Actions to synchronize access.</param>
        public void IgnoteMultiUserTouches(Action action)
        {
            this.GetService<IThreadFactory>().IgnoteMultiUserTouches(action);
        }
        #endregion

        #region Dialogs

        /// <summary>
        /// Open progress is stopped before the dialog is shown. Buttons passed as null action and
        /// text are left to the reporter to handle.
        /// </summary>
        public void ShowDialog(
            string message,
            Action firstButtonClick, string firstButtonText,
            Action middleButtonClick, string middleButtonText,
            Action lastButtonClick, string lastButtonText = null)
        {
            StopProgress();

            this.GetService<IErrorReporter>().ShowDialog(
                message,
                firstButtonClick, firstButtonText,
                middleButtonClick, middleButtonText,
                lastButtonClick, lastButtonText);
        }


        public void ShowDialog(
            string message,
            Action firstButtonClick, string firstButtonText,
            Action middleButtonClick, string middleButtonText)
        {
            // Two-button form. The last button is passed as null action and null text.
            ShowDialog(message,
                        firstButtonClick, firstButtonText,
                        middleButtonClick, middleButtonText,
                        null, null);
        }

        public void ShowDialogWithTextInput(
            string message,
            string text,
            Action<string> firstButtonClick, string firstButtonText,
            Action<string> lastButtonClick, string lastButtonText)
        {
            StopProgress();

            this.GetService<IErrorReporter>().ShowDialogWithTextInput(message, text, firstButtonClick,
                                                            firstButtonText, lastButtonClick, lastButtonText);
        }


        /// <summary>
        /// Shows action sheet.
        /// </summary>
        /// <param name="title">This could be either plain text of resource's key(Resource.resx) for localized value.</param>
        /// <remarks>The Resources.Designer.cs stores all localized values.</remarks>
        /// <param name="actions">List of choices. Key is a text in action sheet, Value is an action executed on user choice.</param>
        public void ShowActionSheet(string title, Dictionary<string, Action> actions)
        {
            StopProgress();

            this.GetService<IErrorReporter>().ShowActionSheet(title, actions);
        }

        #endregion

        #region Timer methods

        /// <summary>
        /// Executes given action on thread.
        /// </summary>
        /// <param name="ation">Action to execute</param>
        public void Process(System.Action ation)
        {
            // Runs the action through the progress reporter service. This class does not choose
            // the thread.
            this.GetService<ILongRuningProcessReporter>().Process(ation);
        }

        #endregion

        public string GetAppCode()
        {
            return this.GetService<IDevcieInfoService>().GetAppCode();
        }

        public bool Android
        {
            get
            {
                // The device type is asked only once. Any value other than the exact string
                // "Android" counts as not Android.
                if (!android.HasValue)
                {
                    android = GetDeviceType() == "Android";
                }
                return android.Value;
            }
        }

        public bool iOS
        {
            get
            {
                // Every non-Android device type counts as iOS here.
                return !Android;
            }
        }

        public string GetDeviceType()
        {
            return this.GetService<IDevcieInfoService>().GetDeviceType();
        }

        public void NavigateToAuthenticationViewModel()
        {
            RequestNavigate<AuthenticationViewModel>(true);
        }

        public void NavigateToMapViewModel(bool onlineMode, string filterText, int assetId, int locationId = 0)
        {
            var capabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
            // The map needs the server to advertise the map capability. A null capability list
            // counts as unsupported. The check is a substring match on each entry.
            if (capabilities == null || !capabilities.Any(c => c.Contains("DrabeLix.MapSupport.v1.0")))
            {
                ReportError(Resources.NotSupportedFunctionality);
                return;
            }

            // The map also needs the server to be reachable, so offline use is refused before
            // navigating.
            if (!AppServiceInfo.Instance.VatServerAvaliabe())
            {
                ReportError(Resources.MapRequireInternetConnection);
                return;
            }

            RequestNavigate<AssetsMapViewModel>(new AssetsMapViewModel.ViewModelBag
            {
                OnlineMode = onlineMode,
                Filter = filterText,
                AssetId = assetId,
                LocationId = locationId
            });
        }

        public void ShowAssigneeForm(string filterStr, Action<ShortEmployeeDataViewModel> handler)
        {
			this.GoogleAnalyticsTracker.TrackEvent("UI Action", "Field press", GaResources.SelectAssignee);
			
            // The filter is passed as an anonymous object of navigation parameters. The selection
            // comes back through the handler in the bag.
            RequestNavigate<SelectEmployeeViewModel>(new SelectEmployeeViewModel.ViewModelBag
            {
                SelectedHandler = handler
            }, new { filterStr }, false, MvxRequestedBy.UserAction);
        }

        public bool CanLogout()
        {
            // Logout is refused while beacons are being read, and on the editing, association and
            // offline inventory screens, so their work is not cut off by the login form.
            return this.BeaconsReadingStarted == false && this is AssetEditViewModel == false
                    && this is AssociationEditViewModel == false 
                    && this is AssociationSimpleViewModel == false
                    && this is AssociationsViewModel == false 
                    && this is OfflineInventoryViewModel == false;
        }

        public void Logout()
        {
            // The work runs on a thread-pool thread. The CanLogout check is made there, so it
            // reflects the state when the work item starts, not when Logout was called.
            ThreadPool.QueueUserWorkItem(w =>
             {
                 if (CanLogout())
                 {
                     using (new LongMethodUserFeedback(this))
                     {
                         BackgroundSyncPerformer.Instance.Active = false; //It has to be deactivated before we go into login form.
                         // This flag also stops RemoveInstanceState from deleting saved screen
                         // state while logging out.
                         InstanceStateContext.Instance.LoginTimeout = true;
                         try
                         {
                             // The beacon reader is disposed even if beacon reading is active,
                             // because doNotDisposeBeaconWhenInUse is false. A reader failure is
                             // logged so the logout still clears the password and navigates.
                             DisposeReaders(false, true);
                         }
                         catch (Exception ex)
                         {
                             Log.Error("Unable to dispose RFID reader.: " + ex.Message, ex);
                         }
                         // The stored password is cleared so the login form cannot sign in again
                         // by itself.
                         new DrabeLixSettingManager().SavePassword(null);
                         NavigateToAuthenticationViewModel();
                     }
                 }
             });
        }

        #region Readers Management
        /// <summary>
        /// Called when view model's view is changed.
        /// </summary>
        public virtual void OnViewModelChanged()
        {

        }

        /// <summary>
        /// Resets the beacon error-dialog guard. Beacons are set up only when listeners may be
        /// replaced, and they are skipped while reading is already running if the caller asks for
        /// that. The RFID reader is always initialized.
        /// </summary>
        public virtual void InitializeReaders(bool skeepBeaconInitializationWhenInUse = false, bool upc = true, bool epc = true, bool findMode = false, string[] upcs = null, string[] epcs = null, string[] beaconIDs = null, bool doNotOvrrideEventListeners = false, bool initRfidReaderSettings = true)
        {
            errorDialogHasShowed = false;

            if(!doNotOvrrideEventListeners)
            {
                if(!skeepBeaconInitializationWhenInUse || !BeaconsReadingStarted)
                    InitializeBeaconReader(findMode, beaconIDs);
            }
			
			InitializeRfidReader(findMode, upc, epc, upcs, epcs, doNotOvrrideEventListeners, initRfidReaderSettings);
		}
		
		
        public void UpdateTransmitPower()
        {
            // Applies new reader settings without replacing event listeners, which also leaves the
            // beacon reader untouched.
            InitializeReaders(true, doNotOvrrideEventListeners: true);
        }
		
        /// <summary>
        /// Initialise Sled reader and set findMode flag as enabled.
        /// </summary>
        /// <param name="findMode">If it's true then flag sets as enabled.</param>
        /// <param name="epc">If it's true, then epc tags will be included for reading/finding tags.</param>
        /// <param name="upc">If it's true, then upc tags will be included for reading/finding tags.</param>
        /// <param name="upcs">Optional list of items for find operation.</param>
        /// <param name="epcs">Optional list of items for find operation.</param>
        /// <param name="doNotOvrrideEventListeners">If it's true, then sled manager doesn't set new event listeners.</param>
        /// <param name="initRfidReaderSettings">Regulate prerequisite to choose sled reader settings.</param>
        public virtual void InitializeRfidReader(bool findMode, bool upc = true, bool epc = true, string[] upcs = null, string[] epcs = null, bool doNotOvrrideEventListeners = false, bool initRfidReaderSettings = true)
        {
            try
            {
                // The connection handler is set before the connection check, so a reader that
                // connects later can still finish initialization through
                // HandleRfidReaderConnectionChanges.
                RfidReaderConnectionStatuChanged = HandleRfidReaderConnectionChanges;

                if(!ReaderFactory.Instance.IsConnected)
                    return;

                if(!doNotOvrrideEventListeners)
                {
                    ReaderFactory.Instance.OnReaderTagsRead = ReaderTagsRead;
                    ReaderFactory.Instance.OnReaderTagsReadStarted = ReaderTagsReadStarted;
                    ReaderFactory.Instance.OnReaderTagsReadCompleted = ReaderTagsReadCompleted;
                }

                if (initRfidReaderSettings)
                {
                    if (findMode)
                    {
                        var findParameters = new FindParameters();
                        // The non-short-circuit & means the list is always validated even when upc
                        // is false. An item list is used only if it is non-empty and holds no null
                        // or empty entries.
                        if(IsTagListValidAndNotEmpty(upcs) & upc)
                        {
                            findParameters.BarcodeParameters.UpcList = upcs;
                            findParameters.BarcodeParameters.AllowBarcodeTags = true;
                        }
                        if(IsTagListValidAndNotEmpty(epcs) & epc)
                        {
                            findParameters.RfidParameters.EpcList = epcs;
                            findParameters.RfidParameters.AllowRfidTags = true;
                        }

                        ReaderFactory.Instance.BeginFinding(findParameters);
                    }
                    else
                    {
                        // In read mode, the trigger behaviour comes from the saved settings for
                        // the current reader type. It is then overridden by screen type below.
                        var sledSettings = new ReaderSettingsManager().Get(ReaderFactory.Instance.ReaderType);

                        bool scanBarcodeOnSingleTriggerPull = sledSettings.ScanBarcodeOnSingleTriggerPull;
                        var type = this.GetType();

                        bool isTagAssociationsView = false;
                        bool isTagsDetailsView = false;
                        bool isInventoryView = false;

                        // An asset edit screen opened from an association, tag or inventory flow
                        // takes on that flow's trigger behaviour, as found on the navigator stack.
                        if (type == typeof(AssetEditViewModel))
                        {
                            isTagAssociationsView = ViewModelNavigator.Instance.ContainsViewModel(typeof(AssociationSimpleViewModel)) || ViewModelNavigator.Instance.ContainsViewModel(typeof(AssetTagsViewModel));
                            isTagsDetailsView = ViewModelNavigator.Instance.ContainsViewModel(typeof(AssociationsViewModel)) || ViewModelNavigator.Instance.ContainsViewModel(typeof(AssociationEditViewModel));
                            isInventoryView = ViewModelNavigator.Instance.ContainsViewModel(typeof(OfflineInventoryViewModel));
                        }

                        // The checks are in priority order. Tag-detail screens force one tag per
                        // trigger pull, ahead of the association and inventory settings.
                        if (type == typeof(AssociationsViewModel) || type == typeof(AssociationEditViewModel) || isTagsDetailsView)
                        {
                            scanBarcodeOnSingleTriggerPull = true; //Force read one tag per time when trigger event is performed.
                        }
                        else if (type == typeof(AssetTagsViewModel) || type == typeof(AssociationSimpleViewModel) || isTagAssociationsView)
                        {
                            scanBarcodeOnSingleTriggerPull = sledSettings.BarcodeOnlyModeForAssociation;
                        }
                        else if (type == typeof(OfflineInventoryViewModel) || isInventoryView)
                        {
                            scanBarcodeOnSingleTriggerPull = sledSettings.BarcodeOnlyModeForInventory;
                        }

                        ReaderFactory.Instance.BeginReading(upc, epc, scanBarcodeOnSingleTriggerPull, sledSettings);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Failed to initialize Sled reader.: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Initialise Beacon reader and set findMode flag as enabled.
        /// </summary>
        /// <param name="findMode">If it's true then flag sets as enabled.</param>
        /// <param name="beaconIDs">List of beacon identificator to fifnd.</param>
        protected virtual void InitializeBeaconReader(bool findMode, string[] beaconIDs = null)
        {
            // Unlike CanStartBeaconsReading, this reads the configuration without null checks. A
            // missing configuration throws before the try block.
            if (ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport)
            {
                try
                {
                    // iBeacons are read too only in normal read mode and only off Android.
                    bool readIBeaconsToo = !findMode && !Android;
                    BeaconReaderFactory.Instance.SetEventConsumers(readIBeaconsToo,
                                                    BeaconReaderTagsRead,
                                                    BeaconReaderError,
                                                    BeaconReaderTagsReadStarted,
                                                    BeaconReaderTagsReadCompleted);

                    if (findMode)
                    {
                        BeaconReaderFactory.Instance.BeginFinding(beaconIDs);
                    }
                    else
                    {
                        BeaconReaderFactory.Instance.BeginReading();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Failed to initialize Beacon reader.: " + ex.Message, ex);
                }
            }
        }

        public void HandleRfidReaderConnectionChanges(bool connected)
        {
            if (connected)
            {
                // On reconnect, the reader is set up again in plain read mode with default
                // options. Any find-mode setup is not restored.
                InitializeRfidReader(false);
            }
            else
            {
                // On disconnect, DisposeRfidReader also clears RfidReaderConnectionStatuChanged,
                // so later connect notifications no longer reach this view model.
                DisposeRfidReader();
            }
        }

        public virtual void RemoveInstanceState()
        {
            // State is kept during a login timeout so the screen can be restored after signing in
            // again.
            if (IsSupportInstanceState && !InstanceStateContext.Instance.LoginTimeout)
            {
                string instanceKey = GetInstanceKey(this.RequestedFromType, this.GetType());
                InstanceStateContext.Instance.Remove(instanceKey);
            }
        }

        public virtual void LoadInstanceState()
        {
            if (IsSupportInstanceState)
            {
                string instanceKey = GetInstanceKey(this.RequestedFromType, this.GetType());
                var stateData = InstanceStateContext.Instance.Get(instanceKey);
                if (stateData != null)
                {
                    // Stored values replace the current state. If nothing is stored, the existing
                    // or lazily created state is kept.
                    instanceState = new InstanceState(stateData.Values);
                }
            }
        }

        public virtual void ReleaseResources()
        {

        }

        public virtual void RestoreChildView()
        {
            IsRestoreChildInstanceView = false;
        }

        public virtual void RestoreInstanceState()
        {
        }

        public virtual void SaveInstanceState()
        {
            // InstanceState is never null, so the second condition always holds.
            if (IsSupportInstanceState && this.InstanceState != null)
            {
                string instanceKey = GetInstanceKey(this.RequestedFromType, this.GetType());
                InstanceStateContext.Instance.AddOrUpdate(new InstanceStateData()
                {
                    InstanceKey = instanceKey,
                    Values = this.InstanceState.GetItems()
                });
            }
        }

        /// <summary>
        /// The key joins the requesting type's name and this type's name, for example
        /// "AssetsViewModel.AssetEditViewModel". Two screens with the same pair share a key, and a
        /// null parent type throws.
        /// </summary>
        public string GetInstanceKey(Type parrentType, Type currentType)
        {
            return parrentType.Name + "." + currentType.Name;
        }

        /// <summary>
        /// Disposes Sled and Beacon readers.
        /// </summary>
        /// <param name="doNotDisposeBeaconWhenInUse">Allow beacon reader not to dispose if beacons reading's active.</param>
        /// <param name="stopReading">Calls stop tag reading if it's enabled.</param>
        public virtual void DisposeReaders(bool doNotDisposeBeaconWhenInUse = false, bool stopReading = true)
        {
            // doNotDisposeBeaconWhenInUse is not read. Only BeaconsReadingStarted decides whether
            // the beacon reader is disposed.
            if (!BeaconsReadingStarted /*if it's started we shouldn't dispose it - it will be done when all beacon view models will be released.*/)
            {
                DisposeBeaconReader();
            }

            DisposeRfidReader(stopReading);
        }

        /// <summary>
        /// Disposes beacon reader.
        /// </summary>
        public virtual void DisposeBeaconReader()
        {
            if (ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport)
            {
                try
                {
                    // A plain disposal never reaches StopBeaconsReading, because DisposeReaders
                    // calls this only when reading is not started. Logout does reach it. The task
                    // is not awaited, so the release below starts before the stop completes.
                    if (BeaconsReadingStarted)
                    {
                        StopBeaconsReading(false);
                    }

                    // Event consumers are released before the command ends and cleaned after it.
                    BleEventReceiver.Instance.ReleaseEventConsumers();
                    BeaconReaderFactory.Instance.EndCommand();
                    BeaconReaderFactory.Instance.CleanEventConsumers();

                    // Stops any progress still shown by the beacon started handler.
                    StopProgress();
                }
                catch (Exception ex)
                {
                    Log.Error("Failed to release Beacon reader.: " + ex.Message, ex);
                }
            }
        }

        public virtual async Task DisconnectBeaconReader()
        {
            var cfg = AssetContext.Instance.AssetConfiguration;
            if (BeaconReaderFactory.Instance.Supported && cfg != null && cfg.BeaconDevicesSupport)
            {
                await BeaconReaderFactory.Instance.Disconnect();
            }
        }

        /// <summary>
        /// Disposes Sled and unregisters events.
        /// </summary>
        /// <param name="stopReading">Calls stop tag reading if it's started.</param>
        public virtual void DisposeRfidReader(bool stopReading = true)
        {
            try
            {
                // Clearing the connection handler first means later connect or disconnect
                // notifications do not re-initialize this view model.
                RfidReaderConnectionStatuChanged = null;

                if (TagReadingStarted && stopReading)
                {
                    StopTagReading();
                }

                // Handlers are cleared even when reading was not stopped, so a still-running
                // reader delivers no more tags here.
                ReaderFactory.Instance.OnReaderTagsRead = null;
                ReaderFactory.Instance.OnReaderTagsReadStarted = null;
                ReaderFactory.Instance.OnReaderTagsReadCompleted = null;
            }
            catch (Exception ex)
            {
                Log.Error("Failed to release Sled.: " + ex.Message, ex);
            }
        }

        public virtual async Task StartBeaconsReading(bool readiBeacons = true)
        {
			this.GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.StartBeaconsReading);
			
            Log.Debug("StartBeaconsReading()");
            // The other scanning command is stopped before beacons start, outside the task and
            // awaited.
            await FixProviderForAnkhmawayTagsScanner.Instance.StopScanningCommand();
            await Task.Run(() =>
            {
                try
                {
                    if (CanStartBeaconsReading)
                    {
                        // Re-arms the error dialog so a new reading session can show one beacon
                        // error again.
                        errorDialogHasShowed = false;
                        BeaconsReadingStarted = true;
                        // Eruptor throws an exception while scanning iBeacons together with main beacons
                        BeaconReaderFactory.Instance.StartBeaconsReading(readiBeacons && !Android);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Cannot start beacons reading.", ex);
                }
            });
        }

        /// <summary>
        /// The flag is cleared before the stop call, so the state shows "stopped" even if the stop
        /// throws. timeoutElapsed is not used.
        /// </summary>
        public virtual async Task StopBeaconsReading(bool timeoutElapsed)
        {
            try
            {
                BeaconsReadingStarted = false;

                await BeaconReaderFactory.Instance.StopBeaconsReading(!Android);
            }
            catch (Exception ex)
            {
                Log.Error("Cannot stop beacons reading.", ex);
            }
        }

        public virtual void StartTagReading()
        {
			this.GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.StartScanningBarcode);
			
            try
            {
                if (CanStartTagReading)
                {
                    // The flag is set before starting, so ReaderTagsReadStarted sees it and shows
                    // the cancelable progress.
                    TagReadingStarted = true;

                    ReaderFactory.Instance.StartTagReading();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Cannot start tag reading.", ex);
            }
        }

        public void StopTagReading(bool shouldRethrowException = false)
        {
            try
            {
                // The flag is cleared even if the reader call then throws. The exception
                // propagates only when the caller asks for it.
                TagReadingStarted = false;
                ReaderFactory.Instance.StopTagReading(shouldRethrowException);
            }
            catch (Exception ex)
            {
                Log.Error("Cannot stop tag reading.", ex);
                if (shouldRethrowException)
                    throw;
            }
        }

        public int GetSledBatteryLevel()
        {
			// A disconnected sled reports 0 instead of querying the reader.
			if(!ReaderFactory.Instance.IsConnected)
				return 0;
			
            return ReaderFactory.Instance.GetBatteryLevel();
        }

        public void OnCyneniaConnectionStatusChanged()
        {
			var connected = ReaderFactory.Instance.IsConnected;
            RfidReaderConnectionStatuChanged?.Invoke(connected);
            // The messages are literal English, not resource keys.
            ReportInfo(connected ? "Tag reader was connected." : "Tag reader was disconnected.");
        }

        private void ReaderTagsRead(object sender, TagsReadEventArgs e)
        {
            OnTagsRead(e.Tags);
        }

        private void ReaderTagsReadStarted(object sender, EventArgs e)
        {
            if (TagReadingStarted)
            {
                // A cancelable progress is shown only for user-started reading. Cancelling or a
                // timeout stops reading and rethrows any reader error into the handler.
                StartCancelableProgress(timeoutElapsed =>
                    {
                        StopProgress();
                        StopTagReading(true);
                    }, "Stop tag reading", "Stopping ...");
            }

            OnTagsReadStarted();
        }

        private void ReaderTagsReadCompleted(object sender, EventArgs e)
        {
            OnTagsReadCompleted();
        }

        private void BeaconReaderTagsRead(object sender, BeaconReadEventArgs e)
        {
            // Beacon results are converted and handed on in a background task, so OnTagsRead
            // overrides may run off the reader's callback thread and must not assume the UI
            // thread.
            Task.Factory.StartNew(() =>
            {
                OnTagsRead(BeaconReaderFactory.ToTags(e.BeaconDevices, BeaconReaderFactory.Instance.LeftBeaconRangeFilter, BeaconReaderFactory.Instance.RightBeaconRangeFilter));
            });
        }

        private void BeaconReaderError(object sender, BeaconReadErrorEventArgs e)
        {
            OnBeaconReaderError(e.ErrorMessage);
        }

        protected virtual void BeaconReaderTagsReadStarted(object sender, EventArgs e)
        {
            if (BeaconsReadingStarted)
            {
                // The progress stops itself after the active reader's find-me timeout and then
                // stops beacon reading. Find screens hide the spinner.
                StartCancelableProgress(timeoutElapsed =>
                {
                    StopBeaconsReading(timeoutElapsed);
                }, Resources.StopReadingBeacons, Resources.StopReadingBeacons,
                 hideSpinner: this is ITagFindViewModel,
                 timeoutSeconds: BeaconReaderFactory.Instance.ActiveReader.FindMeTimeout); //Stop Beacon reading automatically after specified amount of seconds.
            }
            else
            {
                // Reading that was not started by the user shows plain blocking progress.
                // BeaconReaderTagsReadCompleted stops it.
                StartProgress();
            }


            if(StartReadingBeacons != null)
                StartReadingBeacons();

            OnTagsReadStarted();
        }

        private void BeaconReaderTagsReadCompleted(object sender, EventArgs e)
        {
            StopProgress();

            if(StopReadingBeacons != null)
                StopReadingBeacons();

            OnTagsReadCompleted();
        }

        public virtual void OnTagsReadShared(List<ITag> tags)
        {
            OnTagsRead(tags);
        }

        public void OnTagsReadCompletedShared()
        {
            OnTagsReadCompleted();
        }

        protected virtual void OnTagsRead(List<ITag> tags)
        {

        }

        protected virtual void OnTagsReadStarted()
        {
        }

        protected virtual void OnTagsReadCompleted()
        {
            
        }

        protected virtual void OnBeaconReaderError(string errorMessage)
        {
            // Only one beacon error dialog is shown per session. InitializeReaders or
            // StartBeaconsReading re-arms it.
            if(errorDialogHasShowed)
                return;

            errorDialogHasShowed = true;
            if (!String.IsNullOrEmpty(errorMessage))
            {
                // These two location framework errors mean Bluetooth or location services are off,
                // so a specific message replaces the generic one.
                if (errorMessage.Contains("kCLErrorDomain error 16.") || errorMessage.Contains("kCLErrorDomain error 1."))
                {
                    ReportError(@"Bluetooth or Location Services are disabled. Please enable Bluetooth or Location Services.",
                        () =>
                        {
                            StopProgress();
                            StopBeaconsReading(false);
                        });
                    return;
                }
            }
            // A null or empty message still gets the generic text, with the message in its place.
            ReportError(Resources.ErrorOccuredDuringReadingBeaconDevices.Replace("$MESSAGE", errorMessage),
                () =>
                {
                    StopProgress();
                    StopBeaconsReading(false);
                });
        }
        #endregion


        public static bool IgnoreTag(ITag tag)
        {
            return ReaderFactory.IgnoreTag(tag);
        }

        /// <summary>
        /// False for null, for any null or empty entry, and for an empty array.
        /// </summary>
        private bool IsTagListValidAndNotEmpty(string[] tagList)
        {
            if (tagList == null)
                return false;

            foreach (string tag in tagList)
            {
                if (string.IsNullOrEmpty(tag))
                    return false;
            }

            return tagList.Length > 0;
        }
    }
}
