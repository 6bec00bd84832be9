/*
 * Shows one offline asset's details and lets the user locate the asset by RFID, barcode or beacon
 * reads. The constructor collects every EPC, UPC and beacon ID for the asset. These are its own
 * values, plus the values of its extra asset tags when multiple tags are enabled in configuration.
 * It then builds the left drawer menu from permissions and device support, creates the find-me and
 * Geiger counter providers, and queues a background DataBind that fills the field list. The reader
 * overrides pass the collected identifiers to the base class in find mode. OnTagsRead matches
 * incoming tags against them and feeds signal strength either to the Geiger counter or to the
 * distance, RSSI, accuracy and proximity properties.
 */
using CytaNo.Components.TagReader;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Core.Providers.Ble;
using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels.Enums;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Plugins.Camera;
using BeaconTag = DrabeLix.Core.Devices.BeaconReaderFactory.BeaconTag;
using AttachmentProvider = DrabeLix.Core.Providers.Attachment.AttachmentProvider;


namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// Implements the tag-find view model interface so the Geiger counter provider, which is built
    /// with this instance, can work against it. The bag carries the asset, the inventory view
    /// models this screen was opened from and the action to run once the view loads.
    /// </summary>
    public class OfflineAssetDetailsViewModel : BaseBagViewModel<OfflineAssetDetailsViewModel.ViewModelBag>, GeigerCounterProvider.ITagFindViewModel
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(OfflineAssetDetailsViewModel));
        /// <summary>
        /// Static, so every instance of this view model serializes its DataBind work on the same
        /// lock, not just repeated binds of one instance.
        /// </summary>
        public static readonly object locker = new object();

        /// <summary>
        /// Read by InvokeOnViewLoadedAction with the bag's OnViewLoadedActionType. Only FindBeacon
        /// has an entry, so any other type runs nothing.
        /// </summary>
        private readonly Dictionary<ViewLoadedActionType, Func<OfflineAssetDetailsViewModel, Task>> actions = new Dictionary<ViewLoadedActionType, Func<OfflineAssetDetailsViewModel, Task>>
        {
            {ViewLoadedActionType.FindBeacon, FindByBeacon}
        };
        private readonly IFindMeProvider findMeProvider;
        private readonly GeigerCounterProvider geigerCounter;

        /// <summary>
        /// Passed to RaisePropertyChanged by name from the Distance setter, so the string has to
        /// stay equal to the property's name.
        /// </summary>
        public const string DistancePropertyName = "Distance";
        public const string ReadingStartedPropertyName = "ReadingStarted";

        /// <summary>
        /// Read only by AllowFindAsset, which also requires a bag asset and at least one identifier
        /// before find features are enabled.
        /// </summary>
        private readonly bool allowFindAsset;
        private bool canEditAsset;
        private readonly bool onlineMode;
        private bool canAssignUpcEpc;
        private bool readingStarted;
        private bool inventoryAsset;
        private float distance;
        private double rssi;
        private List<AssetFieldViewModel> assetFields;
        /// <summary>
        /// A value of -1 means no distance estimate. RssiText shows the long beacon form only when
        /// accuracy is above -1.
        /// </summary>
        private double accuracy;
        private String proximity;

        /// <summary>
        /// Navigation passes the flags as strings, and each is parsed with bool.TryParse. A null or
        /// unparsable string gives false, and the comparison ignores case, so "true" and "True"
        /// both give true.
        /// </summary>
        public OfflineAssetDetailsViewModel(string allowEditAsset, string allowFindAsset, string onlineModeStr, string inventoryAssetStr)
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = true;

            readingStarted = false;


            // True only when both the application configuration and its asset section exist. This
            // guards the member access on the next statement.
            bool assetConfigurationRfidEnabled = ConfigurationManager.Instance.ApplicationConfiguration != null &&
                                                 ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null;

            MultipleAssetTagsSupport = assetConfigurationRfidEnabled &&
                                       ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.MultipleAssetTagsSupport;

            bool allowEdit;
            bool.TryParse(allowEditAsset, out allowEdit);
            bool.TryParse(onlineModeStr, out onlineMode);
            this.allowFindAsset = true;
            bool inventory;
            bool.TryParse(inventoryAssetStr, out inventory);
            // InventoryAsset becomes true only when the flag parsed true and the bag links back to
            // both an inventory view model and an inventory item. InventoryCommand's can-execute
            // predicate depends on it.
            if (inventory)
            {
                InventoryAsset = Bag != null && Bag.OfflineInventoryViewModel != null && Bag.OfflineInventoryItemViewModel != null;
            }
            else
            {
                InventoryAsset = false;
            }
            // Starts from the user's admin flag. It is cleared further down when allowEdit parsed
            // false, so a false allowEdit wins over admin rights.
            CanEditAsset = AppServiceInfo.Instance.User.IsAdmin;

            // Each list is seeded with the asset's own non-empty value and then extended with the
            // asset tags' values. Nothing removes duplicates: an asset with Epc "A" and a tag with
            // Epc "A" yields AllAssetEpcs = ["A", "A"].
            AllAssetEpcs = new List<string>();
            AllAssetUpcs = new List<string>();
            AllAssetBeaconIds = new List<string>();

            // The null-conditional keeps the constructor working when the bag or its asset is
            // missing. In that case all three lists stay empty.
            if (!string.IsNullOrEmpty(Asset?.Epc))
            {
                AllAssetEpcs.Add(Asset.Epc);
            }

            if (!string.IsNullOrEmpty(Asset?.Upc))
            {
                AllAssetUpcs.Add(Asset.Upc);
            }

            if (!string.IsNullOrEmpty(Asset?.BeaconID))
            {
                AllAssetBeaconIds.Add(Asset.BeaconID);
            }

            

            if (MultipleAssetTagsSupport && Asset != null)
            {
                var assetTagsManager = new AssetTagsManager();
                // Tags are looked up by both the numeric ID and the GuidID of the asset.
                var assetTags = assetTagsManager.GetItemsByAssetId(Asset.ID, Asset.GuidID);
                foreach (AssetTag item in assetTags)
                {
                    if (!String.IsNullOrEmpty(item.Epc))
                    {
                        AllAssetEpcs.Add(item.Epc);
                    }
                    if (!String.IsNullOrEmpty(item.Upc))
                    {
                        AllAssetUpcs.Add(item.Upc);
                    }
                    if (!String.IsNullOrEmpty(item.BeaconID))
                    {
                        AllAssetBeaconIds.Add(item.BeaconID);
                    }
                }
            }

            if (!allowEdit)
            {
                CanEditAsset = false;
                CanAssignUpcEpc = false;
            }

            // The enable predicate goes through CanStartTagReading, which adds the AllowFindAsset
            // requirement to the base class's own check.
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.StartTagReading, () => { HidePanel(); StartTagReading(); }, () => CanStartTagReading, "TagReadIcon.png", true));

            //Beacon panel is shown only when beacon devices are supported by the reader and by the configuration
            bool beaconDevicesSupport = BeaconReaderFactory.Instance.Supported && ConfigurationManager.Instance.ApplicationConfiguration != null
                                        && ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null
                                        && ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport;

            // Created whether or not beacons are supported, so ReleaseResources can dispose it
            // unconditionally. ToArray copies the IDs, so later changes to AllAssetBeaconIds do
            // not reach the provider.
            findMeProvider = FindMeProviderFactory.GetProvider(this, AllAssetBeaconIds.ToArray());
            if (beaconDevicesSupport)
            {
                // Enabled only while beacon reading can start and the asset has at least one
                // beacon ID.
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.FindAssetByBeaconTag, 
                                                                async () => { HidePanel(); await FindByBeacon(this); }, 
                                                                () => (CanStartBeaconsReading && AllAssetBeaconIds.Any()),
                                                                "BeaconIcon.png",
                                                                false));
            }

            // The predicate always returns true. DoEditAssetCommand does its own location and
            // permission checks instead.
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.EditAsset, DoEditAssetCommand, () => true, "EditAsset.png", false));

            // Attachment and picture items are added only if allowed at construction time. Their
            // predicates are still re-evaluated afterwards.
            if (CanViewAttachments)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ManageAttachments, OpenAttachmentsList, () => CanViewAttachments, "AttachmentsLight.png", false));
            }
            if (CanTakePicture)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.TakePicture, OpenCamera, () => CanTakePicture, "UploadLight.png", false));
            }
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ViewAssetOnMap, OpenMap, () => CanOpenMap, "Point.png", false));
            if (CanOpenDiagramView)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ViewAssetOnDiagram, OpenDiagramView, () => CanOpenDiagramView, "Point.png", false));
            }

            // The slider reads and writes the shared reader factory's transmit power. It is usable
            // only while the reader is connected.
            LeftDrawerItems.Add(new LeftDrawerSliderViewModel(Resources.TransmitPower,
                ReaderFactory.Instance.MinTransmitPower,
                ReaderFactory.Instance.MaxTransmitPower,
                ReaderFactory.Instance.CurrentTransmitPower,
                Resources.TransmitPowerDisplayFormat,
                () => ReaderFactory.Instance.CurrentTransmitPower,
                value => ReaderFactory.Instance.SaveTransmitPower(value, this),
                () => ReaderFactory.Instance.IsConnected,
                true));

            if (beaconDevicesSupport)
            {
                // The beacon range filter edits the factory's left and right bounds. Both ends are
                // displayed through FloatValueToDbFormated.
                LeftDrawerItems.Add(new LeftDrawerRangeViewModel(Resources.BeaconRangeFilter,
                                                                                    BeaconReaderFactory.Instance.LeftBeaconRangeFilter,
                                                                                    BeaconReaderFactory.Instance.RightBeaconRangeFilter,
                                                                                    (float left) => BeaconReaderFactory.Instance.FloatValueToDbFormated(left),
                                                                                    (float right) => BeaconReaderFactory.Instance.FloatValueToDbFormated(right),
                                                                                    () => BeaconReaderFactory.Instance.LeftBeaconRangeFilter,
                                                                                    () => BeaconReaderFactory.Instance.RightBeaconRangeFilter,
                                                                                    (left, right) => BeaconReaderFactory.Instance.UpdateFilterValue(left, right),
                                                                                    null,
                                                                                    false));
            }

            // Created after the identifier lists are filled, because AllowFindAsset on the next
            // lines reads them.
            geigerCounter = new GeigerCounterProvider(this);

            if (AllowFindAsset && geigerCounter.GeigerCounterSupport)
            {
                geigerCounter.InitGeigerCounter();
            }

            // DataBind queues its work on the thread pool, so the constructor returns before
            // AssetFields is populated.
            DataBind();
        }

        #region -  Attributes  -
        /// <summary>
        /// Guards against a call before the Geiger counter is created in the constructor.
        /// </summary>
        public bool GeigerCounterSupport { get { return geigerCounter != null ? geigerCounter.GeigerCounterSupport : false; } }
        public bool MultipleAssetTagsSupport { get; }
        public bool TagSupportFindMe { get { return findMeProvider?.TagSupportFindMe ?? false; } }
        public Asset Asset
        {
            get
            {
                if (Bag != null)
                {
                    return Bag.Asset;
                }
                return null;
            }
        }
        public string AssetName
        {
            get
            {
                // Returns an empty string until the client holds cached dynamic asset info and an
                // asset is present.
                if (AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo != null && Asset != null)
                {
                    return DisplayTextProvider.GetDisplayText(Asset, AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo);
                }
                return string.Empty;
            }
        }
        public bool CanTakePicture
        {
            get
            {
                return AttachmentProvider.CanTakePicture(Asset);
            }
        }
        public bool CanViewAttachments
        {
            get
            {
                // Viewing attachments needs picture support plus a server capability string
                // containing the given token. Without capabilities it returns false.
                if (CanTakePicture && AppServiceInfo.Instance.AssetCenterClient.Capabilities != null)
                {
                    return AppServiceInfo.Instance.AssetCenterClient.Capabilities.Any(c => c.Contains("DrabeLix.AttachmentsView.v1.0"));
                }
                return false;
            }
        }
        public List<string> AllAssetUpcs { get; set; }
        public List<string> AllAssetEpcs { get; set; }

        public List<string> AllAssetBeaconIds { get; set; }

        /// <summary>
        /// Forwards to the Geiger counter, which is assigned in the constructor before any caller
        /// can reach this property.
        /// </summary>
        public Action OnTagsReadStartedAction
        {
            get { return geigerCounter.OnTagsReadStartedAction; }
            set { geigerCounter.OnTagsReadStartedAction = value; }
        }

        public Action OnTagsReadStopedAction
        {
            get { return geigerCounter.OnTagsReadStopedAction; }
            set { geigerCounter.OnTagsReadStopedAction = value; }
        }

        public bool InventoryAsset
        {
            get
            {
                return inventoryAsset;
            }
            set
            {
                inventoryAsset = value;
                RaisePropertyChanged(() => InventoryAsset);
            }
        }

        public bool AllowFindAsset
        {
            get
            {
                // Requires the flag, a bag asset and at least one identifier in any of the three
                // lists. For example, an asset with only a UPC still allows finding.
                if (allowFindAsset)
                {
                    if (Bag?.Asset != null)
                    {
                        return AllAssetUpcs.Any() || AllAssetEpcs.Any() || AllAssetBeaconIds.Any();
                    }
                }
                return false;
            }
        }
        public float Distance
        {
            get { return distance; }
            set
            {
                distance = value;
                RaisePropertyChanged(DistancePropertyName);
            }
        }

        public double Rssi
        {
            get { return rssi; }
            set
            {
                rssi = value;
                RaisePropertyChanged<double>(() => Rssi);
                RaisePropertyChanged<string>(() => RssiText);
            }
        }

        public int FindMeUsingGatTimeoutSeconds
        {
            get
            {
                // Exposes the find-me gap timeout in seconds as given by
                // FindMe.FindMeGapTimeoutSec.
                return FindMe.FindMeGapTimeoutSec;
            }
        }

        public double Accuracy
        {
            get { return accuracy; }
            set
            {
                accuracy = value;
                RaisePropertyChanged(() => Accuracy);
                RaisePropertyChanged(() => RssiText);
            }
        }

        public String Proximity
        {
            get { return proximity; }
            set
            {
                proximity = value;
                RaisePropertyChanged(() => Proximity);
                RaisePropertyChanged(() => RssiText);
            }
        }

        public string RssiText
        {
            get
            {
                // Example: with Accuracy 1.234, Proximity "Near" and Rssi -60, the text is "Near
                // (~1.23m); RSSI: -60db; ". Otherwise it is "-60 dB". The number format follows
                // the current culture. The short form shows after OnTagsReadStarted resets
                // Accuracy to -1 and Proximity to empty.
                if (Accuracy > -1 && !String.IsNullOrEmpty(Proximity))
                {
                    return $"{Proximity} (~{Accuracy:N2}m); RSSI: {Rssi}db; ";
                }
                else
                {
                    return $"{Rssi} dB";
                }
            }
        }

        public bool ReadingStarted
        {
            get { return readingStarted; }
            set
            {
                // ReadingStopped is derived from this value, so both notifications are raised
                // here.
                readingStarted = value;
                RaisePropertyChanged(() => ReadingStarted);
                RaisePropertyChanged(() => ReadingStopped);
            }
        }

        public bool ReadingStopped
        {
            get { return !ReadingStarted; }
        }

        public List<AssetFieldViewModel> AssetFields
        {
            get
            {
                return assetFields;
            }
            set
            {
                assetFields = value;
                RaisePropertyChanged(() => AssetFields);
            }
        }
        public bool CanEditAsset
        {
            get
            {
                return canEditAsset;
            }
            set
            {
                canEditAsset = value;
                RaisePropertyChanged(() => CanEditAsset);
            }
        }
        public bool CanAssignUpcEpc
        {
            get
            {
                return canAssignUpcEpc;
            }
            set
            {
                canAssignUpcEpc = value;
                RaisePropertyChanged(() => CanAssignUpcEpc);
            }
        }

        public bool CanOpenMap
        {
            get
            {
                return Asset != null && AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo != null && AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo.GpsConfigurationEnabled;
            }
        }

        public bool CanOpenDiagramView
        {
            get
            {
                return Bag?.OfflineInventoryViewModel?.CanOpenDiagramView == true;
            }
        }

        public IMvxCommand InventoryCommand
        {
            get
            {
                // A new command is built on each read. It can execute only while InventoryAsset is
                // true.
                return new MvxRelayCommand(DoInventoryCommand, () => InventoryAsset);
            }
        }
        #endregion

        public override bool CanStartTagReading
        {
            get
            {
                // Tag reading is offered only when there is something to find, on top of the base
                // class's own conditions.
                return AllowFindAsset && base.CanStartTagReading;
            }
        }

        public void OpenMap()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.OpenMap);
            // Dereferences Asset, so callers must ensure an asset exists. CanOpenMap and
            // RestoreChildView both check for that first.
            NavigateToMapViewModel(onlineMode, null, Asset.ID, 0);
        }

        public void OpenDiagramView()
        {
            // Opens the diagram at the asset's current location with the asset's display text as
            // the point label and asset counts hidden.
            RequestNavigate<AssetsDiagramViewModel>(new AssetsDiagramViewModel.ViewModelBag
                                                                                {
                                                                                    LocationId = Asset.LocationID,
                                                                                    PointDescription = Asset.DisplayText,
                                                                                    ShowAssetCount = false
                                                                                });
        }

        public void OpenAttachmentsList()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.ManageAttachments);
            // Navigation happens only when attachments can be managed. Otherwise the user sees the
            // cannot-connect error.
            if (AttachmentProvider.CanManageAttachments)
            {
                RequestNavigate<AttachmentsListViewModel>(new AttachmentsListViewModel.ViewModelBag { OnlineMode = onlineMode, Asset = Asset });
            }
            else
            {
                ReportError(Resources.CannotConnectToServer);
            }
        }

        public void OpenCamera()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.TakePicture);
            if (AttachmentProvider.CanManageAttachments)
            {
                // An externally assigned OpenCameraResultHandler takes priority over the default
                // OpenCameraResult.
                OpenCamera(OpenCameraResultHandler ?? OpenCameraResult);
            }
            else
            {
                ReportError(Resources.CannotConnectToServer);
            }
        }

        /// <summary>
        /// Wires the camera service's result and open/close callbacks to this view model, then asks
        /// the user for a source. Cancel does nothing, so the handler is not called.
        /// </summary>
        public void OpenCamera(Action<string, bool, bool> handler)
        {
            var cameraController = this.GetService<ICameraController>();
            cameraController.CameraResultHandler = handler;
            cameraController.CameraOpening = () => CameraOpening?.Invoke();
            cameraController.CameraClosed = () => CameraClosed?.Invoke();
            ShowDialog(
                "Please select image source",
                () => cameraController.OpenCamera(View),
                "From Camera",
                () => cameraController.OpenGalery(View),
                "From Gallery",
                () => { },
                "Cancel");
        }

        public Action<string, bool, bool> OpenCameraResultHandler { get; set; }

        /// <summary>
        /// On success, opens the attachment editor for the captured or picked image path. The
        /// attachment name is derived from the asset and that path.
        /// </summary>
        public void OpenCameraResult(string data, bool success, bool fromGalery)
        {
            if (success)
            {
                RequestNavigate<AttachmentsViewModel>(new AttachmentsViewModel.ViewModelBag
                {
                    AssetId = Asset.ID,
                    AssetGuidId = Asset.GuidID,
                    Path = data,
                    AssetName = AssetName,
                    AttachmentName = DisplayTextProvider.GetAttachmentName(Asset, data),
                    IsNew = Asset.IsNew,
                    ImageFromGalery = fromGalery
                });
            }
            else
            {
                ReportError("Unable to take picture.");
            }
        }

        public override void ReleaseResources()
        {
            // Both providers are disposed before the base class releases its resources.
            findMeProvider.Dispose();
            geigerCounter.Dispose();
            base.ReleaseResources();
        }

        public void DoEditAssetCommand()
        {
            // Runs on the thread pool inside LongMethodUserFeedback, so the location lookup does
            // not block the UI thread.
            ThreadPool.QueueUserWorkItem(w =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.EditAsset);
                    if (Asset != null)
                    {
                        // The location is resolved from PrevLocationID in offline form, which is
                        // what the deny check and the edit view receive.
                        var location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(false, Asset.PrevLocationID);

                        if (Location.DenyNavigateToAssetEditViewModel(location, Asset))
                        {
                            ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, Asset));
                            return;
                        }

                        // Passed as strings, as the constructors of these view models expect:
                        // bool.FalseString is "False" and bool.TrueString is "True".
                        var navParams = new
                        {
                            notsave = bool.FalseString,

                            showLocationSelection = bool.FalseString,
                            isCountEditEnabled = bool.TrueString,

                            showPurchaseOrderSelection = bool.FalseString,

                            showInventorySection = bool.TrueString
                        };

                        RequestNavigate<AssetEditViewModel>(new AssetEditViewModel.ViewModelBag { Asset = Asset, Location = location }, navParams);
                    }
                }
            });
        }



        public void Rebind()
        {
            DataBind();
        }

        /// <summary>
        /// The base class stops reading first. The find-me scan is stopped only when the stop was
        /// not caused by the timeout. Failures are logged and not rethrown.
        /// </summary>
        public override async Task StopBeaconsReading(bool timeoutElapsed)
        {
            await base.StopBeaconsReading(timeoutElapsed);
            if (!timeoutElapsed)
            {
                try
                {
                    await findMeProvider.StopScanningCommand();
                }

                catch (Exception e)
                {
                    Log.Error("Cannot stop beacons reading.", e);
                }
            }
        }

        /// <summary>
        /// Find mode is forced on, and the caller's identifier arrays and listener flags are
        /// replaced. When AllowFindAsset is false, no reader is initialized at all.
        /// </summary>
        public override void InitializeReaders(bool skeepBeaconInitializationWhenInUse = false, bool upc = true,
            bool epc = true, bool findMode = false, string[] upcs = null, string[] epcs = null, string[] beaconIDs = null,
            bool doNotOvrrideEventListeners = false, bool initRfidReaderSettings = true)
        {
            if (AllowFindAsset)
            {
                // These single-value arrays are used only when the matching list is empty. In that
                // case the asset's own value is null or empty, because non-empty values were
                // already added to the list.
                string[] asUpcs = new string[] { Asset.Upc };
                string[] asEpcs = new string[] { Asset.Epc };
                string[] asIBeaconIDs = new string[] { Asset.BeaconID };
                if (AllAssetUpcs.Any())
                {
                    asUpcs = AllAssetUpcs.ToArray();
                }
                if (AllAssetEpcs.Any())
                {
                    asEpcs = AllAssetEpcs.ToArray();
                }
                if (AllAssetBeaconIds.Any())
                {
                    asIBeaconIDs = AllAssetBeaconIds.ToArray();
                }
                base.InitializeReaders(skeepBeaconInitializationWhenInUse, upc, epc, true, asUpcs, asEpcs, asIBeaconIDs,
                    false, true);
            }
        }

        public override void InitializeRfidReader(bool findMode, bool upc = true, bool epc = true, string[] upcs = null,
            string[] epcs = null, bool doNotOvrrideEventListeners = false, bool initReaderSettings = true)
        {

            // Same substitution as InitializeReaders, limited to UPCs and EPCs, with find mode
            // forced on.
            if (AllowFindAsset)
            {
                string[] asUpcs = new string[] { Asset.Upc };
                string[] asEpcs = new string[] { Asset.Epc };
                if (AllAssetUpcs.Any())
                {
                    asUpcs = AllAssetUpcs.ToArray();
                }
                if (AllAssetEpcs.Any())
                {
                    asEpcs = AllAssetEpcs.ToArray();
                }
                base.InitializeRfidReader(true, upc, epc, asUpcs, asEpcs, false, true);
            }
        }

        public override void DisposeReaders(bool doNotDisposeBeaconWhenInUse = false, bool stopReading = true)
        {
            // Mirrors the initialize overrides: readers are torn down only when AllowFindAsset
            // allowed them to be created.
            if (AllowFindAsset)
            {
                base.DisposeReaders(doNotDisposeBeaconWhenInUse, stopReading);
            }
        }

        public override void RestoreChildView()
        {
            // Child views are restored only for an existing asset. Both the map and the edit view
            // can be reopened if both instance keys are stored.
            if (Asset != null)
            {
                if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssetsMapViewModel))))
                {
                    OpenMap();
                }
                if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssetEditViewModel))))
                {
                    DoEditAssetCommand();
                }
                base.RestoreChildView();
            }
        }


        public async Task InvokeOnViewLoadedAction()
        {
            // Because StartNew receives an async lambda, the awaited task completes once the
            // lambda hands back its inner task. The caller can therefore resume while the action
            // is still running.
            await Task.Factory.StartNew(async () =>
            {
                ViewLoadedActionType actionType = Bag.OnViewLoadedActionType;
                Func<OfflineAssetDetailsViewModel, Task> action;
                // TryGetValue leaves action null for an unmapped type, which makes the call a
                // no-op.
                actions.TryGetValue(actionType, out action);
                if (action != null)
                {
                    await action(this);
                }
            });
        }

        /// <summary>
        /// Static so it fits the actions dictionary's signature. It does nothing unless beacon
        /// reading can start.
        /// </summary>
        public static async Task FindByBeacon(OfflineAssetDetailsViewModel viewModel)
        {
            if (viewModel.CanStartBeaconsReading)
            {
                viewModel.StartProgress(null, false);
                // Progress is shown for a fixed two seconds before the scan starts. The progress
                // is stopped in the callback when a beacon is reported.
                await Task.Delay(TimeSpan.FromSeconds(2));
                // The gap configuration depends on the platform flag. Each beacon the provider
                // reports is handed to the base class's StartBeaconsReading.
                await viewModel.findMeProvider.StartScanningCommand(FindMe.FindMeWithGapConfiguration(viewModel.iOS),
                    async readiBeacon => { viewModel.StopProgress(); viewModel.StartBeaconsReading(readiBeacon); });
            }

        }


        protected override void OnTagsRead(List<ITag> tags)
        {
            // Matching runs on the thread pool. Tags with an empty ID are skipped, and ignored
            // tags stop progress and are skipped.
            ThreadPool.QueueUserWorkItem(w =>
            {
                if (tags != null)
                {
                    foreach (ITag tag in tags)
                    {
                        bool isLocationOrAssetTag = false;

                        if (!string.IsNullOrEmpty(tag.ID))
                        {

                            if (IgnoreTag(tag))
                            {
                                StopProgress();
                                continue;
                            }
                            // Beacon tags are tested before the RfidTag branch so they always take
                            // the beacon handling.
                            if (tag is BeaconTag)
                            {
                                double? rssi = (tag as RfidTag).Rssi;
                                if (!GeigerCounterSupport)
                                {
                                    // Without a Geiger counter, every beacon read updates the
                                    // distance, accuracy, proximity and RSSI display, matched or
                                    // not. Only the beep depends on a match.
                                    var beaconTag = (tag as BeaconTag);
                                    Accuracy = BeaconReaderFactory.Instance.CalculateDistance(rssi, iOS);
                                    Proximity = beaconTag.Device.Proximity.ToString();
                                    Distance = BeaconReaderFactory.Instance.RssiToPercentage(rssi);
                                    // A missing RSSI is shown as 0.
                                    Rssi = rssi ?? 0;
                                    // Beacon IDs match case-insensitively, and the beacon must
                                    // also report a known proximity.
                                    isLocationOrAssetTag = AllAssetBeaconIds.Any(item => string.Equals(item, tag.ID, StringComparison.OrdinalIgnoreCase)) && beaconTag.Device.Proximity != BeaconProximity.Unknown;
                                }
                                else
                                {
                                    // With a Geiger counter, unmatched beacons are skipped. Only
                                    // reads with a non-null, non-zero RSSI reach the counter.
                                    if (!AllAssetBeaconIds.Any(item => string.Equals(item, tag.ID, StringComparison.OrdinalIgnoreCase)))
                                        continue;

                                    if (rssi != null && rssi != 0)
                                    {
                                        geigerCounter.AddTagRead(rssi);
                                    }
                                    continue;
                                }
                            }
                            else if (tag is RfidTag)
                            {
                                // EPCs must match exactly, including case. Matched reads go to the
                                // Geiger counter even when RSSI is null.
                                if (AllAssetEpcs.Contains(tag.ID))
                                {
                                    double? rssi = (tag as RfidTag).Rssi;
                                    geigerCounter.AddTagRead(rssi);
                                    continue;
                                }
                            }
                            else if (tag is BarcodeTag)
                            {
                                // A barcode matches only on an exact UPC; it never feeds the
                                // Geiger counter.
                                isLocationOrAssetTag = AllAssetUpcs.Any(item => item == tag.ID);
                            }
                            // The beep is used only without a Geiger counter, which gives its own
                            // feedback.
                            if (isLocationOrAssetTag && !GeigerCounterSupport)
                            {
                                AudioPlayer.Instance.RfIdTagBeep();
                            }
                        }
                    }
                }
            });
        }

        protected override void OnTagsReadStarted()
        {
            // Readings reset to the no-signal state: RssiText falls back to the short form because
            // Accuracy is -1.
            Distance = 0;
            Rssi = 0;
            Accuracy = -1;
            Proximity = string.Empty;
            // A UPC-only asset does not enter the reading-started state, because barcodes give no
            // signal strength.
            ReadingStarted = Bag?.Asset != null && (AllAssetEpcs.Any() || AllAssetBeaconIds.Any());
            geigerCounter?.OnTagsReadStarted();
        }

        protected override void OnTagsReadCompleted()
        {
            Distance = 0;
            Rssi = 0;
            Accuracy = -1;
            Proximity = string.Empty;
            ReadingStarted = false;
            // Unlike OnTagsReadStarted, this accesses the Geiger counter without a null check. The
            // constructor assigns it, so it is set here.
            geigerCounter.OnTagsReadCompleted();
        }

        public void DoInventoryCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Inventory);
            // Closes this screen first, then asks the originating inventory view model to sync the
            // asset from the server for its item.
            DoClose(false);
            Bag?.OfflineInventoryViewModel?.DoSyncAssetFromServerCommand(Bag.Asset, Bag.OfflineInventoryItemViewModel);
        }

        #region -  Methods  -

        private void DataBind()
        {
            // Runs on the thread pool under user feedback and the shared static lock, so
            // concurrent binds run one at a time.
            ThreadPool.QueueUserWorkItem((wait) =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    lock (locker)
                    {
                        try
                        {
                            // Only the bag is checked. A bag without an asset throws inside the
                            // try and ends in the logged application error.
                            if (Bag != null)
                            {
                                LocationsManager locationsManager = new LocationsManager();
                                Location currentLocation = locationsManager.Get(Bag.Asset.LocationID);
                                // The previous location comes from the permission-aware provider
                                // first. It falls back to the local manager when the provider
                                // returns null.
                                Location prevLocation = LocationProviderFactory.GetLocationWithAssetFieldPermissions(onlineMode, Bag.Asset.PrevLocationID)
                                    ?? new LocationsManager().Get(Bag.Asset.PrevLocationID);

                                AssetFields = DynamicAssetHelper.AddPropertiesToValuesList(Bag.Asset, currentLocation, prevLocation);
                            }
                        }
                        catch (Exception e)
                        {
                            // Failures are logged and reported to the user. AssetFields keeps its
                            // previous value.
                            Log.Error("Data bind failed for offline asset details view model.", e);
                            ReportError(Resources.ApplicationError);
                        }
                    }
                }
            });
        }
        #endregion

        /// <summary>
        /// Filled by the navigating view model and read through Bag by Asset, DataBind and the
        /// inventory commands.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public Asset Asset { get; set; }
            public OfflineInventoryViewModel OfflineInventoryViewModel { get; set; }
            public OfflineInventoryItemViewModel OfflineInventoryItemViewModel { get; set; }

            /// <summary>
            /// Selects the entry in the actions dictionary run by InvokeOnViewLoadedAction. Values
            /// without an entry do nothing.
            /// </summary>
            public ViewLoadedActionType OnViewLoadedActionType { get; set; }
        }

        /// <summary>
        /// Navigation parameters, handed to the constructor in order.
        /// </summary>
        public record ShowParameters(string allowEditAsset, string allowFindAsset, string onlineModeStr);
    }
}
