/*
 * Runs a screen that finds an asset from a scanned barcode, an OCR result or a read tag, shows its
 * fields, and then hands it to the locations view for inventory. Every scan path ends in
 * ScanComplete, which asks the spot inventory provider for the asset and then for the dynamic
 * asset configuration. BindList then rebuilds AssetFields, and that setter raises change
 * notifications for the derived display properties. The ignoreTagReading flag is shared state: an
 * accepted tag sets it so later reads are dropped, and cancel, AssetInventoried, empty scans and
 * acknowledged lookup errors clear it. The last scanned barcode is saved into instance state and
 * replayed through ScanComplete on restore.
 */
namespace DrabeLix.Core.ViewModels
{
    #region Using Directives

    using System;
    using System.Linq;
    using System.Collections.Generic;

    using Cirrious.MvvmCross.Commands;
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.ViewModels;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    using CytaNo.Components.TagReader;
    using CytaNo.Components.Beacon;

    using DrabeLix.Common.Managers;
    using DrabeLix.Common.Converters;
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Entities;
    using DrabeLix.Common.Entities.Assets;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Common.CustomEntities.Asset;

    using DrabeLix.Core.Providers;
    using DrabeLix.Core.Utils;
    using DrabeLix.Core.Devices;
    using DrabeLix.Core.GoogleAnalytics;

    using DrabeLix.Client;

    using DrabeLix.Plugins.Beacon;
    using DrabeLix.Plugins.Camera;
    using DrabeLix.Plugins.Settings;
    using DrabeLix.Plugins.TagReader;
    using DrabeLix.Plugins.AsTagReader;
    using DrabeLix.Plugins.BarcodeScanner;
    #endregion

    /// <summary>
    /// The ViewModelBag passed at navigation controls whether state is restored. Implementing
    /// IMvxServiceConsumer&lt;ICameraController&gt; lets OpenCamera resolve the camera controller
    /// through GetService.
    /// </summary>
    public class InventoryViewModel : BaseBagViewModel<InventoryViewModel.ViewModelBag>, IMvxServiceConsumer<ICameraController>
    {
        #region Constants

        public const string AssetInfoPropertyName = "AssetInfo";

        /// <summary>
        /// Each access asks AssetProviderFactory for the provider, and this class never stores the
        /// result.
        /// </summary>
        public IInventoryProvider InventoryProvider
        {
            get { return AssetProviderFactory.GetSpotInventoryProvider(); }
        }

        #endregion Constants

        #region Constructors

        public InventoryViewModel()
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = true;
            // The restore flag comes from the navigation bag. When this is a fresh visit, the
            // shared InstanceStateContext is cleared so leftover entries, such as the locations
            // key checked in RestoreChildView, cannot trigger a restore.
            IsRestoreInstanceState = Bag.RestoreState;

            /* Clear tracked intstances if necessary */
            if (!IsRestoreInstanceState)
            {
                InstanceStateContext.Instance.Clear();
            }

            /* Allow tag reading */
            AllowTagReading();

            // The barcode entry and the inventory entry share the same action,
            // DoInventoryCommand(true), which itself branches on IsAssetPresent. Their predicates,
            // IsAssetHidden and IsAssetPresent, are opposites, so exactly one of them is true at
            // any moment.
            LeftDrawerItems.Add(new LeftDrawerViewModel(
                Resources.ScanAssetBarcode,
                () => DoInventoryCommand(true),
                () => IsAssetHidden,
                "BarcodeScanner.png"
            ));

            // OcrSupport is checked once, at construction, so the OCR entry is either always in
            // the drawer for this instance or never.
            if (OcrSupport)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(
                    Resources.ScanOcrCode,
                    () => DoInventoryOcrCommand(false),
                    () => true,
                    "BarcodeScanner.png"
                ));
            }
           
            LeftDrawerItems.Add(new LeftDrawerViewModel(
                Resources.Inventory,
                () => DoInventoryCommand(true),
                () => IsAssetPresent,
                "SpotInventory.png"
            ));

            // The null-conditional chain yields false while the client has no cached dynamic asset
            // info. A picture can therefore be attached only when that flag is set and an asset is
            // loaded.
            LeftDrawerItems.Add(new LeftDrawerViewModel(
                Resources.TakePicture,
                OpenCamera,
                () => (AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.AllowedAttachImagesToAsset ?? false) && IsAssetPresent,
                "UploadLight.png"
            ));


            // The slider takes its range and initial value from the reader factory at
            // construction, and reads the live value back through the getter lambda. Changes are
            // saved through the factory with this view model passed along. The control depends on
            // the reader being connected and is hidden when it is not.
            LeftDrawerItems.Add(new LeftDrawerSliderViewModel(Resources.TransmitPower,
                ReaderFactory.Instance.MinTransmitPower,
                ReaderFactory.Instance.MaxTransmitPower,
                ReaderFactory.Instance.CurrentTransmitPower,
                Resources.TransmitPowerDisplayFormat,
                () => { return ReaderFactory.Instance.CurrentTransmitPower; },
                value => ReaderFactory.Instance.SaveTransmitPower(value, this), () => ReaderFactory.Instance.IsConnected, hideIfNotAllowed: true));
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// An action that will be run if any, when asset is changed
        /// Passes in just the state of Asset not null
        /// </summary>
        public Action<bool> AssetChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Parameter to be passed to LocationsViewModel
        /// </summary>
        public int LastSelectedLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Parameter to be passed to LocationsViewModel
        /// </summary>
        public int ParentLocationID
        {
            get;
            set;
        }

        /// <summary>
        /// Parameter to be passed to LocationsViewModel
        /// </summary>
        public string Filter
        {
            get;
            set;
        }

        /// <summary>
        /// Barcode Scanner Utility
        /// </summary>
        public BarcodeScannerUtil BarcodeScanner
        {
            get { return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View)); }
        }

        private BarcodeScannerUtil barcodeScanner;

        /// <summary>
        /// Asset Data
        /// </summary>
        public CompactAsset Asset
        {
            get { return this.asset; }
            // Setting Asset raises no PropertyChanged, so callers follow it with BindList; the
            // AssetFields setter then refreshes AssetInfo, InventoryDate and the presence flags.
            set
            {
                this.asset = value;

                if (AssetChanged != null)
                {
                    AssetChanged(value != null);
                }
            }
        }

        public DynamicAssetConfiguration DynamicAssetInfo { get; set; }

        /// <summary>
        /// Asset Fields
        /// </summary>
        public List<AssetFieldViewModel> AssetFields
        {
            get { return assetFields; }
            // AssetInfo, InventoryDate, IsAssetPresent and IsAssetHidden are computed from Asset,
            // so they are re-announced here, because BindList always runs after Asset changes.
            set
            {
                assetFields = value;
                RaisePropertyChanged("AssetFields");
                RaisePropertyChanged(AssetInfoPropertyName);
                RaisePropertyChanged("InventoryDate");
                RaisePropertyChanged("IsAssetPresent");
                RaisePropertyChanged("IsAssetHidden");
            }
        }

        /// <summary>
        /// Returns an empty string until both the asset and its configuration have loaded.
        /// </summary>
        public string AssetInfo
        {
            get
            {
                if (DynamicAssetInfo == null || Asset == null)
                {
                    return string.Empty;
                }

                return DisplayTextProvider.GetDisplayText(Asset, DynamicAssetInfo);
            }
        }

        public string InventoryDate
        {
            get
            {
                if (DynamicAssetInfo == null || Asset == null)
                {
                    return string.Empty;
                }
                // InspectionDate is converted to local time and printed with the current culture's
                // short date ("d") and short time ("t") patterns.
                var date = Asset.InspectionDate.ToLocalTime();
                return $"Asset record inventoried {date.ToString("d")} at {date.ToString("t")}";
            }
        }

        public bool IsAssetPresent
        {
            get { return Asset != null; }
        }

        public bool IsAssetHidden
        {
            get { return Asset == null; }
        }

        public IMvxCommand InventoryCommand
        {
            get
            {
                // A new relay command is built on every get. It passes isMenu as false, so
                // analytics records a button press.
                return new MvxRelayCommand(() => DoInventoryCommand());
            }
        }

        public IMvxCommand CnacelInventoryCommand
        {
            get { return new MvxRelayCommand(() => DoCnacelInventory(true)); }
        }

        /// <summary>
        /// Can Capture GPS For Inventory
        /// </summary>
        public bool CanCaptureGpsForInventory
        {
            get { return DynamicAssetInfo != null && DynamicAssetInfo.GpsConfigurationEnabled; }
        }

        /// <summary>
        /// Called when a tag has been read.
        /// </summary>
        /// <param name="tag"></param>
        public void DoScanComplete(string tag)
        {
            // Wraps the tag ID as a barcode so tag reads go through the same lookup path as camera
            // scans.
            var args = new ScanResultEventArgs
            {
                Barcode = tag
            };

            ScanComplete(args);
        }

        public Action<string, bool, bool> OpenCameraResultHandler
        {
            get;
            set;
        }

        public void OpenCamera()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.TakePicture);
            // A handler assigned from outside replaces the default OpenCameraResult navigation.
            OpenCamera(OpenCameraResultHandler ?? OpenCameraResult);
        }

        public void OpenCamera(Action<string, bool, bool> handler)
        {
            var cameraController = this.GetService<ICameraController>();
            cameraController.CameraResultHandler = handler;

            // The lambdas read CameraOpening and CameraClosed when they fire, not when they are
            // assigned, so handlers attached later still run.
            cameraController.CameraOpening = () => CameraOpening?.Invoke();
            cameraController.CameraClosed = () => CameraClosed?.Invoke();

            ShowDialog(
                "Please select image source",
                () => cameraController.OpenCamera(View), "From Camera",
                () => cameraController.OpenGalery(View), "From Gallery",
                () => { }, "Cancel");
        }

        public virtual void OpenCameraResult(string data, bool success, bool fromGalery)
        {
            /* Navigate if success */
            if (success && IsAssetPresent)
            {
                // Navigates to the attachments screen only when the capture succeeded and an asset
                // is still loaded. Any other outcome reports an error.
                RequestNavigate<AttachmentsViewModel>(new AttachmentsViewModel.ViewModelBag
                {
                    AssetId = Asset.ID,
                    AssetGuidId = Asset.GuidID,
                    Path = data,
                    AssetName = AssetInfo,
                    AttachmentName = string.Empty,
                    IsNew = false,
                    ImageFromGalery = fromGalery
                });

                return;
            }

            ReportError("Unable to take picture.");
        }

        public void AssetInventoried()
        {
            // Lifts the block that OnTagsRead set when it accepted the previous tag.
            AllowTagReading();
        }

        public void DoInventoryCommand(bool isMenu = false)
        {
            // With no asset, the command starts a barcode scan; with an asset, it goes on to
            // inventory. Each choice is tracked under its own analytics label.
            if (!IsAssetPresent)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", isMenu ? "Swipe Panel menu item click" : "Button press", GaResources.StartScanningBarcode);
                DoScanBarcode();
                return;
            }

            GoogleAnalyticsTracker.TrackEvent("UI Action", isMenu ? "Swipe Panel menu item click" : "Button press", GaResources.StartInventory);
            DoInventory();
        }

        public void DoInventoryOcrCommand(bool isMenu = false)
        {
            // Same branching as DoInventoryCommand, except that the scan step uses OCR.
            if (!IsAssetPresent)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", isMenu ? "Swipe Panel menu item click" : "Button press", GaResources.StartOcr);
                DoScanOcr();
                return;
            }

            GoogleAnalyticsTracker.TrackEvent("UI Action", isMenu ? "Swipe Panel menu item click" : "Button press", GaResources.StartInventory);
            DoInventory();
        }

        public void DoCnacelInventory(bool animated)
        {
            /* Allow Tag Reading */
            AllowTagReading();

            /* If asset is present */
            if (IsAssetPresent)
            {
                /* Rebind the "Hide" the Asset */
                Asset = null;
                // Clearing the asset and rebinding empties the field list, which returns the
                // screen to scan mode instead of closing it.
                BindList();
            }
            else
            {
                /* If different viewmodel on stack show it else pop it */
                DoClose(animated);
            }
        }

        #endregion Properties

        #region Instance State Methods

        /// <summary>
        /// Save Instance State
        /// </summary>
        public override void SaveInstanceState()
        {
            /* Save values */
            InstanceState.Add(InstantKeys.ScanedBarcode, scanedBarcode);

            /* Let base do the rest */
            base.SaveInstanceState();
        }

        /// <summary>
        /// Restore Instance State
        /// </summary>
        public override void RestoreInstanceState()
        {
            /* Restore values */
            if (InstanceState.ContainsKey(InstantKeys.ScanedBarcode))
            {
                // Rather than storing the asset, the saved barcode is looked up again. An empty
                // saved value takes ScanComplete's branch that clears the asset.
                ScanComplete(new ScanResultEventArgs
                {
                    Barcode = InstanceState.GetString(InstantKeys.ScanedBarcode)
                });
            }

            /* Let base do the reset */
            base.RestoreInstanceState();
        }

        /// <summary>
        /// Restore Child View
        /// </summary>
        public override void RestoreChildView()
        {
            // The key is built from this view model's type and LocationsViewModel. If the context
            // still holds it, the locations screen is reopened with restoreState set.
            string locationsKey = GetInstanceKey(GetType(), typeof(LocationsViewModel));

            if (InstanceStateContext.Instance.Contains(locationsKey))
            {
                DoInventory(restoreState: true);
            }

            /* Let base do the reset */
            base.RestoreChildView();
        }

        #endregion Instance State Methods

        #region Helper Methods

        /// <summary>
        /// Handle read tags.
        /// </summary>
        /// <param name="tags">read tags.</param>
        protected override void OnTagsRead(List<ITag> tags)
        {
            // Reads are dropped entirely while a previous tag is being handled. Tags with empty
            // IDs are skipped. Ignored tags stop the progress indicator and the loop moves on. The
            // first tag that is accepted blocks further reads and ends the loop.
            if (ignoreTagReading)
            {
                return;
            }

            if (tags != null)
            {
                foreach (var tag in tags)
                {
                    if (!String.IsNullOrEmpty(tag.ID))
                    {
                        if (IgnoreTag(tag))
                        {
                            StopProgress();
                        }
                        else
                        {
                            /* Deny tag reading */
                            DenyTagReading();

                            /* Process first tag and break out of loop */
                            DoScanComplete(tag.ID);
                            break;
                        }
                    }
                }
            }
        }

        private void DenyTagReading()
        {
            ignoreTagReading = true;
        }

        private void AllowTagReading()
        {
            ignoreTagReading = false;
        }

        /// <summary>
        /// Scan Barcode
        /// </summary>
        private void DoScanBarcode()
        {
            // HidePanel runs before the scanner opens. Only exceptions thrown while starting the
            // scan land here, and they reset the asset and the fields. Failures delivered later
            // through the callback are not caught.
            try
            {
                HidePanel();
                BarcodeScanner.StartScanning((args) => ScanComplete(args));
            }
            catch (Exception)
            {
                ReportError("Unable to scan barcode.");
                Asset = null;
                BindList();
            }
        }

        private void DoScanOcr()
        {
            try
            {
                // Same recovery as DoScanBarcode, but no panel is hidden first.
                StartScanningOcr(args => ScanComplete(args));
            }
            catch (Exception)
            {
                ReportError("Unable to scan code with OCR.");
                Asset = null;
                BindList();
            }
        }

        private void DoInventory(bool restoreState = false)
        {

            // The tag ID is the UPC, then the beacon ID, then the EPC; whitespace-only values
            // count as missing for the first two. For example, a UPC of "  " and a beacon ID of
            // "B1" give "B1". If the chosen value is null or empty, the raw scanned barcode is
            // sent instead.
            string tagId = !string.IsNullOrWhiteSpace(Asset.Upc) ? Asset.Upc
                : (!string.IsNullOrWhiteSpace(Asset.BeaconID) ? Asset.BeaconID : Asset.Epc);

            // Route values are passed as strings, so the integer and bool settings are converted
            // with ToString.
            RequestNavigate<LocationsViewModel>(
                new LocationsViewModel.ViewModelBag { InventoryViewModel = this, RestoreState = restoreState },
                // We use barcode, with Asset ID as fallback since user can input Asset ID manually
                new
                {
                    tagId = string.IsNullOrEmpty(tagId) ? scanedBarcode : tagId,
                    captureGps = CanCaptureGpsForInventory.ToString(),
                    lastSelectedLocation = LastSelectedLocation.ToString(),
                    parentLocationID = ParentLocationID.ToString(),
                    filter = Filter
                });

            // The asset is cleared right after navigation is requested, so the screen is empty in
            // scan mode when the user comes back.
            Asset = null;
            BindList();
        }

        /// <summary>
        /// Scan Complete
        /// </summary>
        /// <param name="e"></param>
        private void ScanComplete(ScanResultEventArgs e)
        {
            // The value is stored before the lookup, including empty values, so save state, the
            // not-found message and the tagId fallback in DoInventory all see it.
            scanedBarcode = e.Barcode;

            if (!string.IsNullOrEmpty(e.Barcode))
            {
                StartProgress(hideSpinner: false);
                // Progress stays visible until GetAssetResult or GetAssetInfoResult stops it.
                InventoryProvider.GetAsset(e.Barcode, (result) => GetAssetResult(result));
            }
            else
            {
                Asset = null;
                BindList();
                AllowTagReading();
            }
        }

        private void GetAssetResult(AssetResult result)
        {
            // Asset is assigned before the success check, so a failed result that still carries an
            // asset leaves it set.
            Asset = result == null ? null : result.Asset;
            // The error text is chosen in order. A null result gets a generic server message. A
            // failure with a server message shows that message. Anything else is reported as not
            // found for the scanned barcode. Tag reading is re-enabled through the callback passed
            // to ReportError.
            if (result == null || result.Asset == null || !result.Success)
            {
                BindList();
                StopProgress();

                string message;
                if (result == null)
                {
                    message = "The server returned an unexpected error. Please try again. If the problem persists please contact support.";
                }
                else
                {
                    message = !result.Success && !string.IsNullOrEmpty(result.Message)
                     ? result.Message
                     : string.Format("No results found for tag '{0}'.", scanedBarcode ?? string.Empty);
                }
                ReportError(message, AllowTagReading);
                return;
            }

            if (result.Success)
            {
                // After a successful lookup the configuration is fetched next, and tag reading
                // stays blocked until cancel or AssetInventoried.
                InventoryProvider.GetDynamicAssetConfiguration(GetAssetInfoResult);
            }
            else
            {
                AllowTagReading();
            }
        }

        private void GetAssetInfoResult(DynamicAssetConfiguration result)
        {
            // A null configuration keeps the previously loaded one, while binding and stopping
            // progress still happen either way.
            if (result != null)
            {
                DynamicAssetInfo = result;
            }

            BindList();
            StopProgress();
        }

        private void BindList()
        {
            // Fields are built only when both the asset and the configuration are present. The
            // current and previous locations are looked up by ID, and the compact asset is
            // converted to a full asset for the helper. In every case the result is assigned
            // through the AssetFields setter, so notifications always fire.
            if (DynamicAssetInfo != null && Asset != null)
            {
                LocationsManager locationManager = new LocationsManager();

                Location currentLocation = locationManager.Get(Asset.LocationID);
                Location previousLocation = locationManager.Get(Asset.PrevLocationID);

                AssetFields =
                    DynamicAssetHelper.AddPropertiesToValuesList(AssetConverter.ToAsset(Asset), currentLocation,
                        previousLocation);
        }
            else
            {
                AssetFields = new List<AssetFieldViewModel>();
            }
        }

        #endregion Helper Methods


        #region Class Declarations

        #region ViewModelBag
        /// <summary>
        /// The constructor reads RestoreState through Bag to decide whether to keep or clear the
        /// tracked instance state.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            /// <summary>
            /// Restore State Flag
            /// </summary>
            public bool RestoreState { get; set; }
        }

        #endregion ViewModelBag

        /// <summary>
        /// Holds the instance-state key under which the last scanned barcode is saved and restored.
        /// </summary>
        public class InstantKeys
        {
            public const string ScanedBarcode = "ScanedBarcode";
        }

        #endregion Class Declarations


        #region Fields

        private List<AssetFieldViewModel> assetFields;
        /// <summary>
        /// Holds the last scanned value, even when empty. It is used for save state, the not-found
        /// message and the tagId fallback in DoInventory.
        /// </summary>
        private string scanedBarcode;
        private CompactAsset asset;
        /// <summary>
        /// While true, OnTagsRead drops every read; this keeps a burst of tags from starting
        /// several lookups.
        /// </summary>
        private bool ignoreTagReading;
        #endregion Fields
    }
}
