/*
 * Backs the asset details screen. It shows one asset's fields and builds a side-drawer menu of
 * actions: tagging, inventory, edit, replacement, attachments, camera, map, transmit power and
 * beacon range. It also drives finding the asset by turning RFID, barcode and beacon reads into
 * distance and signal readouts. The constructor reads its inputs from the Bag and gathers every
 * UPC, EPC and beacon ID of the asset into three lists; those lists then decide whether finding is
 * allowed and which tags the readers are initialised with. The dynamic asset configuration arrives
 * asynchronously in GetAssetInfoResult, which sets Asset from a clone of the Bag asset and may
 * reopen a map child view during state restore. Child screens call Refresh back, which marks the
 * asset as updated so that DoClose refreshes the parent screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Core.Providers;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Log;
using DrabeLix.Core.Utils;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Devices;
using DrabeLix.Common;
using DrabeLix.Client;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Common.Managers;
using System.Threading.Tasks;
using CytaNo.Components.TagReader;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Plugins.Camera;
using Cirrious.MvvmCross.ExtensionMethods;
using DrabeLix.Common.Configuration;
using DrabeLix.Core.Providers.Ble;
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Plugins.Beacon;
using AttachmentProvider = DrabeLix.Core.Providers.Attachment.AttachmentProvider;

namespace DrabeLix.Core.ViewModels
{
    public class AssetDetailsViewModel : BaseBagViewModel<AssetDetailsViewModel.ViewModelBag>,
        IMvxServiceConsumer<ICameraController>,
        IRefreshableViewModel,
        GeigerCounterProvider.ITagFindViewModel
    {
        /// <summary>
        /// Copied from the Bag in the constructor. It is one of the conditions of CanReplaceAsset,
        /// CanAssociateTagWithAsset, CanInventoryAsset and CanEditAsset.
        /// </summary>
        public bool EditIsAllowed { get; set; }
        /// <summary>
        /// These three lists are filled once in the constructor. The asset's own tag comes first,
        /// followed by the extra tags when multiple-tag support is on. Empty values are skipped,
        /// but duplicates are kept.
        /// </summary>
        public List<string> AllAssetUpcs { get; set; }
        public List<string> AllAssetEpcs { get; set; }
        public List<string> AllAssetBeaconIds { get; set; }
        /// <summary>
        /// Forwards to geigerCounter, which is assigned only at the end of the constructor. Because
        /// of that, these two forwarding properties can only be used once construction has
        /// finished.
        /// </summary>
        public Action OnTagsReadStartedAction
        {
            get { return geigerCounter.OnTagsReadStartedAction; }
            set
            {
                geigerCounter.OnTagsReadStartedAction = value;
            }
        }

        public Action OnTagsReadStopedAction
        {
            get { return geigerCounter.OnTagsReadStopedAction; }
            set
            {
                geigerCounter.OnTagsReadStopedAction = value;
            }
        }

        /// <summary>
        /// Chosen by Bag.OnlineMode. The commands and Refresh use it to reload the asset by ID.
        /// </summary>
        private readonly IAssetProvider provider;
        private List<AssetFieldViewModel> assetFields;
        private Asset asset;

        /// <summary>
        /// Readonly, and set to true in the constructor, so the find-asset gate in practice depends
        /// on the Bag asset and the tag lists.
        /// </summary>
        private readonly bool allowFindAsset;
        /// <summary>
        /// Set by Refresh and read by DoClose to decide whether the calling screen must be
        /// refreshed.
        /// </summary>
        private bool assetWasUpdated;
        private readonly IFindMeProvider findMeProvider;
        private readonly GeigerCounterProvider geigerCounter;

        private static readonly ILog Log = LogManager.GetLogger(typeof(AssetDetailsViewModel));

        /// <summary>
        /// True only when the Bag holds an asset and at least one UPC, EPC or beacon ID was
        /// collected. For example, an asset with only a beacon ID qualifies. It reads Bag.Asset
        /// rather than the Asset property, so it does not wait for GetAssetInfoResult.
        /// </summary>
        public bool AllowFindAsset
        {
            get
            {
                return allowFindAsset && Bag?.Asset != null && (AllAssetUpcs.Any() || AllAssetEpcs.Any() || AllAssetBeaconIds.Any());
            }
        }

        private float distance;

        /// <summary>
        /// Raised by name through this constant, while the other readouts use expression-based
        /// notifications.
        /// </summary>
        public const string DistancePropertyName = "Distance";
        public float Distance
        {
            get
            {
                return distance;
            }
            set
            {
                distance = value;
                RaisePropertyChanged(DistancePropertyName);
            }
        }

        private double rssi;

        /// <summary>
        /// RssiText is computed from Rssi, Accuracy and Proximity, so each of those three setters
        /// also raises RssiText.
        /// </summary>
        public double Rssi
        {
            get
            {
                return rssi;
            }
            set
            {
                rssi = value;
                RaisePropertyChanged(() => Rssi);
                RaisePropertyChanged(() => RssiText);
            }
        }

        /// <summary>
        /// Exposes the find-me gap timeout from FindMe for the view.
        /// </summary>
        public int FindMeUsingGatTimeoutSeconds
        {
            get
            {
                return FindMe.FindMeGapTimeoutSec;
            }
        }

        private double accuracy;

        public double Accuracy
        {
            get
            {
                return accuracy;
            }
            set
            {
                accuracy = value;
                RaisePropertyChanged(() => Accuracy);
                RaisePropertyChanged(() => RssiText);
            }
        }

        private string proximity;

        public string Proximity
        {
            get
            {
                return proximity;
            }
            set
            {
                proximity = value;
                RaisePropertyChanged(() => Proximity);
                RaisePropertyChanged(() => RssiText);
            }
        }

        /// <summary>
        /// Uses the full form only when Accuracy is above -1 and Proximity is non-empty. Example:
        /// Proximity "Near", Accuracy 1.234 and Rssi -62 give "Near (~1.23m); RSSI: -62db; ".
        /// Otherwise the text is just "-62 dB". The read start and completion handlers set Accuracy
        /// to -1, which selects the short form.
        /// </summary>
        public string RssiText
        {
            get
            {
                if (Accuracy > -1 && !string.IsNullOrEmpty(Proximity))
                {
                    return $"{Proximity} (~{Accuracy:N2}m); RSSI: {Rssi}db; ";
                }
                else
                {
                    return $"{Rssi} dB";
                }
            }
        }

        public DynamicAssetConfiguration DynamicAssetInfo { get; set; }

        /// <summary>
        /// Set from the numeric id passed to the constructor, or from the saved instance state
        /// during restore.
        /// </summary>
        public int AssetID { get; private set; }

        /// <summary>
        /// Reports false while geigerCounter is still null, which is the case during most of the
        /// constructor.
        /// </summary>
        public bool GeigerCounterSupport
        {
            get
            {
                return geigerCounter?.GeigerCounterSupport ?? false;
            }
        }

        /// <summary>
        /// Get-only and set once in the constructor from the application configuration. It is false
        /// when any part of that configuration is missing.
        /// </summary>
        public bool MultipleAssetTagsSupport
        {
            get;
        }

        public bool TagSupportFindMe
        {
            get
            {
                return findMeProvider?.TagSupportFindMe ?? false;
            }
        }

        private bool readingStarted;

        public const string ReadingStartedPropertyName = "ReadingStarted";
        /// <summary>
        /// ReadingStopped is derived from this value, so both notifications are raised together.
        /// </summary>
        public bool ReadingStarted
        {
            get
            {
                return readingStarted;
            }
            set
            {
                readingStarted = value;
                RaisePropertyChanged(ReadingStartedPropertyName);
                RaisePropertyChanged("ReadingStopped");
            }
        }

        public bool ReadingStopped
        {
            get
            {
                return !ReadingStarted;
            }
        }

        /// <summary>
        /// Requires the global replace flag, server availability and edit permission. It gates the
        /// drawer items and is checked again inside both replace commands.
        /// </summary>
        public bool CanReplaceAsset => MainViewModel.CanReplaceGlobal && AppServiceInfo.Instance.VatServerAvaliabe() && EditIsAllowed;

        /// <summary>
        /// Adds the find-asset condition to the base rule, so tag reading cannot start for an asset
        /// without tags.
        /// </summary>
        public override bool CanStartTagReading => AllowFindAsset && base.CanStartTagReading;

        public bool CanAssociateTagWithAsset => MainViewModel.OfflineLocationsVisibleGlobal && EditIsAllowed && AppServiceInfo.Instance.User.CanAssociate;

        public bool CanInventoryAsset => MainViewModel.OfflineLocationsVisibleGlobal && EditIsAllowed && AppServiceInfo.Instance.User.CanInventory;

        public bool CanEditAsset => MainViewModel.OfflineLocationsVisibleGlobal && EditIsAllowed;

        /// <summary>
        /// A non-null value looks up the current and previous locations and rebuilds AssetFields,
        /// which raises the AssetFields and AssetName notifications. A null value leaves the old
        /// fields in place. The constructor writes the backing field directly, so no fields are
        /// built until GetAssetInfoResult assigns through this setter.
        /// </summary>
        public Asset Asset
        {
            get
            {
                return asset;
            }
            set
            {
                asset = value;
                if (value != null)
                {
                    Location assetLocation = new LocationsManager().Get(value.LocationID);
                    Location prevAssetLoaction = new LocationsManager().Get(value.PrevLocationID);
                    AssetFields = DynamicAssetHelper.AddPropertiesToValuesList(value, assetLocation, prevAssetLoaction);
                }
            }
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
                RaisePropertyChanged(() => AssetName);
            }
        }

        /// <summary>
        /// Stays empty until both DynamicAssetInfo and Asset are set, which normally happens in
        /// GetAssetInfoResult.
        /// </summary>
        public string AssetName
        {
            get
            {
                if (DynamicAssetInfo != null && Asset != null)
                {
                    return DisplayTextProvider.GetDisplayText(Asset, DynamicAssetInfo);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Requires an asset and a cached dynamic configuration with GPS enabled. It gates the map
        /// drawer item and the map restore in RestoreChildView.
        /// </summary>
        public bool CanOpenMap
        {
            get
            {
                return Asset != null && AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo != null && AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo.GpsConfigurationEnabled;
            }
        }

        /// <summary>
        /// Key under which SaveInstanceState stores the asset ID and RestoreInstanceState reads it
        /// back.
        /// </summary>
        public class InstantKeys
        {
            public const string AssetId = "AssetId";
        }

        /// <summary>
        /// Navigation input. RefreshableViewModel is the caller refreshed on close; OnlineMode
        /// picks the asset provider and is handed on to child screens; RestoreState decides whether
        /// instance state is restored.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public IRefreshableViewModel RefreshableViewModel { get; set; }
            public Asset Asset { get; set; }
            public bool RestoreState { get; set; }
            public bool OnlineMode { get; set; }
            public bool EditIsAllowed { get; set; }
        }

        /// <summary>
        /// The id must parse as an int for progress to start and for the configuration to be
        /// requested. When restoring, the request is made in RestoreInstanceState instead, and its
        /// callback then stops the progress started here.
        /// </summary>
        public AssetDetailsViewModel(string id)
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = true;
            IsRestoreInstanceState = Bag.RestoreState;
            EditIsAllowed = Bag.EditIsAllowed;
            AssetFields = new List<AssetFieldViewModel>();
            readingStarted = false;
            // Online and offline modes use different providers. The same mode is also passed to
            // the location lookups and child screens.
            provider = AssetProviderFactory.GetAssetProvider(Bag.OnlineMode);
            allowFindAsset = true;
            if (Bag?.Asset != null)
            {
                // Assigned to the field rather than the property, so AssetFields stays empty here.
                // The tag lists below still see this asset through the Asset getter.
                asset = Bag.Asset;
            }

            int assetId;

            if (int.TryParse(id, out assetId))
            {
                StartProgress();
                AssetID = assetId;
                if (!IsRestoreInstanceState)
                {
                    AppServiceInfo.Instance.AssetCenterClient.GetDynamicAssetConfiguration(GetAssetInfoResult, true);
                }
            }

            AllAssetEpcs = new List<string>();
            AllAssetUpcs = new List<string>();
            AllAssetBeaconIds = new List<string>();
            MultipleAssetTagsSupport = ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.MultipleAssetTagsSupport ?? false;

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

            // Adds the rows stored for this asset, looked up by ID and GuidID. Example: an asset
            // with Epc "A" whose tag rows hold Epc "A" and "B" yields AllAssetEpcs ["A", "A",
            // "B"].
            if (MultipleAssetTagsSupport && Asset != null)
            {
                foreach (var assetTag in new AssetTagsManager().GetItemsByAssetId(Asset.ID, Asset.GuidID))
                {
                    if (!string.IsNullOrEmpty(assetTag.Epc))
                    {
                        AllAssetEpcs.Add(assetTag.Epc);
                    }
                    if (!string.IsNullOrEmpty(assetTag.Upc))
                    {
                        AllAssetUpcs.Add(assetTag.Upc);
                    }
                    if (!string.IsNullOrEmpty(assetTag.BeaconID))
                    {
                        AllAssetBeaconIds.Add(assetTag.BeaconID);
                    }
                }
            }

            // False when beacon reading is unsupported or when any level of the configuration is
            // null. It controls both beacon drawer items.
            var beaconShow = BeaconReaderFactory.Instance.Supported &&
                             ConfigurationManager.Instance.ApplicationConfiguration != null &&
                             ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null &&
                             ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport;

            // The provider receives a copy of the beacon IDs as they are at this point.
            findMeProvider = FindMeProviderFactory.GetProvider(this, AllAssetBeaconIds.ToArray());

            if (beaconShow)
            {
                // Hides the panel before scanning. The item is enabled only when beacon reading
                // can start and the asset has at least one beacon ID.
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.FindAssetByBeaconTag, async () =>
                   {
                       HidePanel();
                       await FindByBeacon(this);
                   }, () => CanStartBeaconsReading && AllAssetBeaconIds.Any(), "BeaconIcon.png") { });
            }

            // Enablement is passed as lambdas, so permissions are read each time the predicate
            // runs rather than captured now.
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.TagAsset, DoAssociateTagWithAssetCommand, () => CanAssociateTagWithAsset, "Tags.png") { });
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.InventoryAsset, DoInventoryAssetCommand, () => CanInventoryAsset, "Inventory.png") { });
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.EditAsset, DoEditAssetCommand, () => CanEditAsset, "EditAsset.png") { });

            // Both replacement items share CanReplaceAsset. They differ in whether this asset is
            // the replaced asset or the replacement.
            if (AssetReplacementSupport)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ReplaceThisAsset, DoReplaceThisAssetCommand, () => CanReplaceAsset, "AssetReplacement.png"));
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ReplaceOtherAssetByThis, DoReplaceOtherAssetByThisCommand, () => CanReplaceAsset, "AssetReplacement.png"));
            }

            var capabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
            // Shown only when one of the server capability strings contains the attachments-view
            // marker. Whether it is enabled then depends on the cached attachment permission.
            if (capabilities != null && capabilities.Any(c => c.Contains("DrabeLix.AttachmentsView.v1.0")))
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ManageAttachments, OpenAttachmentsList, () => AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.AllowedAttachImagesToAsset ?? false, "AttachmentsLight.png"));
            }

            // The camera item uses the same attachment permission as the attachments list, because
            // a picture becomes an asset attachment.
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.TakePicture, OpenCamera, () => AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.AllowedAttachImagesToAsset ?? false, "UploadLight.png"));
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ViewAssetOnMap, OpenMap, () => CanOpenMap, "Point.png"));
            // Range and initial value come from the RFID reader factory. Changes are saved with
            // this view model as context, and the slider is enabled only while a reader is
            // connected.
            LeftDrawerItems.Add(new LeftDrawerSliderViewModel(
                Resources.TransmitPower,
                ReaderFactory.Instance.MinTransmitPower,
                ReaderFactory.Instance.MaxTransmitPower,
                ReaderFactory.Instance.CurrentTransmitPower,
                Resources.TransmitPowerDisplayFormat,
                () => ReaderFactory.Instance.CurrentTransmitPower,
                value => ReaderFactory.Instance.SaveTransmitPower(value, this),
                () => ReaderFactory.Instance.IsConnected));

            if (beaconShow)
            {
                // Each side of the range is formatted for display by the beacon factory. A change
                // pushes both bounds at once.
                LeftDrawerItems.Add(new LeftDrawerRangeViewModel(Resources.BeaconRangeFilter, BeaconReaderFactory.Instance.LeftBeaconRangeFilter, BeaconReaderFactory.Instance.RightBeaconRangeFilter,
                    left => BeaconReaderFactory.Instance.FloatValueToDbFormated(left),
                    right => BeaconReaderFactory.Instance.FloatValueToDbFormated(right),
                    () => BeaconReaderFactory.Instance.LeftBeaconRangeFilter,
                    () => BeaconReaderFactory.Instance.RightBeaconRangeFilter,
                    (left, right) => { BeaconReaderFactory.Instance.UpdateFilterValue(left, right); }));
            }

            // Created last because it receives this view model. The read-action properties forward
            // to it.
            geigerCounter = new GeigerCounterProvider(this);

            // The Geiger counter is initialised only when the asset can be found and the device
            // supports it.
            if (AllowFindAsset && geigerCounter.GeigerCounterSupport)
            {
                geigerCounter.InitGeigerCounter();
            }
        }

        /// <summary>
        /// The parent is refreshed only if Refresh ran at least once on this screen. Passing null
        /// data lets the parent reload on its own.
        /// </summary>
        public override void DoClose(bool animated)
        {
            if (Bag != null && Bag.RefreshableViewModel != null && assetWasUpdated)
            {
                Bag.RefreshableViewModel.Refresh(true, null);
            }
            base.DoClose(animated);
        }

        /// <summary>
        /// This asset goes into the Replaced fields. Its tag is Upc when that is non-null,
        /// otherwise Epc, so an empty Upc string still wins over Epc. The method does nothing when
        /// replacement is not allowed or there is no asset. An error is shown only when the main
        /// functions are blocked.
        /// </summary>
        public void DoReplaceThisAssetCommand()
        {
            if (CanReplaceAsset)
            {
                if (MainViewModel.AreMainFunctionsAllowed())
                {
                    if (asset != null)
                    {
                        var bag = new ReplaceAssetViewModel.ViewModelBag
                        {
                            ReplacedAssetId = asset.ID,
                            ReplacedAssetGuidId = asset.GuidID,
                            ReplacedAssetTag = asset.Upc ?? asset.Epc,
                            RefreshableViewModel = this
                        };
                        RequestNavigate<ReplaceAssetViewModel>(bag);
                    }
                }
                else
                {
                    ReportError(Resources.SynchronizationRequired);
                }
            }
        }

        /// <summary>
        /// Mirror of DoReplaceThisAssetCommand, with this asset filling the Replacement fields
        /// instead.
        /// </summary>
        public void DoReplaceOtherAssetByThisCommand()
        {
            if (CanReplaceAsset)
            {
                if (MainViewModel.AreMainFunctionsAllowed())
                {
                    if (asset != null)
                    {
                        var bag = new ReplaceAssetViewModel.ViewModelBag
                        {
                            ReplacementAssetId = asset.ID,
                            ReplacementAssetGuidId = asset.GuidID,
                            ReplacementAssetTag = asset.Upc ?? asset.Epc,
                            RefreshableViewModel = this
                        };
                        RequestNavigate<ReplaceAssetViewModel>(bag);
                    }
                }
                else
                {
                    ReportError(Resources.SynchronizationRequired);
                }
            }
        }

        /// <summary>
        /// The work runs on a thread-pool thread inside LongMethodUserFeedback. The using block
        /// ends the feedback on every path, including the early return after a denied location. The
        /// asset is reloaded from the provider by ID, so the next screen gets current data rather
        /// than the displayed copy.
        /// </summary>
        public void DoAssociateTagWithAssetCommand()
        {
            if (CanAssociateTagWithAsset)
            {
                if (MainViewModel.AreMainFunctionsAllowed())
                {
                    ThreadPool.QueueUserWorkItem(w =>
                        {
                            using (new LongMethodUserFeedback(this))
                            {
                                if (asset != null)
                                {
                                    string error;
                                    // This local shadows the field; this.asset still refers to the
                                    // displayed asset.
                                    Asset asset = provider.GetAsset(this.asset.ID, out error);
                                    if (asset != null)
                                    {
                                        // Permissions are checked against the previous location,
                                        // while the navigation bag below carries the asset's
                                        // current location name and ID.
                                        Location location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(Bag.OnlineMode, asset.PrevLocationID);
                                        if (Location.DenyNavigateToAssetEditViewModel(location, asset))
                                        {
                                            ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, asset));
                                            return;
                                        }

                                        var bag = new AssociationEditViewModel.ViewModelBag
                                        {
                                            Asset = asset,
                                            Location = location,
                                            RefreshableViewModel = this,
                                            OnlineProvider = Bag.OnlineMode,
                                            LocationName = asset.LocationFullName,
                                            LocationId = asset.LocationID
                                        };
                                        RequestNavigate<AssociationEditViewModel>(bag);
                                    }
                                    else
                                    {
                                        ReportError(error);
                                    }
                                }
                            }
                        });
                }
                else
                {
                    ReportError(Resources.SynchronizationRequired);
                }
            }
        }

        /// <summary>
        /// Same flow as DoAssociateTagWithAssetCommand, with two differences: the asset is checked
        /// before the work is queued, and the next screen is asked to open its locations view
        /// directly.
        /// </summary>
        public void DoInventoryAssetCommand()
        {
            if (CanInventoryAsset)
            {
                if (MainViewModel.AreMainFunctionsAllowed())
                {
                    if (asset != null)
                    {
                        ThreadPool.QueueUserWorkItem(w =>
                            {
                                using (new LongMethodUserFeedback(this))
                                {
                                    if (asset != null)
                                    {
                                        string error;
                                        Asset asset = provider.GetAsset(this.asset.ID, out error);
                                        if (asset != null)
                                        {
                                            Location location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(Bag.OnlineMode, asset.PrevLocationID);
                                            if (Location.DenyNavigateToAssetEditViewModel(location, asset))
                                            {
                                                ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, asset));
                                                return;
                                            }
                                            var bag = new AssociationEditViewModel.ViewModelBag
                                            {
                                                Asset = asset,
                                                Location = location,
                                                RefreshableViewModel = this,
                                                OnlineProvider = Bag.OnlineMode,
                                                LocationName = asset.LocationFullName,
                                                LocationId = asset.LocationID,
                                                OpenLocationsViewModelDirectly = true
                                            };
                                            RequestNavigate<AssociationEditViewModel>(bag);
                                        }
                                        else
                                        {
                                            ReportError(error);
                                        }
                                    }
                                }
                            });
                    }
                }
                else
                {
                    ReportError(Resources.SynchronizationRequired);
                }
            }
        }

        /// <summary>
        /// The analytics event is recorded before the permission checks, so it is sent even when
        /// editing is refused.
        /// </summary>
        public void DoEditAssetCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.EditAsset);
            if (CanEditAsset)
            {
                if (MainViewModel.AreMainFunctionsAllowed())
                {
                    ThreadPool.QueueUserWorkItem(w =>
                        {
                            using (new LongMethodUserFeedback(this))
                            {
                                if (asset != null)
                                {
                                    string error;
                                    Asset asset = provider.GetAsset(this.asset.ID, out error);
                                    if (asset != null)
                                    {
                                        // Five string parameters for AssetEditViewModel. The first
                                        // is the online mode and the rest are fixed flags.
                                        // bool.ToString gives "True" or "False".
                                        var param = new Tuple<string, string, string, string, string>(
                                            Bag.OnlineMode.ToString(),
                                            true.ToString(),
                                            true.ToString(),
                                            false.ToString(),
                                            true.ToString());
                                        Location location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(Bag.OnlineMode, asset.PrevLocationID);
                                        if (Location.DenyNavigateToAssetEditViewModel(location, asset))
                                        {
                                            ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, asset));
                                            return;
                                        }
                                        var bag = new AssetEditViewModel.ViewModelBag
                                        {
                                            Asset = asset,
                                            Location = location,
                                            RefreshableViewModel = this
                                        };

                                        RequestNavigate<AssetEditViewModel>(bag, param);
                                    }
                                    else
                                    {
                                        ReportError(error);
                                    }
                                }
                            }
                        });
                }
                else
                {
                    ReportError(Resources.SynchronizationRequired);
                }
            }
        }

        /// <summary>
        /// Needs a non-null Asset. The drawer item guards this through CanOpenMap, and
        /// RestoreChildView checks CanOpenMap before calling.
        /// </summary>
        public void OpenMap()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.OpenMap);
            NavigateToMapViewModel(true, null, Asset.ID);
        }

        /// <summary>
        /// Shows the asset's location on a diagram, labelled with the asset's display text and with
        /// asset counts hidden. It needs a non-null Asset.
        /// </summary>
        public void OpenDiagramView()
        {
            var bag = new AssetsDiagramViewModel.ViewModelBag
            {
                LocationId = Asset.LocationID,
                PointDescription = Asset.DisplayText,
                ShowAssetCount = false
            };
            RequestNavigate<AssetsDiagramViewModel>(bag);
        }

        /// <summary>
        /// When attachments cannot be managed, this reports that the server cannot be reached
        /// instead of navigating.
        /// </summary>
        public void OpenAttachmentsList()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.ManageAttachments);
            if (AttachmentProvider.CanManageAttachments)
            {
                var bag = new AttachmentsListViewModel.ViewModelBag
                {
                    OnlineMode = Bag.OnlineMode,
                    Asset = this.Asset
                };
                RequestNavigate<AttachmentsListViewModel>(bag);
            }
            else
            {
                ReportError(Resources.CannotConnectToServer);
            }
        }

        /// <summary>
        /// An externally supplied OpenCameraResultHandler takes precedence over the default
        /// OpenCameraResult.
        /// </summary>
        public void OpenCamera()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.TakePicture);
            OpenCamera(OpenCameraResultHandler ?? OpenCameraResult);
        }

        /// <summary>
        /// The camera controller is resolved as a service, and its handlers are set before the
        /// source dialog is shown. CameraOpening and CameraClosed are wrapped in null-conditional
        /// lambdas, so the current subscribers are read when the controller fires. Choosing Cancel
        /// does nothing.
        /// </summary>
        public void OpenCamera(Action<string, bool, bool> handler)
        {
            ICameraController cameraController = this.GetService<ICameraController>();
            cameraController.CameraResultHandler = handler;
            cameraController.CameraOpening = () => CameraOpening?.Invoke();
            cameraController.CameraClosed = () => CameraClosed?.Invoke();
            ShowDialog(
                    "Please select image source",
                    () => cameraController.OpenCamera(View), "From Camera",
                    () => cameraController.OpenGalery(View), "From Gallery",
                    () => { }, "Cancel");
        }

        /// <summary>
        /// When set, it receives the image path, a success flag and the from-gallery flag in place
        /// of the default handler.
        /// </summary>
        public Action<string, bool, bool> OpenCameraResultHandler { get; set; }

        /// <summary>
        /// On success, opens the attachment screen with the returned path. The attachment name is
        /// derived from the asset and that path, and IsNew comes from the asset.
        /// </summary>
        public void OpenCameraResult(string data, bool success, bool fromGalery)
        {
            if (success)
            {
                AttachmentsViewModel.ViewModelBag bag = new AttachmentsViewModel.ViewModelBag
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

        #region IRefreshableViewModel

        /// <summary>
        /// The updated flag is set first, so DoClose refreshes the parent even if the reload below
        /// fails. An Asset passed in data is used as is. Otherwise the asset is reloaded by the
        /// current Asset ID, which requires Asset to be non-null here.
        /// </summary>
        public void Refresh(bool initialRefresh, object data)
        {
            assetWasUpdated = true;
            Asset updatedAsset = data as Asset;

            if (updatedAsset == null)
            {
                string error;
                updatedAsset = provider.GetAsset(Asset.ID, out error);
            }

            if (updatedAsset != null)
            {
                Asset = updatedAsset;

                Location location = new LocationsManager().Get(updatedAsset.LocationID);
                Location prevLocation = new LocationsManager().Get(updatedAsset.PrevLocationID);

                AssetFields = DynamicAssetHelper.AddPropertiesToValuesList(updatedAsset, location, prevLocation);
            }
        }

        #endregion IRefreshableViewModel

        /// <summary>
        /// Only the asset ID is saved. RestoreInstanceState rebuilds everything else by requesting
        /// the configuration again.
        /// </summary>
        public override void SaveInstanceState()
        {
            if (Asset != null)
            {
                InstanceState.Add(InstantKeys.AssetId, Asset.ID);
            }
            base.SaveInstanceState();
        }

        /// <summary>
        /// Reopens the map only when all three restore flags are set, a map state was saved for
        /// this screen, and the map can still open. The base restore runs only in that case.
        /// </summary>
        public override void RestoreChildView()
        {
            if (IsSupportInstanceState && IsRestoreInstanceState && IsRestoreChildInstanceView)
            {
                if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssetsMapViewModel))))
                {
                    if (CanOpenMap)
                    {
                        OpenMap();
                        base.RestoreChildView();
                    }
                }
            }
        }

        /// <summary>
        /// The constructor skips the configuration request when restoring, so it is made here. Its
        /// callback, GetAssetInfoResult, then calls RestoreChildView.
        /// </summary>
        public override void RestoreInstanceState()
        {
            if (InstanceState.ContainsKey(InstantKeys.AssetId))
            {
                AssetID = InstanceState.GetInt(InstantKeys.AssetId);
            }
            AppServiceInfo.Instance.AssetCenterClient.GetDynamicAssetConfiguration(GetAssetInfoResult, true);
            base.RestoreInstanceState();
        }

        /// <summary>
        /// Stops the progress started in the constructor. When the server returns no configuration,
        /// it falls back to the local asset configuration. The displayed asset is a clone of the
        /// Bag asset, which the Asset setter turns into fields before any child view is restored.
        /// </summary>
        private void GetAssetInfoResult(DynamicAssetConfiguration dynamicAssetConfiguration)
        {
            StopProgress();
            DynamicAssetInfo = dynamicAssetConfiguration;
            if (DynamicAssetInfo == null)
            {
                DynamicAssetInfo = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration;
            }

            if (Bag != null && Bag.Asset != null)
            {
                Asset = (Asset)Bag.Asset.Clone();
            }
            RestoreChildView();
        }

        /// <summary>
        /// The base stop always runs. Only a manual stop, not a timeout, also stops find-me
        /// scanning; failures there are logged and swallowed so the stop still completes.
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
                catch (Exception ex)
                {
                    Log.Error("Cannot stop beacons reading.", ex);
                }
            }
        }

        /// <summary>
        /// Does nothing when the asset cannot be found. Otherwise it defaults to the asset's single
        /// UPC, EPC and beacon ID and replaces each with the full list when that list is non-empty.
        /// It ignores the caller's tag arrays, forces find mode on and passes false for the
        /// listener flag.
        /// </summary>
        public override void InitializeReaders(bool skeepBeaconInitializationWhenInUse = false,
            bool upc = true,
            bool epc = true,
            bool findMode = false,
            string[] upcs = null,
            string[] epcs = null,
            string[] beaconIDs = null,
            bool doNotOvrrideEventListeners = false,
            bool initRfidReaderSettings = true)
        {
            if (AllowFindAsset)
            {
                // When a list is empty, the fallback one-element array holds the asset's null or
                // empty value for that tag type.
                var tempUpcs = new[]
                {
                    Asset.Upc
                };
                var tempEpcs = new[]
                {
                    Asset.Epc
                };
                var beaconIDs2 = new[]
                {
                    Asset.BeaconID
                };
                if (AllAssetUpcs.Any())
                {
                    tempUpcs = AllAssetUpcs.ToArray();
                }
                if (AllAssetEpcs.Any())
                {
                    tempEpcs = AllAssetEpcs.ToArray();
                }
                if (AllAssetBeaconIds.Any())
                {
                    beaconIDs2 = AllAssetBeaconIds.ToArray();
                }
                base.InitializeReaders(skeepBeaconInitializationWhenInUse, upc, epc, true, tempUpcs, tempEpcs, beaconIDs2, false);
            }
        }

        /// <summary>
        /// Same tag selection as InitializeReaders, for the RFID reader only, with find mode forced
        /// on.
        /// </summary>
        public override void InitializeRfidReader(bool findMode, bool upc = true, bool epc = true, string[] upcs = null, string[] epcs = null, bool doNotOvrrideEventListeners = false, bool initReaderSettings = true)
        {
            if (AllowFindAsset)
            {
                var tempUpcs = new[]
                {
                    Asset.Upc
                };
                var tempEpcs = new[]
                {
                    Asset.Epc
                };
                if (AllAssetUpcs.Any())
                {
                    tempUpcs = AllAssetUpcs.ToArray();
                }
                if (AllAssetEpcs.Any())
                {
                    tempEpcs = AllAssetEpcs.ToArray();
                }
                base.InitializeRfidReader(true, upc, epc, tempUpcs, tempEpcs);
            }
        }

        /// <summary>
        /// Matches the guard in the init methods, so readers are disposed only when they could have
        /// been initialised.
        /// </summary>
        public override void DisposeReaders(bool doNotDisposeBeaconWhenInUse = false, bool stopReading = true)
        {
            if (AllowFindAsset)
            {
                base.DisposeReaders(doNotDisposeBeaconWhenInUse, stopReading);
            }
        }

        /// <summary>
        /// Runs only when beacon reading can start. It shows progress for two seconds before the
        /// scan, then starts a find-me scan configured for the platform. The scan callback hides
        /// the progress and starts beacon reading with the beacon it reports.
        /// </summary>
        public static async Task FindByBeacon(AssetDetailsViewModel viewModel)
        {
            if (viewModel.CanStartBeaconsReading)
            {
                viewModel.StartProgress();
                await Task.Delay(TimeSpan.FromSeconds(2)); 
                await viewModel.findMeProvider.StartScanningCommand(FindMe.FindMeWithGapConfiguration(viewModel.iOS), async readiBeacon =>
                {
                    viewModel.StopProgress();
                    viewModel.StartBeaconsReading(readiBeacon);
                });
            }
        }

        /// <summary>
        /// Tags are processed on a thread-pool thread. Tags with an empty ID are skipped, and
        /// ignored tags stop the progress before being skipped.
        /// </summary>
        protected override void OnTagsRead(List<ITag> tags)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                if (tags != null)
                {
                    foreach (var tag in tags)
                    {
                        bool found = false;
                        if (!string.IsNullOrEmpty(tag.ID))
                        {
                            if (IgnoreTag(tag))
                            {
                                StopProgress();
                                continue;
                            }

                            // Without the Geiger counter, the distance readouts are updated from
                            // every beacon before its ID is checked. A beacon counts as found only
                            // when its ID matches case-insensitively and its proximity is known.
                            // With the Geiger counter, only matching beacons with a non-zero RSSI
                            // are fed to it.
                            if (tag is BeaconReaderFactory.BeaconTag)
                            {
                                // Beacon tags are read through RfidTag to obtain their signal
                                // strength.
                                double? rssiValue = (tag as RfidTag).Rssi;

                                if (!GeigerCounterSupport)
                                {
                                    var beaconTag = tag as BeaconReaderFactory.BeaconTag;
                                    // Accuracy is a distance estimate computed per platform, while
                                    // Distance is the RSSI expressed as a percentage.
                                    Accuracy = BeaconReaderFactory.Instance.CalculateDistance(rssiValue, iOS);
                                    Proximity = beaconTag.Device.Proximity.ToString();
                                    Distance = BeaconReaderFactory.Instance.RssiToPercentage(rssiValue);
                                    Rssi = rssiValue ?? 0;
                                    found = AllAssetBeaconIds.Any(item => string.Equals(item, tag.ID, StringComparison.OrdinalIgnoreCase)) &&
                                        beaconTag.Device.Proximity != BeaconProximity.Unknown;
                                }
                                else
                                {
                                    if (!AllAssetBeaconIds.Any(item => string.Equals(item, tag.ID, StringComparison.OrdinalIgnoreCase)))
                                    {
                                        continue;
                                    }

                                    if (rssiValue.HasValue && rssiValue.Value != 0)
                                    {
                                        geigerCounter.AddTagRead(rssiValue);
                                    }
                                }
                            }
                            else if (tag is RfidTag)
                            {
                                // The EPC match is exact and case-sensitive. Unlike the beacon
                                // branch, the RSSI is passed on even when it is null.
                                if (AllAssetEpcs.Contains(tag.ID))
                                {
                                    double? rssiValue = (tag as RfidTag).Rssi;
                                    geigerCounter.AddTagRead(rssiValue);
                                }
                            }
                            else if (tag is BarcodeTag)
                            {
                                // A barcode only produces a beep; it does not update the distance
                                // readouts.
                                found = AllAssetUpcs.Any(item => item == tag.ID);
                            }

                            // A found tag beeps only when the Geiger counter is not in use,
                            // because that counter gives its own feedback.
                            if (found)
                            {
                                if (!GeigerCounterSupport)
                                {
                                    AudioPlayer.Instance.RfIdTagBeep();
                                }
                                continue;
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// The readouts are reset, and Accuracy -1 makes RssiText show the short form.
        /// ReadingStarted is true only when the asset has an EPC or beacon ID, so an asset with
        /// only UPCs never shows reading as started.
        /// </summary>
        protected override void OnTagsReadStarted()
        {
            Distance = 0;
            Rssi = 0;
            Accuracy = -1;
            Proximity = string.Empty;
            ReadingStarted = Bag?.Asset != null && (AllAssetEpcs.Any() || AllAssetBeaconIds.Any());
            geigerCounter?.OnTagsReadStarted();
        }

        /// <summary>
        /// Applies the same reset as the start handler and marks reading as stopped. Unlike the
        /// start handler, it calls geigerCounter without a null check.
        /// </summary>
        protected override void OnTagsReadCompleted()
        {
            Distance = 0;
            Rssi = 0;
            Accuracy = -1;
            Proximity = string.Empty;
            ReadingStarted = false;
            geigerCounter.OnTagsReadCompleted();
        }
    }
}
