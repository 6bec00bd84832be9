/*
 * Lets the user edit an asset's tag association (UPC, EPC and beacon ID) and save it, in either
 * online or offline mode. The constructor reads the navigation bag, picks the providers for the
 * chosen mode and wraps the bag's asset in an AssetEditProvider that holds the edited values. It
 * also fills the side drawer according to configuration and device support, then initializes the
 * provider and starts a background data bind. Tags from readers or camera scans go into
 * AssetEditProvider.OnTagsRead, and OnTagsReadCompleted then hands beacon tags on and refreshes
 * the tag fields. Saving, closing and data binding all run on thread pool work items that share
 * the provider state.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Plugins.Location;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Model.AssetEdit;
using DrabeLix.Core.Providers;
using CytaNo.Components.TagReader;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.Camera;
using DrabeLix.Core.ViewModels.Configurators;
using AttachmentProvider = DrabeLix.Core.Providers.Attachment.AttachmentProvider;

#endregion

namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// The generic argument ties Bag to the nested ViewModelBag, whose values the constructor
    /// copies into fields before anything else is built.
    /// </summary>
    public class AssociationEditViewModel : BaseBagViewModel<AssociationEditViewModel.ViewModelBag>, IRefreshableViewModel, IAssetEditViewModel
    {
        #region Private Members & Constants  

        /// <summary>
        /// When true and a save succeeds, the saved asset is copied onto OriginalAsset. It comes
        /// from the bag, whose default is true.
        /// </summary>
        private readonly bool useOriginalAsset;
        /// <summary>
        /// Picks the online or offline providers for locations, assets and tags, and is passed on
        /// to the attachments, map and tags screens.
        /// </summary>
        private readonly bool onlineProvider;       
        private readonly IAssetProvider assetProvider;
        private readonly ILocationsProvider locationsProvider;
        private readonly AssetEditProvider assetEditProvider;
        /// <summary>
        /// Kept so the InventoryAsset setter can refresh its enabled state. It stays null when the
        /// configuration disallows changing location, which is why the setter uses a
        /// null-conditional call.
        /// </summary>
        private readonly LeftDrawerViewModel changeAssetLocationViewModel;
               
        /// <summary>
        /// Comes from the bag and is also set by Refresh and by a successful save. When it is true,
        /// Close resets the bag's AssociationsViewModel.
        /// </summary>
        private bool shouldResetAssociationsViewModel;
        /// <summary>
        /// Created lazily by the BarcodeScanner property on first use.
        /// </summary>
        private BarcodeScannerUtil barcodeScanner;
        private bool inventoryAsset;
        private string locationName;

        public string Upc
        {
            get { return Asset?.Upc; }
        }

        public string Epc
        {
            get { return Asset?.Epc; }
        }

        public string BeaconID
        {
            // Passes null to the display text provider when there is no asset.
            get { return DisplayTextProvider.GetBeaconIDDisplayText(Asset?.BeaconID); }
        }

        /// <summary>
        /// Receives the beacon tags gathered by the provider once a read completes. The provider's
        /// beacon list is cleared only when this handler is set.
        /// </summary>
        public Action<List<BeaconReaderFactory.BeaconTag>> ProcesListOfBeaconsHandler { get; set; }

        #endregion

        #region Constructors

        public AssociationEditViewModel()
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = true;
            // Whether saved instance state is restored depends on the bag; RestoreChildView checks
            // this flag.
            IsRestoreInstanceState = Bag.RestoreState;

            // Any exception during construction is logged and not rethrown, so fields assigned
            // after the failing step keep their default values.
            try
            {
                onlineProvider = Bag.OnlineProvider;
                useOriginalAsset = Bag.OriginalAsset;

                // Hands both location providers to the resolver, together with a delegate that
                // returns the bag's online flag.
                locationsProvider = OnlineOfflineProviderReolver.Resolve<ILocationsProvider>(() => onlineProvider, new OnlineLocationsProvider(), new OfflineLocationsProvider());
                LocationName = Bag.LocationName;
                LocationId = Bag.LocationId;
                shouldResetAssociationsViewModel = Bag.ShouldResetAssociationsViewModel;

                assetProvider = AssetProviderFactory.GetAssetProvider(onlineProvider);

                // A missing configuration level at any depth yields false.
                MultipleAssetTagsSupport = ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.MultipleAssetTagsSupport ?? false;

                // The item may be null; Initialize then reports NoItemsWereFound instead of
                // initializing the provider.
                var item = Bag?.Asset;
                // The provider gets this view model, the bag's asset and location, and the tags
                // provider for the chosen mode. Asset, OriginalAsset and the property lists are
                // all read through it.
                assetEditProvider = new AssetEditProvider(item, Bag.Location, this, AssetProviderFactory.AssetTagsProvider(onlineProvider));

                // Drawer entries appear in the order they are added. The barcode entry is always
                // present and always enabled.
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanBarcode, StartScanningBarcode, () => true, "BarcodeScanner.png"));

                // The OCR entry sends its result to BarcodeScanned, the same path as a camera
                // barcode, and marks scanning as started first.
                if (OcrSupport)
                {
                    LeftDrawerItems.Add(new LeftDrawerViewModel(String.Format(Resources.ScanOcr, Asset.UpcTitle()), () =>
                    {
                        ScanningBarcodeStarted = true;
                        StartScanningOcr(BarcodeScanned);
                    }, 
                    () => true, "BarcodeScanner.png"));
                }

                // Beacon support needs both reader support on the device and the configuration
                // flag. The value is reused below for the range filter entry.
                var hasBeaconsSupport = BeaconReaderFactory.Instance.Supported && (ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.BeaconDevicesSupport ?? false);

                if (hasBeaconsSupport)
                {
                    LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.StartReadingBeacons, 
                        () => 
                        {
                            // The panel is hidden before beacon reading starts.
                            HidePanel();
                            StartBeaconsReading(true);
                        }, 
                        () => CanStartBeaconsReading, "BeaconIcon.png"));
                }

                // A toggle entry that reads and writes InventoryAsset through the getter and
                // setter delegates.
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.InventoryDuringAssociation, () => InventoryAsset, value => InventoryAsset = value, "Inventory.png"));

                if (AllowToChangeAssetLocationDuringAssociation)
                {
                    // The location entry is enabled only while InventoryAsset is true. The setter
                    // calls UpdateState so the entry follows the toggle.
                    changeAssetLocationViewModel = new LeftDrawerViewModel(Resources.ChangeLocation, () => DoChangeLocation(false), () => InventoryAsset, "EditPoint.png");
                    LeftDrawerItems.Add(changeAssetLocationViewModel);
                }

                if (CanViewAttachments)
                {
                    LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ManageAttachments, OpenAttachmentsList, () => CanViewAttachments, "AttachmentsLight.png"));
                }

                if (CanTakePicture)
                {
                    LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.TakePicture, OpenCamera, () => CanTakePicture, "UploadLight.png"));
                }

                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ViewAssetOnMap, OpenMap, () => CanOpenMap, "Point.png"));
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ViewAssetTags, DoViewAssetTags, () => MultipleAssetTagsSupport, "Tags.png"));

                if (hasBeaconsSupport)
                {
                    // The range filter reads and writes the reader factory's left and right filter
                    // values directly and shows them as dB text.
                    LeftDrawerItems.Add(
                        new LeftDrawerRangeViewModel(Resources.BeaconRangeFilter, 
                                                     BeaconReaderFactory.Instance.LeftBeaconRangeFilter, 
                                                     BeaconReaderFactory.Instance.RightBeaconRangeFilter,
                                                     left => BeaconReaderFactory.Instance.FloatValueToDbFormated(left), 
                                                     right => BeaconReaderFactory.Instance.FloatValueToDbFormated(right),
                                                     () => BeaconReaderFactory.Instance.LeftBeaconRangeFilter,
                                                     () => BeaconReaderFactory.Instance.RightBeaconRangeFilter,
                                                     (left, right) => BeaconReaderFactory.Instance.UpdateFilterValue(left, right))
                        );
                }

                // Initialize runs synchronously before DataBind queues its work item, so the
                // background bind sees an initialized provider.
                Initialize(item);

                DataBind();
            }
            catch (Exception ex)
            {
                Log.Error("Asset edit failed for edit view model.", ex);
            }
        }

        public bool ScanningBarcodeStarted { get; set; }

        public bool MultipleAssetTagsSupport { get; }

        public Action BeforeCloseHandler { get; set; }

        /// <summary>
        /// Passed to every provider OnTagsRead call, so the view can supply the function that puts
        /// a scanned value into the focused field.
        /// </summary>
        public Func<string, bool> TryAssignUpcToFocusedField { get; set; }

        #endregion

        #region Public Properties

        public int LocationId { get; set; }

        public string LocationName
        {
            get { return locationName; }
            set
            {
                locationName = value;
                // Raised on every assignment, including the ones made from the background bind.
                RaisePropertyChanged(() => LocationName);
            }
        }

        public Asset Asset
        {
            get { return assetEditProvider.Asset; }
        }

        public string AssetName
        {
            // Empty until dynamic asset info is cached on the client and an asset exists.
            get { return AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo != null && Asset != null ? DisplayTextProvider.GetDisplayText(Asset, AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo) : string.Empty; }
        }

        public bool InventoryAsset
        {
            get { return inventoryAsset; }
            set
            {
                inventoryAsset = value;
                RaisePropertyChanged(() => InventoryAsset);
                // Re-evaluates whether the change-location drawer entry is enabled, since that
                // entry depends on this value.
                changeAssetLocationViewModel?.UpdateState();
            }
        }

        public bool AllowToChangeAssetLocationDuringAssociation => ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.AllowToChangeAssetLocationDuringAssociation ?? false;

        public bool CanOpenMap
        {
            // Needs an asset and GPS enabled in the cached dynamic asset info. A missing client or
            // missing info yields false.
            get { return Asset != null && (AppServiceInfo.Instance?.AssetCenterClient?.CachedDynamicAssetInfo?.GpsConfigurationEnabled ?? false); }
        }

        public bool CanTakePicture
        {
            get { return AttachmentProvider.CanTakePicture(Asset); }
        }

        public bool CanViewAttachments
        {
            get
            {
                // Needs picture support for the asset and a server capability string containing
                // the attachments view marker. Null capabilities yield false.
                return CanTakePicture && AppServiceInfo.Instance.AssetCenterClient.Capabilities != null
                    && AppServiceInfo.Instance.AssetCenterClient.Capabilities.Any(c => c.Contains("DrabeLix.AttachmentsView.v1.0"));
            }
        }

        public Asset OriginalAsset
        {
            get { return assetEditProvider.OriginalAsset; }
        }

        public List<IDynamicPropertyEditor> AssetProperties
        {
            get { return assetEditProvider.AssetPropertiesThreadSafe; }
        }

        public List<IDynamicPropertyEditor> AssetReadonlyProperties
        {
            get { return assetEditProvider.AssetReadonlyPropertiesThreadSafe; }
        }

        public BarcodeScannerUtil BarcodeScanner
        {
            // Bound to the View current at first use and reused after that.
            get { return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View)); }
        }

        /// <summary>
        /// Set to true by each camera scan callback and reset to false when a reader read starts.
        /// </summary>
        public bool CameraUsed { get; private set; }
        #endregion

        #region Commands

        /// <summary>
        /// Each read of these properties builds a new command. Save runs with default arguments, so
        /// it closes the screen after success.
        /// </summary>
        public IMvxCommand SaveCommand
        {
            get { return new MvxRelayCommand(() => DoSaveCommand()); }
        }

        public IMvxCommand StartScanningBarcodeCommand
        {
            get { return new MvxRelayCommand(StartFirstScanningBarcode); }
        }

        public IMvxCommand StartScanningSecondBarcodeCommand
        {
            get { return new MvxRelayCommand(StartSecondScanningBarcode); }
        }

        #endregion

        #region Service Members

        /// <summary>
        /// Both arguments are ignored. The call marks the list for reset on close and reloads the
        /// provider's data.
        /// </summary>
        public void Refresh(bool initialRefresh, object data)
        {
            shouldResetAssociationsViewModel = true;
            assetEditProvider.RefreshData();
        }

        public void StartScanningBarcode()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.StartScanningBarcode);
            ScanningBarcodeStarted = true;
            HidePanel();
            BarcodeScanner.StartScanning(BarcodeScanned);
        }


        public void StartFirstScanningBarcode()
        {
            // With dual tagging supported, the first scan goes to FirstBarcodeScanned. Otherwise
            // the plain scan path is used.
            if(AssetEditProvider?.DualTaggingProvider?.DualTaggingSupport ?? false)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.StartScanningBarcode);
                ScanningBarcodeStarted = true;
                HidePanel();
                BarcodeScanner.StartScanning(FirstBarcodeScanned);
            }
            else
            {
                StartScanningBarcode();
            }
        }

        /// <summary>
        /// Always routes to SecondBarcodeScanned, whether or not dual tagging is supported.
        /// </summary>
        public void StartSecondScanningBarcode()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.StartScanningBarcode);
            ScanningBarcodeStarted = true;
            HidePanel();
            BarcodeScanner.StartScanning(SecondBarcodeScanned);
        }

        public void OpenAttachmentsList()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.ManageAttachments);

            // Without attachment management the user sees a connection error instead of
            // navigating.
            if (AttachmentProvider.CanManageAttachments)
            {
                var bag = new AttachmentsListViewModel.ViewModelBag
                {
                    OnlineMode = onlineProvider,
                    Asset = Asset
                };
                RequestNavigate<AttachmentsListViewModel>(bag);
            }
            else
            {
                ReportError(Resources.CannotConnectToServer);
            }
        }

        public void OpenCamera()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.TakePicture);
            
            if (AttachmentProvider.CanManageAttachments)
            {
                // A handler set on OpenCameraResultHandler takes precedence over the default,
                // which opens the attachment editor.
                OpenCamera(OpenCameraResultHandler ?? OpenCameraResult);
            }
            else
            {
                ReportError(Resources.CannotConnectToServer);
            }
        }
        
        /// <summary>
        /// Sets the controller's callbacks and then asks for the image source. Cancel runs an empty
        /// action, so no result handler is called.
        /// </summary>
        public void OpenCamera(Action<string, bool, bool> handler)
        {
            var cameraController = this.GetService<ICameraController>();

            cameraController.CameraResultHandler = handler;
            // The lambdas read CameraOpening and CameraClosed when invoked, so handlers assigned
            // after this call are still used.
            cameraController.CameraOpening = () => CameraOpening?.Invoke();
            cameraController.CameraClosed = () => CameraClosed?.Invoke();

            ShowDialog("Please select image source",
                () =>
                {
                    cameraController.OpenCamera(View);
                },
                "From Camera",
                () =>
                {
                    cameraController.OpenGalery(View);
                },
                "From Gallery",
                () =>
                {
                },
                "Cancel");
        }

        public Action<string, bool, bool> OpenCameraResultHandler { get; set; }

        public AssetEditProvider AssetEditProvider => assetEditProvider;

        #endregion

        #region Misc Methods

        /// <summary>
        /// The upc and findMode arguments are overridden to true and false. The upcs, epcs,
        /// beaconIDs and listener override arguments are not forwarded.
        /// </summary>
        public override void InitializeReaders(bool onActivated = false, bool upc = true, bool epc = false, bool findMode = false, string[] upcs = null, string[] epcs = null, string[] beaconIDs = null, bool doNotOvrrideEventListeners = false, bool initRfidReaderSettings = true)
        {
            base.InitializeReaders(onActivated, upc: true, epc: epc, findMode: false, initRfidReaderSettings: initRfidReaderSettings);
        }

        /// <summary>
        /// On success the image path and asset identity go to the attachment editor. From the
        /// gallery, fromGalery is carried in the bag.
        /// </summary>
        public void OpenCameraResult(string data, bool success, bool fromGalery)
        {
            if (success)
            {
                var bag = new AttachmentsViewModel.ViewModelBag
                {
                    AssetId = Asset.ID,
                    AssetGuidId = Asset.GuidID,
                    Path = data,
                    AssetName = AssetName,
                    AttachmentName = DisplayTextProvider.GetAttachmentName(Asset, data),
                    IsNew = Asset.IsNew,
                    ImageFromGalery = fromGalery
                };
                RequestNavigate<AttachmentsViewModel>(bag);
            }
            else
            {
                ReportError("Unable to take picture.");
            }
        }
        
        public void BarcodeScanned(ScanResultEventArgs e)
        {
            CameraUsed = true;
            // A camera barcode takes the same route as reader tags: the list overload, then the
            // completion step.
            OnTagsRead(new BarcodeTag(e.Barcode));
            OnTagsReadCompleted();
        }

        public void FirstBarcodeScanned(ScanResultEventArgs e)
        {
            CameraUsed = true;
            // The last argument is false for the first barcode and true for the second.
            // OnTagsReadShared also passes false, while the list overload leaves it to the
            // provider's default.
            AssetEditProvider.OnTagsRead(new List<ITag> { new BarcodeTag(e.Barcode) }, true, this.TryAssignUpcToFocusedField, false);
            OnTagsReadCompleted();
        }

        public void SecondBarcodeScanned(ScanResultEventArgs e)
        {
            CameraUsed = true;
            AssetEditProvider.OnTagsRead(new List<ITag> { new BarcodeTag(e.Barcode) }, true, this.TryAssignUpcToFocusedField, true);
            OnTagsReadCompleted();
        }

        protected override void OnTagsReadStarted()
        {
            CameraUsed = false;
            AssetEditProvider.TagReadStarted();
        }

        /// <summary>
        /// Wraps a single tag into a list for the overridden OnTagsRead.
        /// </summary>
        void OnTagsRead(ITag tag)
        {
            OnTagsRead(new List<ITag> { tag });
        }

        public override void OnTagsReadShared(List<ITag> tags)
        {
            AssetEditProvider.OnTagsRead(tags, true, this.TryAssignUpcToFocusedField, false);
        }

        protected override void OnTagsRead(List<ITag> tags)
        {
            AssetEditProvider.OnTagsRead(tags, true, this.TryAssignUpcToFocusedField);
        }

        protected override void OnTagsReadCompleted()
        {
            // Completion runs on the thread pool under the provider's Locker, which serializes the
            // beacon handover and the field update with other users of that lock.
            ThreadPool.QueueUserWorkItem(arg =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    lock(AssetEditProvider.Locker)
                    {
                        // Tags are cleared only after the handler has processed them. Without a
                        // handler they stay in the provider for a later completion.
                        var list = AssetEditProvider.GetBeaconTags();
                        var handler = ProcesListOfBeaconsHandler;
                        if (list != null && handler != null)
                        {
                            handler(list);
                            AssetEditProvider.ClearBeaconTags();
                        }
                        assetEditProvider.UpdateUpcEpcBeaconIdInAssetProperties();
                    }
                }
            });
        }

        #endregion

        #region Databind bag

        /// <summary>
        /// Static, so it is shared by every instance. It guards the bag handling in DataBind.
        /// </summary>
        public static readonly object Locker = new object();

        /// <summary>
        /// Queues the same background bind as the constructor.
        /// </summary>
        public void Rebind()
        {
            DataBind();
        }

        void DataBind()
        {
            try
            {
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    // Progress is started and stopped only when beacon reading is not running. The
                    // flag is checked separately before and after the work.
                    if (!BeaconsReadingStarted)
                    {
                        StartProgress(null);
                    }

                    var drabeLixSetting = new DrabeLixSettingManager().Get();
                    // Reset to false first, so a missing setting or a null stored value leaves
                    // inventory off.
                    InventoryAsset = false;
                    if (drabeLixSetting != null)
                    {
                        InventoryAsset = drabeLixSetting.InventoryDuringAssociation ?? false;
                    }

                    lock (Locker)
                    {
                        if (Bag != null)
                        {
                            if (Bag.Asset != null)
                            {
                                RefreshFields();
                                RestoreChildView();
                            }

                            // A one-shot flag, cleared before use so a later Rebind does not open
                            // the locations screen again. Inventory is forced on so the location
                            // entry is enabled.
                            if (Bag.OpenLocationsViewModelDirectly)
                            {
                                Bag.OpenLocationsViewModelDirectly = false;
                                InventoryAsset = true;
                                DoChangeLocation(false);
                            }
                        }
                    }

                    if (!BeaconsReadingStarted)
                    {
                        StopProgress();
                    }
                });
            }
            catch (Exception ex)
            {
                // Only errors raised while queuing reach this handler, because the work item runs
                // later on another thread.
                Log.Error("Data bind failed for association view model.", ex);
            }
        }

        public void OpenMap()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.OpenMap);
            // Opens the map for this asset's ID in the current mode, with null as the second
            // argument.
            NavigateToMapViewModel(onlineProvider, null, Asset.ID);
        }

        public void OpenDiagramView()
        {
            // Passes the asset's location and display text and hides the asset count.
            var bag = new AssetsDiagramViewModel.ViewModelBag
            {
                LocationId = Asset.LocationID,
                PointDescription = Asset.DisplayText,
                ShowAssetCount = false
            };

            RequestNavigate<AssetsDiagramViewModel>(bag);
        }

        public void DoViewAssetTags()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.ViewAssetTags);
            
            // Returns silently without an asset or without multiple tag support, after the
            // analytics event has been sent.
            if (Asset == null || !MultipleAssetTagsSupport)
            {
                return;
            }

            // An ID of 0 is treated as an unsaved asset. Yes saves without closing and opens the
            // tags screen through the postback action once the save succeeds.
            if (Asset.ID == 0)
            {
                ShowDialog(Resources.SaveAssetBeforeAddAdditionalTags,
                    () =>
                    {
                    },
                    Resources.No,
                    () =>
                    {
                        DoSaveCommand(RequestNavigateToAssetTagsViewModel, false);
                    },
                    Resources.Yes,
                    null,
                    null);
            }
            else
            {
                RequestNavigateToAssetTagsViewModel();
            }
        }

        public void RequestNavigateToAssetTagsViewModel()
        {
            // Passes this view model along with the mode and both asset identifiers.
            var bag = new AssetTagsViewModel.ViewModelBag
            {
                ViewModel = this,
                OnlineProvider = this.onlineProvider,
                AssetId = Asset.ID,
                AssetGuidId = Asset.GuidID
               
            };
            RequestNavigate<AssetTagsViewModel>(bag);
        }

        public void DoChangeLocation(bool restoreState)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.ChangeAssetLocation);

            var configurator = new ChangeLocationConfigurator
            {
                LocationSelectedHandler = item =>
                {
                    // A null selection leaves LocationId and the fields unchanged.
                    if (item != null)
                    {
                        LocationId = item.LocationId;
                        RefreshFields();
                    }
                }
            };

            // RestoreState is true only when called from RestoreChildView.
            var bag = new OfflineLocationsViewModel.ViewModelBag
            {
                Configurator = configurator,
                RestoreState = restoreState
            };
            RequestNavigate<OfflineLocationsViewModel>(bag);
        }

        public override void DoClose(bool animated)
        {
            // An unchanged asset closes at once. Otherwise No closes without saving and Yes runs
            // the default save, which closes after success.
            if (assetEditProvider.AssetIsNotChanged())
            {
                Close(animated);
            }
            else
            {
                ShowDialog(Resources.SaveAsset,
                    () =>
                    {
                        Close(animated);
                    },
                    Resources.No,
                    () =>
                    {
                        DoSaveCommand();
                    },
                    Resources.Yes,
                    null,
                    null);
            }
        }

        public void Close(bool animated)
        {
            // The inventory toggle is saved first. The provider is then disposed and the bag's
            // back references cleared before the close handler and the list reset run.
            new DrabeLixSettingManager().SaveInventorySettings(InventoryAsset);

            assetEditProvider.Dispose();
            if (Bag != null)
            {
                Bag.RefreshableViewModel = null;
                Bag.OfflineInventoryItemViewModel = null;
            }
            BeforeCloseHandler?.Invoke();
            ScanningBarcodeStarted = false;

            if (shouldResetAssociationsViewModel)
            {
                // Resets the associations list with 0 only when a refresh or save set the flag.
                Bag?.AssociationsViewModel?.Reset(0);
            }

            base.DoClose(animated);
        }

        public void DoSaveCommand(Action postBackAction = null, bool close = true)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.SaveAsset);
            // The whole save runs off the UI thread inside a long-operation feedback scope, and
            // each failed check returns early.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    // A failed validation returns here without any error report from this method.
                    if (!assetEditProvider.Validate(this, Asset))
                        return;

                    var itemForSave = this.Asset;

                    if (itemForSave == null)
                        return;
                    
                    // Editor values are copied into the asset before the length and association
                    // checks read them.
                    assetEditProvider.AssignValuesToAsset(itemForSave);

                    // If the configured length is 10 and the UPC has 14 characters, an error is
                    // shown and the first 10 are kept, and the save continues. Without a string
                    // field configuration the limit is 255. A negative length skips truncation.
                    var upcLength = GetUpcLength();
                    if (itemForSave.Upc != null && itemForSave.Upc.Length > upcLength && upcLength >= 0)
                    {
                        ReportError(String.Format(Resources.UpcValueTruncated, upcLength, Asset.UpcTitle()));
                        itemForSave.Upc = itemForSave.Upc.Substring(0, upcLength);
                    }

                    var error = string.Empty;
                    // Three checks run in turn: the tag association, the provider's association,
                    // and field uniqueness. Each one stops the save and reports its message on
                    // failure.
                    if (!assetProvider.ValidateAssociation(itemForSave.Upc, itemForSave.Epc, itemForSave.BeaconID, itemForSave.ID, out error))
                    {
                        ReportError(error);
                        return;
                    }

                    if (!assetEditProvider.ValidateAssociation(assetProvider, itemForSave.ID, out error))
                    {
                        ReportError(error);
                        return;
                    }

                    var uniqueMessage = String.Empty;
                    if (!assetProvider.ValidateFiledUniquness(itemForSave, out uniqueMessage))
                    {
                        ReportError(uniqueMessage);
                        return;
                    }
                    
                    // A new asset is also marked as a name change. Every save is marked as an
                    // association change and operation, and its cached data is cleared before
                    // storing.
                    if (itemForSave.IsNew)
                    {
                        itemForSave.MarkModification(AssetModificationType.Name);
                    }

                    itemForSave.MarkModification(AssetModificationType.Association);
                    itemForSave.MarkOperationType(AssetOperationType.Association);
                    itemForSave.ClearCachedData();

                    // A null or empty result means success. The call passes the last geo location,
                    // the inventory toggle and the chosen LocationId.
                    error = assetProvider.AddOrUpdateAndInventory(itemForSave, true, MvxBaseGeoLocationWatcher.LastGeoLocation, InventoryAsset, LocationId, false);
                    if (string.IsNullOrEmpty(error))
                    {
                        // The secondary association is tried only after the primary save. On
                        // failure the error is shown, but the primary save stays stored.
                        if (assetEditProvider.TryToAssignSeccondaryAssociation(itemForSave, out error))
                        {
                            shouldResetAssociationsViewModel = true;
                            var originalAsset = this.OriginalAsset;
                            if (useOriginalAsset && originalAsset != null)
                            {
                                // The saved values are copied onto the caller's original asset
                                // object.
                                itemForSave.CopyTo(originalAsset);
                            }

                            bool postFeedback = true;
                            // A new asset opened from the associations list gets one success
                            // message. Its callback runs the postback, closes without animation
                            // and selects the asset in the list. Any other caller is refreshed
                            // directly.
                            if (Bag?.RefreshableViewModel != null && originalAsset != null)
                            {
                                var associationsViewModel = Bag.RefreshableViewModel as AssociationsViewModel;
                                if (originalAsset.IsNew && associationsViewModel != null)
                                {
                                    postFeedback = false;
                                    ReportInfo(Resources.OperationWasSuccessfullyCommited, () =>
                                                      {
                                                          postBackAction?.Invoke();
                                                          if (close)
                                                          {
                                                              Close(false);
                                                          }
                                                          associationsViewModel.DoSelectItemCommand(new AssociationItemViewModel(originalAsset.LocationID, associationsViewModel, originalAsset), true);
                                                      });
                                }
                                else
                                {
                                    // The caller receives the offline inventory item when one was
                                    // given, otherwise the saved asset.
                                    var data = Bag.OfflineInventoryItemViewModel ?? (object) itemForSave;
                                    Bag.RefreshableViewModel.Refresh(originalAsset.IsNew, data);
                                }
                            }
                            // The generic success message runs the postback and an animated close,
                            // unless the associations branch has already reported.
                            if (postFeedback)
                            {
                                ReportInfo(Resources.OperationWasSuccessfullyCommited, () =>
                                                        {
                                                            postBackAction?.Invoke();
                                                            if (close)
                                                            {
                                                                Close(true);
                                                            }
                                                        });
                            }
                        }
                        else
                        {
                            ReportError(error);
                        }
                        
                    }
                    else
                    {
                        ReportError(error);
                    }
                }
            });
        }

        void Initialize(Asset item)
        {
            // A null asset only reports an error, so the provider stays uninitialized.
            if (item == null)
            {
                ReportError(Resources.NoItemsWereFound);
            }
            else
            {
                using (new LongMethodUserFeedback(this))
                {
                    assetEditProvider.Initialize(item);
                }
            }
        }

        public override void RestoreChildView()
        {
            // The saved child screens are checked in order: locations, map, tags. Only the first
            // match is reopened, and then base restoration runs.
            if (IsSupportInstanceState && IsRestoreInstanceState && IsRestoreChildInstanceView && Asset != null)
            {
                if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof (OfflineLocationsViewModel))))
                {
                    DoChangeLocation(true);
                }
                else if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssetsMapViewModel))))
                {
                    OpenMap();
                }
                else if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssetTagsViewModel))))
                {
                    this.DoViewAssetTags();
                }

                base.RestoreChildView();
            }
        }

        void RefreshFields()
        {
            // A location missing for LocationId gives a null name. The tag fields are refreshed as
            // well.
            var location = locationsProvider.Get(LocationId);
            LocationName = location?.Name;
            assetEditProvider.UpdateUpcEpcBeaconIdInAssetProperties();
        }

        static int GetUpcLength()
        {
            // Uses the configured string length of the UPC field, or 255 when that configuration
            // is missing or of another type.
            return (ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.Upc as DrabeLix.Common.CustomEntities.StringFieldConfiguration)?.Length ?? 255;
        }

        /// <summary>
        /// Refreshes the three bound tag properties whenever the model changes.
        /// </summary>
        public override void OnViewModelChanged()
        {
            RaisePropertyChanged(() => Upc);
            RaisePropertyChanged(() => Epc);
            RaisePropertyChanged(() => BeaconID);
        }

        /// <summary>
        /// Cleans secondary tags that are removed from the associated asset.
        /// </summary>
        public void CleanSecondaryTags(IEnumerable<AssetTag> removedTags)
        {
            AssetEditProvider.CleanSecondaryTags(removedTags);
        }

        #region Logging

        /// <summary>
        /// Shared by every instance and used by the constructor and DataBind catch blocks.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(AssociationEditViewModel));
        #endregion

        #endregion

        #region View Model Bag

        /// <summary>
        /// OriginalAsset defaults to true, and every other value keeps its type default until the
        /// caller sets it.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public ViewModelBag()
            {
                OriginalAsset = true;
            }

            public Location Location { get; set; }

            public Asset Asset { get; set; }

            public string LocationName { get; set; }

            public int LocationId { get; set; }

            /// <summary>
            /// Cleared on Close together with OfflineInventoryItemViewModel, so the bag does not
            /// keep the caller alive.
            /// </summary>
            public IRefreshableViewModel RefreshableViewModel { get; set; }

            public OfflineInventoryItemViewModel OfflineInventoryItemViewModel { get; set; }

            /// <summary>
            /// Read once by DataBind and set back to false there.
            /// </summary>
            public bool OpenLocationsViewModelDirectly { get; set; }

            public bool RestoreState { get; set; }

            public bool ShouldResetAssociationsViewModel { get; set; }

            public AssociationsViewModel AssociationsViewModel { get; set; }

            public bool OnlineProvider { get; set; }

            public bool CommitChanges { get; set; }

            public bool OriginalAsset { get; set; }
        }
        #endregion
    }
}
