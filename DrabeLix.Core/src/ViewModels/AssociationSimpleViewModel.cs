/*
 * Drives a screen that links an asset to its tags. The user scans a serial number by barcode or
 * OCR, a UPC barcode, an RFID EPC or a beacon, in any order. Scans are routed through TryToGetData
 * to lookups that run on the thread pool inside LongMethodUserFeedback. Each lookup fills the
 * shared Asset, SerialNumber, Upc, Epc and BeaconID state and then calls TryToSaveChanges. Once an
 * asset, a UPC and an EPC or beacon are all known, the association is saved (optionally with
 * inventory), added to an undo list, and the state is cleared by ResetData. UpdateCurrentAction
 * recomputes the prompt after each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Plugins.Location;
using CytaNo.Components.TagReader;
using DrabeLix.Client;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Providers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Devices;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Core.Interfaces;
using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;

namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// Undo list items are built with a reference to this view model, which is why it implements
    /// IAssociationsUndoViewModel.
    /// </summary>
    public class AssociationSimpleViewModel : BaseViewModel, IAssociationsUndoViewModel
    {
        public const string CanUndoPropertyName = "CanUndo";

        /// <summary>
        /// Fixed at construction; picks the online or offline providers for assets, undo and
        /// locations, and is passed on to the asset details screen.
        /// </summary>
        private readonly bool onlineProvider;
        private BarcodeScannerUtil barcodeScanner;
        private string locationName;
        private bool inventoryAsset;
        private string serialNumber;
        private string upc;
        private string epc;
        private string beaconID;
        private List<AssetFieldViewModel> assetFields;
        private IAssociationAssetProvider assetProvider;
        private IAssociationsUndoAssetProvider undoAssetProvider;
        private AssociationAction currentAction;
        private DynamicFieldConfiguration field;
        /// <summary>
        /// Holds the latest batch from OnTagsRead until OnTagsReadCompleted consumes it, then it is
        /// set back to null.
        /// </summary>
        private List<ITag> readedTags;
        private List<AssociationsUndoItemViewModel> associatedAssets;
        private int selectedItemsCount;
        /// <summary>
        /// Holds the display text produced from BeaconID, not the raw ID.
        /// </summary>
        private string beaconIDFormated;

        /// <summary>
        /// The parameters arrive as strings. bool.Parse accepts only "True" or "False" (any case),
        /// and int.Parse needs a valid integer; either call throws on other input before anything
        /// else is set up.
        /// </summary>
        public AssociationSimpleViewModel(string onlineProviderStr, string locationName, string locationIdStr)
        {
            IsSupportInstanceState = true;
            onlineProvider = bool.Parse(onlineProviderStr);
            AssociatedAssets = new List<AssociationsUndoItemViewModel>();

            // The provider depends on the online flag, the configured asset load mode and whether
            // multiple tags per asset are supported.
            assetProvider = AssetProviderFactory.GetAssociationAssetProvider(onlineProvider, ConfigurationManager.Instance.ApplicationConfiguration.AssetsLoadMode, ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.MultipleAssetTagsSupport);
            undoAssetProvider = AssetProviderFactory.GetAssociationsUndoAssetProvider(onlineProvider);

            // LocationId must be set before Initialize, because Initialize's background work
            // passes it to the provider.
            LocationName = string.Format("Location:{0}", locationName);
            LocationId = int.Parse(locationIdStr);
            SelectedItemsCount = 0;

            // Titles are passed as lambdas, so drawer text follows CurrentAction. The barcode item
            // is always added; OCR only when OcrSupport is set; the inventory toggle only for
            // users who can inventory.
            LeftDrawerItems.Add(new LeftDrawerViewModel(() => ScanBarcodeButtonTitle, StartScanningBarcode, () => true, "BarcodeScanner.png", false));
            if (OcrSupport)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(() => ScanOcrButtonTitle, () => StartScanningOcr(BarcodeScanned), () => true, "BarcodeScanner.png", false));
            }
            if (AppServiceInfo.Instance.User.CanInventory)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.InventoryDuringAssociation,() => InventoryAsset, value => InventoryAsset = value, "Inventory.png", null, false));
            }
            // The slider covers the reader's min-to-max transmit power range, starts at the
            // current value, and is enabled only while a reader is connected.
            LeftDrawerItems.Add(new LeftDrawerSliderViewModel(Resources.TransmitPower,
                ReaderFactory.Instance.MinTransmitPower, ReaderFactory.Instance.MaxTransmitPower,
                ReaderFactory.Instance.CurrentTransmitPower, Resources.TransmitPowerDisplayFormat,
                ()=> ReaderFactory.Instance.CurrentTransmitPower,
                value => ReaderFactory.Instance.SaveTransmitPower(value, this), () => ReaderFactory.Instance.IsConnected, true));
            // Toggles whether one trigger pull scans a barcode during association; the current
            // value is read from the reader settings for the active reader type.
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanBarcodeOnSingleTriggerPull,
                () => new ReaderSettingsManager().GetTriggerPullModeForAssociation(ReaderFactory.Instance.ReaderType),
                ReaderFactory.Instance.ChangeTriggerPullModeForAssociation, "TagReadIcon.png", () => ReaderFactory.Instance.IsConnected, true));

            // Runs last so the drawer items exist before the field titles and the background
            // initialization are set.
            Initialize();
        }

        public BarcodeScannerUtil BarcodeScanner
        {
            // Created lazily from the View. DoClose clears the field, so the next access after
            // closing builds a new scanner.
            get { return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View)); }
        }

        public List<AssetFieldViewModel> AssetFields
        {
            get { return assetFields; }
            // AssetPresent is derived here, and five notifications are raised because AssetHidden
            // and both undo flags depend on it. For example, ResetData assigns an empty list, so
            // AssetPresent becomes false and the undo list shows if AssociatedAssets has items.
            set
            {
                assetFields = value;
                AssetPresent = assetFields != null && assetFields.Count > 0;
                RaisePropertyChanged(() => AssetFields);
                RaisePropertyChanged(() => AssetPresent);
                RaisePropertyChanged(() => AssetHidden);
                RaisePropertyChanged(() => UndoAssetsPresent);
                RaisePropertyChanged(() => UndoAssetsHidden);
            }
        }

        public List<AssociationsUndoItemViewModel> AssociatedAssets
        {
            get { return associatedAssets; }
            set
            {
                associatedAssets = value;
                RaisePropertyChanged(() => AssociatedAssets);
            }
        }

        public string SerialNumberFieldTitle { get; set; }
        public string SerialNumberFieldFormatedTitle { get; set; }

        public string UpcFieldTitle { get; set; }
        /// <summary>
        /// ScanUpcOrEpc, Saving and LoadingAsset all fall through to the UPC-only title.
        /// </summary>
        public string ScanBarcodeButtonTitle
        {
            get
            {
                if (CurrentAction == AssociationAction.ScanSerialNumberOrUpcOrEpc)
                {
                    return string.Format("Scan '{0}' or '{1}'", SerialNumberFieldTitle, UpcFieldTitle);
                }
                return CurrentAction == AssociationAction.ScanSerialNumber
                        ? string.Format("Scan '{0}'", SerialNumberFieldTitle)
                        : string.Format("Scan '{0}'", UpcFieldTitle);
            }
        }

        /// <summary>
        /// Follows the same action mapping as ScanBarcodeButtonTitle, with an OCR wording.
        /// </summary>
        public string ScanOcrButtonTitle
        {
            get
            {
                if (CurrentAction == AssociationAction.ScanSerialNumberOrUpcOrEpc)
                {
                    return string.Format("Scan with OCR '{0}' or '{1}'", SerialNumberFieldTitle, UpcFieldTitle);
                }
                return CurrentAction == AssociationAction.ScanSerialNumber
                        ? string.Format("Scan with OCR '{0}'", SerialNumberFieldTitle)
                        : string.Format("Scan with OCR '{0}'", UpcFieldTitle);
            }
        }

        public Asset Asset { get; set; }
        public bool AssetPresent { get; set; }
        public bool AssetHidden
        {
            get { return !AssetPresent; }
        }

        /// <summary>
        /// The undo list is shown only while no asset is loaded and at least one association has
        /// been made on this screen.
        /// </summary>
        public bool UndoAssetsPresent
        {
            get { return !AssetPresent && AssociatedAssets.Count > 0; }
        }

        public bool UndoAssetsHidden
        {
            get { return !UndoAssetsPresent; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set
            {
                serialNumber = value;
                RaisePropertyChanged(() => SerialNumber);
            }
        }

        public string Upc
        {
            get { return upc; }
            set
            {
                upc = value;
                RaisePropertyChanged(() => Upc);
            }
        }

        public string Epc
        {
            get { return epc; }
            set
            {
                epc = value;
                RaisePropertyChanged(() => Epc);
            }
        }

        public string BeaconID
        {
            get { return beaconID; }
            // Also pushes the raw value into BeaconIDFormated, whose setter converts it to display
            // text, so both bindings update.
            set
            {
                beaconID = value;
                RaisePropertyChanged(() => BeaconID);
                BeaconIDFormated = beaconID;
            }
        }

        public string BeaconIDFormated
        {
            get { return beaconIDFormated; }
            // Stores the converted display text rather than the assigned value.
            set 
            { 
                beaconIDFormated = DisplayTextProvider.GetBeaconIDDisplayText(value); 
                RaisePropertyChanged(() => BeaconIDFormated);
            }
        }

        public int LocationId { get; set; }

        public string LocationName
        {
            get { return locationName; }
            set
            {
                locationName = value;
                RaisePropertyChanged(() => LocationName);
            }
        }

        public bool InventoryAsset
        {
            get { return inventoryAsset; }
            // Every assignment sends an analytics event, including the one made when Initialize
            // restores the saved setting.
            set
            {
                inventoryAsset = value;
                GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", inventoryAsset ? GaResources.InventoryDuringAssociationOn : GaResources.InventoryDuringAssociationOff);
                RaisePropertyChanged(() => InventoryAsset);
            }
        }

        public AssociationAction CurrentAction
        {
            get { return currentAction; }
            // ActionText is computed from CurrentAction, so its change is raised here too.
            set
            {
                currentAction = value;
                RaisePropertyChanged(() => CurrentAction);
                RaisePropertyChanged(() => ActionText);
            }
        }

        public string ActionText
        {
            get { return GetActionText(); }
        }

        /// <summary>
        /// Derived from SelectedItemsCount; that setter raises CanUndo whenever the count changes.
        /// </summary>
        public bool CanUndo
        {
            get { return SelectedItemsCount > 0; }
        }

        public int SelectedItemsCount
        {
            get { return selectedItemsCount; }
            set
            {
                selectedItemsCount = value;
                RaisePropertyChanged(() => SelectedItemsCount);
                RaisePropertyChanged(() => CanUndo);
            }
        }
        /// <summary>
        /// A new command is built on every read; its can-execute check reads CanUndo at the time it
        /// is called.
        /// </summary>
        public IMvxCommand UndoAssociationCommand
        {
            get
            {
                return new MvxRelayCommand(DoUndoAssociationCommand, () => CanUndo);
            }
        }

        public object SelectItemCommand
        {
            get { return new MvxRelayCommand<AssociationsUndoItemViewModel>(DoSelectItemCommand); }
        }

        /// <summary>
        /// Opens the offline asset details for the tapped undo item, passing two false flags and
        /// the online flag as strings.
        /// </summary>
        public void DoSelectItemCommand(AssociationsUndoItemViewModel item)
        {
            if (item == null || item.Asset == null)
            {
                ReportError(Resources.AssetIsNotSelected);
                return;
            }

            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.ShowAssetDetails); 
            RequestNavigate<OfflineAssetDetailsViewModel>(new OfflineAssetDetailsViewModel.ViewModelBag { Asset = item.Asset }, new OfflineAssetDetailsViewModel.ShowParameters(false.ToString(), false.ToString(), onlineProvider.ToString()));
        }

        /// <summary>
        /// Collects the IDs of checked undo items and asks for confirmation; "No" does nothing and
        /// "Yes" starts UnndoAssociations. For example, with three items where IDs 5 and 9 are
        /// checked, ids becomes [5, 9].
        /// </summary>
        public void DoUndoAssociationCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.UndoAssociation); 
            if (AssociatedAssets == null || AssociatedAssets.Count == 0)
            {
                ReportInfo(Resources.AssetIsNotSelected);
                return;
            }

            List<int> ids = new List<int>();
            foreach (var item in AssociatedAssets)
            {
                if (item.CheckedState)
                {
                    ids.Add(item.Asset.ID);
                }
            }
            if (ids.Count == 0)
            {
                ReportInfo(Resources.AssetIsNotSelected);
                return;
            }
            ShowDialog(Resources.UndoAssociationConfirmationMessage, () => { }, Resources.No, () => UnndoAssociations(ids), Resources.Yes);
        }

        /// <summary>
        /// Clears all scan state. With Asset, Upc, Epc and BeaconID all null, UpdateCurrentAction
        /// always lands on ScanSerialNumberOrUpcOrEpc.
        /// </summary>
        public void ResetData()
        {
            Asset = null;
            SerialNumber = null;
            Upc = null;
            Epc = null;
            BeaconID = null;
            AssetFields = new List<AssetFieldViewModel>();
            UpdateCurrentAction();
        }

        /// <summary>
        /// Releases the scanner and provider and saves the inventory toggle, which Initialize reads
        /// back the next time the screen opens.
        /// </summary>
        public override void DoClose(bool animated)
        {
            barcodeScanner = null;
            assetProvider = null;
            Asset = null;
            field = null;

            new DrabeLixSettingManager().SaveInventorySettings(InventoryAsset);
            
            base.DoClose(animated);
        }

        /// <summary>
        /// A completed scan passed here is always treated as an RFID tag.
        /// </summary>
        public void DoScanTagComplete(string tag)
        {
            if (string.IsNullOrEmpty(tag))
            {
                ReportInfo(Resources.TagWasNotRead);
            }
            else
            {
                TryToGetData(tag, TagType.Rfid);
            }
        }

        public void StartScanningBarcode()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.StartScanningBarcode); 
            HidePanel();
            BarcodeScanner.StartScanning(BarcodeScanned);
        }

        /// <summary>
        /// Barcode and OCR results are tagged as UPC, but TryToGetData can still use them as a
        /// serial number, depending on what is already known.
        /// </summary>
        public void BarcodeScanned(ScanResultEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Barcode))
            {
                ReportInfo(Resources.TagWasNotRead);
            }
            else
            {
                TryToGetData(e.Barcode, TagType.Upc);
            }
        }

        /// <summary>
        /// Only the most recent batch is kept; it is processed when the read completes.
        /// </summary>
        protected override void OnTagsRead(List<ITag> tags)
        {
            readedTags = tags;
        }

        /// <summary>
        /// Exactly one tag with a non-empty ID is required; empty reads and multi-tag reads are
        /// reported and the prompt is refreshed.
        /// </summary>
        protected override void OnTagsReadCompleted()
        {
            if (readedTags == null || readedTags.Count == 0 || string.IsNullOrEmpty(readedTags[0].ID))
            {
                ReportInfo(Resources.TagWasNotRead);
                UpdateCurrentAction();
                return;
            }

            if (readedTags.Count > 1)
            {
                ReportInfo(Resources.ManyTagsWereReadAtOnce);
                readedTags = null;
                UpdateCurrentAction();
                return;
            }
            var tag = readedTags[0];
            readedTags = null;

            // The tag is routed by its runtime type. Barcodes send their UPC, beacons their ID and
            // RFID tags their EPC; any other tag type is dropped without a message.
            if (tag is BarcodeTag)
            {
                var upc = (tag as BarcodeTag).Upc;
                TryToGetData(upc, TagType.Upc);
            }
            else if(tag is BeaconReaderFactory.BeaconTag)
            {
                TryToGetData((tag as BeaconReaderFactory.BeaconTag).ID, TagType.Beacon);
            }
            else if (tag is RfidTag)
            {
                TryToGetData((tag as RfidTag).Epc, TagType.Rfid);
            }
        }

        /// <summary>
        /// Titles come from the asset configuration synchronously. Provider setup and loading the
        /// settings run in the background, using the current location as both the location and the
        /// single-item location list.
        /// </summary>
        private void Initialize()
        {
            field = AssetContext.Instance.AssetConfiguration.GetSerialNumberField();
            if (field != null)
            {
                SerialNumberFieldTitle = field.Title;
                SerialNumberFieldFormatedTitle = string.Format("{0}:", field.Title);
            }
            var upcField = AssetContext.Instance.AssetConfiguration.Upc;
            UpcFieldTitle = upcField.Title;

            ThreadPool.QueueUserWorkItem(wait =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    assetProvider.Initialize(LocationId, new List<int>{LocationId}, AppServiceInfo.Instance.AssetCenterClient.Capabilities);
                    var settings = new DrabeLixSettingManager().Get();
                    // Inventory is switched on only when a saved setting exists, it is true, and
                    // the user may inventory.
                    InventoryAsset = settings.InventoryDuringAssociation != null && AppServiceInfo.Instance.User.CanInventory &&  (bool)settings.InventoryDuringAssociation;
                    UpdateCurrentAction();
                }
            });
        }

        /// <summary>
        /// RFID scans always look up an association. For other scans, the routing depends on state.
        /// With nothing known yet, the tag is tried first as an association and then as a serial
        /// number. With an asset loaded and Upc or Epc still missing, it is looked up as an
        /// association. Otherwise the code falls through: with no asset it is a serial number
        /// search, and with an asset plus both Upc and Epc it is an association lookup.
        /// </summary>
        private void TryToGetData(string tag, TagType tagType)
        {
            if (tagType == TagType.Rfid)
            {
                GetAssociation(tag, tagType);
                return;
            }
            else
            {
                if (Asset == null && string.IsNullOrEmpty(Upc) && string.IsNullOrEmpty(Epc))
                {
                    GetAssetOrTagAssociation(tag, tagType);
                    return;
                }
                else if (Asset != null)
                {
                    if (string.IsNullOrEmpty(Upc) || string.IsNullOrEmpty(Epc))
                    {
                        GetAssociation(tag, tagType);
                        return;
                    }
                }
            }

            // Reached when no asset is loaded but Upc or Epc is already known. Example: an RFID
            // scan filled Upc and Epc, so the next barcode is taken as the serial number.
            if (Asset == null)
            {
                GetAssetBySerialNumber(tag);
            }
            else
            {
                GetAssociation(tag, tagType);
            }
        }

        /// <summary>
        /// Sets LoadingAsset immediately, then in the background checks whether the tag is already
        /// associated. If it is not, it searches assets by the tag and takes the first result.
        /// </summary>
        private void GetAssetOrTagAssociation(string tag, TagType tagType)
        {
            CurrentAction = AssociationAction.LoadingAsset;
            if (!string.IsNullOrEmpty(tag))
            {
                ThreadPool.QueueUserWorkItem(wait =>
                {
                    using (new LongMethodUserFeedback(this))
                    {
                        string errorMessage;
                        // Passes asset ID 0 when no asset is loaded.
                        var result = assetProvider.GetAssetAssociation(tag, tagType, Asset == null ? 0 : Asset.ID, out errorMessage);
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            // On a provider error, all scanned values are cleared before the
                            // prompt is refreshed.
                            ReportError(errorMessage);
                            Upc = null;
                            Epc = null;
                            BeaconID = null;
                            ResetData();
                            UpdateCurrentAction();
                            return;
                        }
                        if (result != null)
                        {
                            Upc = result.Upc;
                            Epc = result.Epc;
                            if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
                            {
                                BeaconID = result.BeaconID;
                            }
                            // This only saves when an asset is also loaded; otherwise the prompt
                            // moves on to asking for the serial number.
                            TryToSaveChanges();
                        }
                        else
                        {
                            // Sets the tag as the search filter before the first page of assets is
                            // requested.
                            assetProvider.Prepare(tag, true);
                            var assets = assetProvider.GetAssets(new PaginationInfo { CurrentPageNumber = 0 }, ConfigurationManager.Instance.ApplicationConfiguration.SortAssetType, false, out errorMessage);
                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                                ReportError(errorMessage);
                            }
                            else if (assets != null && assets.Count > 0)
                            {
                                SerialNumber = tag;
                                // Only the first match is used, even if several assets were
                                // returned.
                                Asset = assets[0];
                                Location prevLocation = LocationProviderFactory.GetLocationWithAssetFieldPermissions(onlineProvider, Asset.PrevLocationID);
                                AssetFields = DynamicAssetHelper.AddPropertiesToValuesList(Asset, null, prevLocation);
                                TryToSaveChanges();
                            }
                            else
                            {
                                ReportInfo(Resources.NoItemsWereFound);
                            }
                        }
                        UpdateCurrentAction();
                    }
                });
            }
            else
            {
                UpdateCurrentAction();
            }
        }

        /// <summary>
        /// Works like the search half of GetAssetOrTagAssociation. When nothing is found, ResetData
        /// also discards any UPC, EPC or beacon already scanned.
        /// </summary>
        private void GetAssetBySerialNumber(string scannedSerialNumber)
        {
            CurrentAction = AssociationAction.LoadingAsset;
            if (!string.IsNullOrEmpty(scannedSerialNumber))
            {
                ThreadPool.QueueUserWorkItem(wait =>
                {
                    using (new LongMethodUserFeedback(this))
                    {
                        assetProvider.Prepare(scannedSerialNumber, true);
                        string errorMessage;
                        var tmpItems = assetProvider.GetAssets(new PaginationInfo { CurrentPageNumber = 0 }, ConfigurationManager.Instance.ApplicationConfiguration.SortAssetType, false, out errorMessage);
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            ReportError(errorMessage);
                        }
                        else if (tmpItems != null && tmpItems.Count > 0)
                        {
                            SerialNumber = scannedSerialNumber;
                            Asset = tmpItems[0];
                            Location prevLocation = LocationProviderFactory.GetLocationWithAssetFieldPermissions(onlineProvider, Asset.PrevLocationID);
                            AssetFields = DynamicAssetHelper.AddPropertiesToValuesList(Asset,null, prevLocation);
                            TryToSaveChanges();
                        }
                        else
                        {
                            ResetData();
                            ReportInfo(string.Format(Resources.AssetBySerialNumberWasNotFound, field.Title, scannedSerialNumber));
                        }
                        UpdateCurrentAction();
                    }
                });
            }
            else
            {
                UpdateCurrentAction();
            }
        }

        /// <summary>
        /// Looks up which UPC, EPC and beacon belong to the scanned tag. On failure the tag values
        /// are cleared but the loaded asset is kept; on success they are copied and a save is
        /// attempted.
        /// </summary>
        private void GetAssociation(string tag, TagType tagType)
        {
            ThreadPool.QueueUserWorkItem(wait =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    string errorMessage;
                    var result = assetProvider.GetAssetAssociation(tag, tagType, Asset == null ? 0 : Asset.ID, out errorMessage);
                    if (result == null)
                    {
                        // The message names the tag kind: "Upc" for UPC, "BeaconID" for beacon,
                        // and "Epc" for anything else.
                        errorMessage = string.Format(Resources.AssociationWasNotFound, tagType == TagType.Upc ? "Upc" : (tagType == TagType.Beacon ? "BeaconID" : "Epc"), tag);
                    }
                    if (!string.IsNullOrEmpty(errorMessage) || result == null)
                    {
                       ReportInfo(errorMessage);
                        Upc = null;
                        Epc = null;
                        BeaconID = null;
                        return;
                    }

                    Upc = result.Upc;
                    Epc = result.Epc;
                    // The beacon ID is copied only when beacon devices are supported, so otherwise
                    // BeaconID keeps its previous value.
                    if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
                    {
                        BeaconID = result.BeaconID;
                    }
                    TryToSaveChanges();
                }
            });
        }

        /// <summary>
        /// Saves only when an asset and a UPC are present, along with an EPC or a beacon ID.
        /// Example: Asset set, Upc "A1", Epc empty, BeaconID "B" leads to a save; with BeaconID
        /// also empty, nothing happens.
        /// </summary>
        public void TryToSaveChanges()
        {
            if (Asset != null && !string.IsNullOrEmpty(Upc))
            {
                if (!string.IsNullOrEmpty(Epc) || !string.IsNullOrEmpty(BeaconID))
                {
                    DoSaveChangesCommand();
                }
            }
        }

        /// <summary>
        /// Writes to the provider only if at least one scanned value differs from the asset and is
        /// non-empty. A validation failure returns without ResetData, so the scanned values stay
        /// for another try. Every other path ends in ResetData.
        /// </summary>
        public void DoSaveChangesCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Save); 
            CurrentAction = AssociationAction.Saving;
            if (Asset == null)
            {
                ReportError(string.Format(Resources.SerialNumberFieldNeeded, field.Title));
                ResetData();
                return;
            }

            // Example: if Asset.Upc is "X", a Upc of "X" or null gives false and a Upc of "Y"
            // gives true; the same rule applies to the EPC and beacon checks.
            bool upcUpdateNeeded = Asset.Upc != Upc && !string.IsNullOrEmpty(Upc);
            bool epcUpdateNeeded = Asset.Epc != Epc && !string.IsNullOrEmpty(Epc);
            bool beaconIdUpdateNeeded = Asset.BeaconID != BeaconID && !string.IsNullOrEmpty(BeaconID);
            if (upcUpdateNeeded || epcUpdateNeeded || beaconIdUpdateNeeded)
            {
                string errorMessage;
                if (!assetProvider.ValidateAssociation(Upc, Epc, BeaconID, Asset.ID, out errorMessage))
                {
                    ReportError(errorMessage);
                    UpdateCurrentAction();
                    return;
                }
                Asset.Epc = Epc;
                if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
                {
                    Asset.BeaconID = BeaconID;
                }
                // Truncates to the configured UPC length. Example: length 10 and a 12-character
                // Upc keeps the first 10 characters and reports it. A negative length skips
                // truncation.
                var upcLength = GetUpcLength();
                if (Upc != null && Upc.Length > upcLength && upcLength >= 0)
                {
                    ReportInfo(string.Format(Resources.UpcValueTruncated, upcLength, Asset.UpcTitle()));
                    Asset.Upc = Upc.Substring(0, upcLength);
                }
                else
                {
                    Asset.Upc = Upc;
                }

                // Associates the asset with this location and user, optionally inventories it, and
                // passes the last known geolocation.
                assetProvider.AssociateAndInventoryAsset(Asset, LocationId, AppServiceInfo.Instance.User.ID, InventoryAsset, MvxBaseGeoLocationWatcher.LastGeoLocation, true, out errorMessage);
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    ReportError(errorMessage);
                }
                else
                {
                    AssociatedAssets.Add(new AssociationsUndoItemViewModel(this, Asset));
                    // A new list instance is assigned so that the setter raises a change and bound
                    // views pick up the added item.
                    AssociatedAssets = AssociatedAssets.ToList();
                    ReportInfo(Resources.OperationWasSuccessfullyCommited);
                }
                ResetData();
            }   
            else
            {
                ResetData();
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance. It guards copying the undo IDs, rebuilding
        /// AssociatedAssets and UpdateCurrentAction.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// Runs in the background. The undo list is pruned of the given IDs, and the selection
        /// count is reset, whether or not the provider reports an error; the message shown depends
        /// on that error. Items with a null Asset are dropped from the list as well.
        /// </summary>
        private void UnndoAssociations(List<int> ids)
        {
            ThreadPool.QueueUserWorkItem(wait =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    string errorMessage;
                    List<int> tmpIds;
                    lock (locker)
                    {
                        tmpIds = ids.ToList();
                    }
                    undoAssetProvider.UndoAssociations(tmpIds, out errorMessage);
                    lock (locker)
                    {
                        SelectedItemsCount = 0;
                        var tempAssociations = new List<AssociationsUndoItemViewModel>();
                        foreach (var item in AssociatedAssets)
                        {
                            if (item.Asset != null && !tmpIds.Contains(item.Asset.ID))
                            {
                                tempAssociations.Add(item);
                            }
                        }
                        AssociatedAssets = tempAssociations;
                    }
                    ResetData();
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        ReportInfo(Resources.OperationWasSuccessfullyCommited);
                    }
                    else
                    {
                        ReportError(errorMessage);
                    }
                }
            });
        }

        /// <summary>
        /// Chooses the next prompt. An asset with Upc or Epc missing gives ScanUpcOrEpc. Without an
        /// asset or serial number, but with a UPC plus an EPC or beacon, it gives ScanSerialNumber.
        /// Otherwise it gives ScanSerialNumberOrUpcOrEpc. Example: Asset null, Upc "U", Epc empty
        /// and BeaconID "B" gives ScanSerialNumber.
        /// </summary>
        private void UpdateCurrentAction()
        {
            lock (locker)
            {
                CurrentAction = AssociationAction.ScanSerialNumberOrUpcOrEpc;

                if (Asset != null)
                {
                    if (string.IsNullOrEmpty(Upc) || string.IsNullOrEmpty(Epc))
                    {
                        CurrentAction = AssociationAction.ScanUpcOrEpc;
                        return;
                    }
                }
                if (Asset == null || string.IsNullOrEmpty(SerialNumber))
                {
                    if (!string.IsNullOrEmpty(Upc) && (!string.IsNullOrEmpty(Epc) || !string.IsNullOrEmpty(BeaconID)))
                    {
                        CurrentAction = AssociationAction.ScanSerialNumber;
                        return;
                    }
                }
                CurrentAction = AssociationAction.ScanSerialNumberOrUpcOrEpc;
            }
        }

        /// <summary>
        /// Maps CurrentAction to the prompt text; ScanUpcOrEpc is handled by the default branch.
        /// </summary>
        private string GetActionText()
        {
            switch (CurrentAction)
            {
                case AssociationAction.ScanSerialNumberOrUpcOrEpc:
                    return string.Format(Resources.SerialNumberFieldOrUpcOrEpcNeeded, field.Title, Asset.UpcTitle());
                case AssociationAction.ScanSerialNumber:
                    return string.Format(Resources.SerialNumberFieldNeeded, field.Title);
                case AssociationAction.Saving:
                    return "Saving changes...";
                case AssociationAction.LoadingAsset:
                    return "Getting asset...";
                default:
                    return string.Format(Resources.UpcOrEpcFieldsNeeded, Asset.UpcTitle());
            }
        }

        /// <summary>
        /// The steps of the association flow, used both for the prompt text and for the scan button
        /// titles.
        /// </summary>
        public enum AssociationAction
        {
            ScanSerialNumberOrUpcOrEpc,
            ScanSerialNumber,
            ScanUpcOrEpc,
            Saving,
            LoadingAsset
        }

        /// <summary>
        /// Reads the maximum UPC length from the UPC field configuration, treated as a string
        /// field.
        /// </summary>
        private static int GetUpcLength()
        {
            var upc = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.Upc as StringFieldConfiguration;
            return upc.Length;
        }
    }
}
