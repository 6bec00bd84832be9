/*
 * Runs a two-step asset replacement: the user supplies a tag for the asset being replaced (first)
 * and for its replacement (second), and each is looked up on a background thread through
 * OnlineReplaceAssetProvider, which is also given the other side's code and IDs. After every
 * successful lookup the dynamic asset configuration is fetched, and if both assets are then loaded
 * but CanReplaceAsset is false the second is dropped. Replacing asks for confirmation, optionally
 * captures a GPS fix, sends the request, reports the outcome and clears both assets. The
 * ignoreTagReading gate closes when a tag is passed on and reopens when a lookup or dialog
 * finishes. Instance state keeps the scanned barcodes and edit flags so that a restore replays the
 * lookups and reopens the edit screen.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Plugins.Location;
using CytaNo.Components.TagReader;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Utils;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Configuration;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.ViewModels {
    public class ReplaceAssetViewModel: BaseBagViewModel<ReplaceAssetViewModel.ViewModelBag>, IRefreshableViewModel {
        /// <summary>
        /// Receives the ID of the first acceptable tag from each batch read while the gate is open;
        /// set to null in DoClose.
        /// </summary>
        public Action<string> TagScanned {get; set;}

        /// <summary>
        /// Keys under which SaveInstanceState stores, and RestoreInstanceState reads back, the two
        /// scanned barcodes and the two edit flags.
        /// </summary>
        public class InstantKeys {
            public const string FirstScanedBarcode = "FirstScanedBarcode";
            public const string SecondScanedBarcode = "SecondScanedBarcode";
            public const string FirstEditAsset = "FirstEditAsset";
            public const string SecondEditAsset = "SecondEditAsset";
        }

        /// <summary>
        /// Navigation parameters. DataBind uses the Replaced* values when ReplacedAssetId is set,
        /// otherwise the Replacement* values, never both. RestoreState decides whether saved
        /// instance state is replayed, and RefreshableViewModel is refreshed on close after a
        /// successful replacement.
        /// </summary>
        public class ViewModelBag : IViewModelBag {
            public IRefreshableViewModel RefreshableViewModel {get; set;}
            public bool RestoreState {get; set;}
            public int? ReplacedAssetId {get; set;}
            public int? ReplacementAssetId {get; set;}
            public Guid ReplacedAssetGuidId {get; set;}
            public Guid ReplacementAssetGuidId {get; set;}
            public string ReplacedAssetTag {get; set;}
            public string ReplacementAssetTag {get; set;}
        }

        public class CanStartReplacementOperationEventArgs: EventArgs {
            public string Message {get; set;}
        }

        /// <summary>
        /// Created on first access, bound to the View current at that moment, and reused
        /// afterwards.
        /// </summary>
        public BarcodeScannerUtil BarcodeScanner {
            get {
                return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View));
            }
        }

        public Asset FirstAsset {get; set;}
        /// <summary>
        /// The setter keeps FirstAsset in step, converting the compact asset or setting it to null,
        /// and then raises every first-side change notification. Assigning null therefore clears
        /// both the compact and the full asset.
        /// </summary>
        public CompactAsset FirstComactAsset {
            get { return firstComactAsset; }
            set {
                firstComactAsset = value;
                FirstAsset = (value != null) ? AssetConverter.ToAsset(value) : null;
                UpdateReplacedAssetProperties();
            }
        }

        public Asset SecondAsset {get; set;}
        public CompactAsset SecondComactAsset {
            get { return secondComactAsset; }
            set {
                secondComactAsset = value;
                SecondAsset = (value != null) ? AssetConverter.ToAsset(value) : null;
                UpdateReplacementAssetProperties();
            }
        }

        /// <summary>
        /// Shows the prompt text until both the asset and DynamicAssetInfo are known, so a found
        /// asset keeps showing the prompt until GetAssetInfoResult stores the configuration.
        /// </summary>
        public string FirstAssetName {
            get {
                if (DynamicAssetInfo != null && FirstComactAsset != null)
                    return provider.GetAssetDisplayName(FirstAsset, FirstComactAsset, DynamicAssetInfo);

                return Resources.ScanAssetToBeReplaced;
            }
        }

        public string SecondAssetName {
            get {
                if (DynamicAssetInfo != null && SecondComactAsset != null)
                    return provider.GetAssetDisplayName(SecondAsset, SecondComactAsset, DynamicAssetInfo);

                return Resources.ScanReplacementAsset;
            }
        }

        public bool FirstAssetPresent {
            get { return DynamicAssetInfo != null && FirstComactAsset != null; }
        }

        /// <summary>
        /// Always the exact complement of FirstAssetPresent.
        /// </summary>
        public bool FirstAssetEmpty {
            get { return DynamicAssetInfo == null || FirstComactAsset == null; }
        }

        public bool SecondAssetPresent {
            get { return DynamicAssetInfo != null && SecondComactAsset != null; }
        }

        public bool SecondAssetEmpty {
            get { return DynamicAssetInfo == null || SecondComactAsset == null; }
        }

        public bool CanCancelOperation {
            get { return FirstAssetPresent || SecondAssetPresent; }
        }

        /// <summary>
        /// True only when both assets are loaded and they differ, either by two non-blank, unequal
        /// EPCs or by unequal UPCs. Example: EPCs "A" and "A" with UPCs "1" and "2" gives true
        /// through the UPC test, while blank EPCs and two null UPCs give false because null equals
        /// null.
        /// </summary>
        public bool CanReplaceAsset {
            get {
                return FirstComactAsset != null
                    && SecondComactAsset != null
                    && ((!String.IsNullOrWhiteSpace(FirstComactAsset.Epc) && !String.IsNullOrWhiteSpace(SecondComactAsset.Epc) && FirstComactAsset.Epc != SecondComactAsset.Epc) || FirstComactAsset.Upc != SecondComactAsset.Upc);
            }
        }

        /// <summary>
        /// Editing needs the provider setting to be on and the converted full Asset, not just the
        /// compact one.
        /// </summary>
        public bool CanEditFirstAsset {
            get { return provider.EditDuringReplacementAllowed && FirstAsset != null; }
        }

        public bool CanEditSecondAsset {
            get { return provider.EditDuringReplacementAllowed && SecondAsset != null; }
        }

        public DynamicAssetConfiguration DynamicAssetInfo {get; set;}

        /// <summary>
        /// When this is false, ReplaceAsset skips the geo watcher and goes straight to
        /// ReplaceAssetWithoutGpsCapturing.
        /// </summary>
        public bool CanCaptureGpsForReplacement {
            get { return DynamicAssetInfo != null && DynamicAssetInfo.GpsConfigurationEnabled && DynamicAssetInfo.CaptureGpsDuringReplacement; }
        }

        private readonly IMvxGeoLocationWatcher geoWatcher;
        private readonly OnlineReplaceAssetProvider provider;

        private CompactAsset firstComactAsset;
        private CompactAsset secondComactAsset;
        /// <summary>
        /// The last barcode passed to each lookup, saved in instance state so that
        /// RestoreInstanceState can replay the lookup.
        /// </summary>
        private string firstScanedBarcode;
        private string secondScanedBarcode;
        /// <summary>
        /// Records which side an edit screen was opened for, so RestoreChildView can reopen the
        /// same one.
        /// </summary>
        private bool firstEditAsset;
        private bool secondEditAsset;
        private BarcodeScannerUtil barcodeScanner;
        /// <summary>
        /// Volatile because lookup threads and dialog callbacks reopen it while OnTagsRead reads
        /// it.
        /// </summary>
        private volatile bool ignoreTagReading;
        /// <summary>
        /// Set when the GPS fix is coarser than allowed; shown once after the success message
        /// closes, then cleared.
        /// </summary>
        private string additionalReplacementMessage;
        /// <summary>
        /// Set only by a successful replacement; it makes DoClose refresh the calling view model.
        /// </summary>
        private bool dirty;

        #region Commands

        /// <summary>
        /// Each get returns a new command; the can-execute lambdas read the current property values
        /// each time they run.
        /// </summary>
        public IMvxCommand ScanFirstBarcodeCommand {
            get { return new MvxRelayCommand(DoScanFirstBarcode); }
        }

        public IMvxCommand ScanSecondBarcodeCommand {
            get { return new MvxRelayCommand(DoScanSecondBarcode); }
        }

        public IMvxCommand ReplaceAssetCommand {
            get {
                return new MvxRelayCommand(DoReplaceAsset,
                    () => CanReplaceAsset);
            }
        }

        public IMvxCommand CleanCommand {
            get { return new MvxRelayCommand(DoClean); }
        }

        public IMvxCommand EditFirstAssetCommand {
            get {
                return new MvxRelayCommand(DoEditFirstAsset,
                    () => CanEditFirstAsset);
            }
        }

        public IMvxCommand EditSecondAssetCommand {
            get {
                return new MvxRelayCommand(DoEditSecondAsset,
                    () => CanEditSecondAsset);
            }
        }

        #endregion

        /// <summary>
        /// Bag.RestoreState decides whether saved state is replayed. When it is not, the shared
        /// InstanceStateContext is cleared so state left by an earlier screen is not restored here.
        /// The provider must exist before DataBind, which may start a lookup.
        /// </summary>
        public ReplaceAssetViewModel() {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = true;
            IsRestoreInstanceState = Bag.RestoreState;

            if (!IsRestoreInstanceState) {
                InstanceStateContext.Instance.Clear();
            }

            AllowTagReading();
            geoWatcher = this.GetService<IMvxGeoLocationWatcher>();
            provider = new OnlineReplaceAssetProvider();
            DataBind();
        }

        /// <summary>
        /// Preloads at most one side from the bag, looking it up by tag, numeric ID and GUID.
        /// </summary>
        private void DataBind() {
            if (Bag != null && Bag.ReplacedAssetId != null) {
                GetFirstAsset(Bag.ReplacedAssetTag, Bag.ReplacedAssetId, Bag.ReplacedAssetGuidId);
            } else if (Bag != null && Bag.ReplacementAssetId != null) {
                GetSecondAsset(Bag.ReplacementAssetTag, Bag.ReplacementAssetId, Bag.ReplacementAssetGuidId);
                return;
            }
        }

        /// <summary>
        /// Called by the edit screen, which receives this view model as its RefreshableViewModel.
        /// It re-raises both sides' notifications so edits to the shared Asset objects appear; both
        /// arguments are ignored.
        /// </summary>
        public void Refresh(bool initialRefresh, object data) {
            UpdateReplacedAssetProperties();
            UpdateReplacementAssetProperties();
        }

        /// <summary>
        /// Drops the TagScanned subscriber and refreshes the caller only after a successful
        /// replacement. The reference is then cleared, so the caller is refreshed at most once.
        /// </summary>
        public override void DoClose(bool animated) {
            TagScanned = null;

            if (dirty) {
                if(Bag.RefreshableViewModel != null) {
                    Bag.RefreshableViewModel.Refresh(true, null);
                    Bag.RefreshableViewModel = null;
                }
            }

            base.DoClose(animated);
        }

        /// <summary>
        /// The panel is hidden before scanning starts; the scanner result goes to
        /// ScanFirstBarcodeComplete.
        /// </summary>
        public void DoScanFirstBarcode() {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.StartScanningBarcode);
            HidePanel();
            BarcodeScanner.StartScanning(ScanFirstBarcodeComplete);
        }

        public void DoScanSecondBarcode() {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.StartScanningBarcode);
            HidePanel();
            BarcodeScanner.StartScanning(ScanSecondBarcodeComplete);
        }

        /// <summary>
        /// Wraps a raw tag string in ScanResultEventArgs so it takes the same path as a barcode
        /// scan.
        /// </summary>
        public void DoScanFirstBarcodeComplete(string tag) {
            var scanResult = new ScanResultEventArgs { Barcode = tag };
            ScanFirstBarcodeComplete(scanResult);
        }

        public void DoScanSecondBarcodeComplete(string tag) {
            var scanResult = new ScanResultEventArgs { Barcode = tag };
            ScanSecondBarcodeComplete(scanResult);
        }

        /// <summary>
        /// "No" only reopens tag reading, while "Yes" runs ReplaceAsset. The question text uses the
        /// current display names of both sides.
        /// </summary>
        public void DoReplaceAsset() {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.ReplaceAsset);
            ShowDialog("Do you want to replace asset: " + FirstAssetName + " with asset: " + SecondAssetName + "?",
                AllowTagReading,
                Resources.No,
                ReplaceAsset,
                Resources.Yes);
        }

        /// <summary>
        /// The setters clear both full assets as well. The barcodes are emptied so that a later
        /// save and restore does not replay old lookups.
        /// </summary>
        public void DoClean() {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Cancel);

            FirstComactAsset = null;
            SecondComactAsset = null;

            firstScanedBarcode = String.Empty;
            secondScanedBarcode = String.Empty;
            firstEditAsset = false;
            secondEditAsset = false;
            AllowTagReading();

            UpdateReplacedAssetProperties();
            UpdateReplacementAssetProperties();
        }

        /// <summary>
        /// The flags record which side is being edited for a later restore. The edit screen
        /// receives the full Asset and this view model as its refresh target. The hint sets
        /// useOriginalAssetStr to true and the other four values to false, all passed as strings.
        /// </summary>
        public void DoEditFirstAsset() {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.EditAsset);

            firstEditAsset = true;
            secondEditAsset = false;

            var presentationHint = new { onlineProviderStr = bool.FalseString, commitChangesStr = bool.FalseString, useOriginalAssetStr = bool.TrueString, isNewAssetStr = bool.FalseString, updateAssetStr = bool.FalseString };

            RequestNavigate<AssetEditViewModel>(new AssetEditViewModel.ViewModelBag {
                Asset = FirstAsset,
                RefreshableViewModel = this
            }, presentationHint);
        }

        public void DoEditSecondAsset() {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.EditAsset);
            firstEditAsset = false;
            secondEditAsset = true;

            var presentationHint = new { onlineProviderStr = bool.FalseString, commitChangesStr = bool.FalseString, useOriginalAssetStr = bool.TrueString, isNewAssetStr = bool.FalseString, updateAssetStr = bool.FalseString };

            RequestNavigate<AssetEditViewModel>(new AssetEditViewModel.ViewModelBag {
                Asset = SecondAsset,
                RefreshableViewModel = this
            }, presentationHint);
        }

        /// <summary>
        /// Closes the gate so OnTagsRead drops every batch until AllowTagReading is called.
        /// </summary>
        public void DenyTagReading() {
            ignoreTagReading = true;
        }

        public void AllowTagReading() {
            ignoreTagReading = false;
        }

        #region Instant

        /// <summary>
        /// The four values are added before the base class saves.
        /// </summary>
        public override void SaveInstanceState() {
            InstanceState.Add(InstantKeys.FirstScanedBarcode, firstScanedBarcode);
            InstanceState.Add(InstantKeys.SecondScanedBarcode, secondScanedBarcode);
            InstanceState.Add(InstantKeys.FirstEditAsset, firstEditAsset);
            InstanceState.Add(InstantKeys.SecondEditAsset, secondEditAsset);
            base.SaveInstanceState();
        }

        /// <summary>
        /// Reopens the edit screen only while restoring, when an AssetEditViewModel child key was
        /// saved and editing is allowed. GetFirstAsset and GetSecondAsset call this after each
        /// lookup, so the screen reopens once the needed asset is loaded. The first side wins, and
        /// the return stops the second from opening as well.
        /// </summary>
        public override void RestoreChildView() {
            if (IsSupportInstanceState && IsRestoreInstanceState && IsRestoreChildInstanceView
                && InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssetEditViewModel))) && provider.EditDuringReplacementAllowed) {
                if(firstEditAsset && FirstAsset != null){
                    DoEditFirstAsset();
                    base.RestoreChildView();
                    return;
                }

                if(!firstEditAsset && SecondAsset != null){
                    DoEditSecondAsset();
                    base.RestoreChildView();
                }
            }
        }

        /// <summary>
        /// The edit flags are restored before the barcodes because replaying a barcode starts a
        /// lookup that ends in RestoreChildView, which reads those flags. An empty saved barcode
        /// only reopens tag reading.
        /// </summary>
        public override void RestoreInstanceState() {
            if (InstanceState.ContainsKey(InstantKeys.FirstEditAsset))
                firstEditAsset = InstanceState.GetBoolean(InstantKeys.FirstEditAsset);

            if(InstanceState.ContainsKey(InstantKeys.SecondEditAsset))
                secondEditAsset = InstanceState.GetBoolean(InstantKeys.SecondEditAsset);

            if (InstanceState.ContainsKey(InstantKeys.FirstScanedBarcode))
                ScanFirstBarcodeComplete(new ScanResultEventArgs { Barcode = InstanceState.GetString(InstantKeys.FirstScanedBarcode) });

            if (InstanceState.ContainsKey(InstantKeys.SecondScanedBarcode))
                ScanSecondBarcodeComplete(new ScanResultEventArgs { Barcode = InstanceState.GetString(InstantKeys.SecondScanedBarcode) });

            base.RestoreInstanceState();
        }

        #endregion

        /// <summary>
        /// Handles at most one tag per batch: the first with a non-empty ID that IgnoreTag accepts.
        /// The gate is closed before TagScanned runs, so later reads are dropped until the lookup
        /// or dialog reopens it. Rejected tags stop the progress indicator and are skipped.
        /// </summary>
        protected override void OnTagsRead(List<ITag> tags) {
            if (ignoreTagReading) {
                return;
            }

            if (tags != null) {
                foreach (var tag in tags) {
                    if (!String.IsNullOrEmpty(tag.ID)) {
                        if (IgnoreTag(tag)) {
                            StopProgress();
                            continue;
                        }

                        DenyTagReading();

                        if(TagScanned != null) {
                            TagScanned(tag.ID);
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The barcode is stored even when it is empty, so a cancelled scan is saved too. An empty
        /// barcode reopens reading without a lookup.
        /// </summary>
        private void ScanFirstBarcodeComplete(ScanResultEventArgs e) {
            firstScanedBarcode = e.Barcode;

            if (String.IsNullOrEmpty(e.Barcode)) {
                AllowTagReading();
                return;
            }
            GetFirstAsset(e.Barcode, null, Guid.Empty);
        }

        private void ScanSecondBarcodeComplete(ScanResultEventArgs e) {
            secondScanedBarcode = e.Barcode;

            if (String.IsNullOrEmpty(e.Barcode)) {
                AllowTagReading();
                return;
            }
            GetSecondAsset(e.Barcode, null, Guid.Empty);
        }

        /// <summary>
        /// Runs on the thread pool. The tag is passed both as the search tag and as the replaced
        /// code, together with the second asset's code, which is its UPC, or its EPC when the UPC
        /// is blank, and its IDs. Example: a second asset with UPC " " and EPC "E1" sends "E1".
        /// </summary>
        private void GetFirstAsset(string tag, int? assetId, Guid assetGuidId) {
            ThreadPool.QueueUserWorkItem((w) => {
                StartProgress();
                FindAssetForReplacementResult result =
                    provider.FindAssetForReplacement(
                        tag,
                        tag,
                        SecondComactAsset != null ?
                            String.IsNullOrWhiteSpace(SecondComactAsset.Upc) ? SecondComactAsset.Epc : SecondComactAsset.Upc
                            : String.Empty,
                        assetId,
                        assetGuidId,
                        assetId,
                        SecondComactAsset != null ? SecondComactAsset.ID : (int?)null,
                        assetGuidId,
                        SecondComactAsset != null ? SecondComactAsset.GuidID : Guid.Empty);

                // Assigned before the error checks, so a failed lookup clears any first asset
                // loaded earlier.
                FirstComactAsset =  (result != null && result.Success) ? result.Asset : null;

                // Called on failure too; the checks inside decide whether anything opens.
                RestoreChildView();

                // A null result is reported as a server error, and reading reopens when the dialog
                // closes.
                if (result == null) {
                    StopProgress();
                    ReportError("The server returned an unexpected error. Please try again. If the problem persists please contact support.", AllowTagReading);
                    return;
                }

                // The server's message is used only when Success is false and the message is
                // non-empty; a successful result with no asset gets the generic "No results" text.
                if (result.Asset == null || !result.Success) {
                    StopProgress();
                    ReportError(result.Success == false && !string.IsNullOrEmpty(result.Message) ? result.Message : "No results found for tag '" + (tag ?? string.Empty) + "'.", AllowTagReading);
                    return;
                }

                // The configuration is fetched after every successful lookup; GetAssetInfoResult
                // then stops progress and runs the same-asset check.
                GetAssetInfoResult(provider.GetDynamicAssetConfiguration());
            });
        }

        /// <summary>
        /// Mirrors GetFirstAsset: the tag goes in the replacement-code position, and the first
        /// asset's code and IDs fill the replaced positions.
        /// </summary>
        private void GetSecondAsset(string tag, int? assetId, Guid assetGuidId) {
            ThreadPool.QueueUserWorkItem((w) => {
                StartProgress();
                FindAssetForReplacementResult result =
                    provider.FindAssetForReplacement(
                        tag,
                        FirstComactAsset != null ?
                            String.IsNullOrWhiteSpace(FirstComactAsset.Upc) ? FirstComactAsset.Epc : FirstComactAsset.Upc
                            : String.Empty,
                        tag,
                        assetId,
                        assetGuidId,
                        FirstComactAsset != null ? FirstComactAsset.ID : (int?)null,
                        assetId,
                        FirstComactAsset != null ? FirstComactAsset.GuidID : Guid.Empty,
                        assetGuidId);

                SecondComactAsset = (result != null && result.Success) ? result.Asset : null;

                RestoreChildView();

                if (result == null) {
                    StopProgress();
                    ReportError("The server returned an unexpected error. Please try again. If the problem persists please contact support.", AllowTagReading);
                    return;
                }

                if (result.Asset == null || !result.Success) {
                    StopProgress();
                    ReportError(result.Success == false && !string.IsNullOrEmpty(result.Message) ? result.Message : "No results found for tag '" + (tag ?? string.Empty) + "'.", AllowTagReading);
                    return;
                }

                GetAssetInfoResult(provider.GetDynamicAssetConfiguration());
            });
        }

        /// <summary>
        /// A null configuration keeps the previous one. When both assets are loaded but
        /// CanReplaceAsset is false, the second is always the one dropped, whichever side was
        /// scanned last. Example: both have UPC "123" and blank EPCs, so the second is cleared.
        /// </summary>
        private void GetAssetInfoResult(DynamicAssetConfiguration result) {
            if(result != null){
                DynamicAssetInfo = result;
            }

            StopProgress();

            if (FirstComactAsset != null && SecondComactAsset != null &&
                !CanReplaceAsset) {
                SecondComactAsset = null;
                ReportError(Resources.AssetAreSame, AllowTagReading);
            } else {
                AllowTagReading();
            }

            UpdateReplacedAssetProperties();
            UpdateReplacementAssetProperties();
        }

        /// <summary>
        /// Stops the watcher and shows the error message, or the error code when there is no
        /// message. Closing the dialog continues the replacement without GPS.
        /// </summary>
        private void FindGeoLocationError(MvxLocationError error) {
            StopProgress();
            geoWatcher.Stop();
            ReportError(error.ErrorMessage ?? error.Code.ToString(), ReplaceAssetWithoutGpsCapturing);
        }

        /// <summary>
        /// The accuracy limit comes from the dynamic configuration, or from the global asset
        /// configuration when none is loaded. A limit of 0 or less disables the check. Example:
        /// with a limit of 50 and a reported accuracy of 80, no coordinates are sent and the
        /// warning is queued. Within the limit, the coordinates are attached and the accuracy is
        /// truncated to an int.
        /// </summary>
        private void GeoLocationFound(MvxGeoLocation location) {
            geoWatcher.Stop();

            if (location != null) {
                var request = new AssetReplacementRequest {
                    ReplacedUpc = String.IsNullOrWhiteSpace(FirstComactAsset.Upc) ? FirstComactAsset.Epc : FirstComactAsset.Upc,
                    ReplacementUpc = String.IsNullOrWhiteSpace(SecondComactAsset.Upc) ? SecondComactAsset.Epc : SecondComactAsset.Upc
                };

                var minGpsAccuracy = DynamicAssetInfo != null ? DynamicAssetInfo.MinGpsAccuracy : AssetContext.Instance.AssetConfiguration.MinGpsAccuracy;

                if (minGpsAccuracy > 0 && location.Coordinates.Accuracy > minGpsAccuracy) {
                    additionalReplacementMessage = Resources.GPSAccuracyWarning;
                }
                else {
                    request.Accuracy = (int)location.Coordinates.Accuracy;
                    request.Latitude = location.Coordinates.Latitude;
                    request.Longitude = location.Coordinates.Longitude;
                }

                ReplaceAssetResult(provider.ReplaceAsset(request, FirstAsset, SecondAsset));
            } else {
                // With no location, the error dialog's close callback sends the replacement
                // without coordinates.
                StopProgress();
                ReportError(Resources.CanNotFindGeoLocation, ReplaceAssetWithoutGpsCapturing);
            }
        }

        /// <summary>
        /// Runs on the thread pool. The geo watcher is started on the main thread with the stored
        /// GPS settings, and its callbacks continue the flow. Without GPS capture, the request is
        /// sent directly from the worker thread.
        /// </summary>
        private void ReplaceAsset() {
            ThreadPool.QueueUserWorkItem(w => {
                if (CanCaptureGpsForReplacement) {
                    StartProgress();
                    InvokeOnMainThread(() => {
                        var settings = new GpsSettingManager().Get();
                        geoWatcher.Start(new MvxGeoLocationOptions {
                            EnableHighAccuracy = settings.EnableHighAccuracy,
                            MaximumAge = settings.MaximumAge,
                            Timeout = settings.Timeout,
                            MinAccuracy = DynamicAssetInfo != null ? DynamicAssetInfo.MinGpsAccuracy : AssetContext.Instance.AssetConfiguration.MinGpsAccuracy
                        }, GeoLocationFound, FindGeoLocationError);
                    });
                }
                else {
                    ReplaceAssetWithoutGpsCapturing();
                }
            });
        }

        /// <summary>
        /// Sends only the two codes, using the UPC or the EPC when the UPC is blank. It runs on the
        /// worker thread or from a dialog close callback.
        /// </summary>
        private void ReplaceAssetWithoutGpsCapturing() {
            StartProgress();

            var request = new AssetReplacementRequest {
                ReplacedUpc = String.IsNullOrWhiteSpace(FirstComactAsset.Upc) ? FirstComactAsset.Epc : FirstComactAsset.Upc,
                ReplacementUpc = String.IsNullOrWhiteSpace(SecondComactAsset.Upc) ? SecondComactAsset.Epc : SecondComactAsset.Upc
            };

            ReplaceAssetResult(provider.ReplaceAsset(request, FirstAsset, SecondAsset));
        }

        /// <summary>
        /// On success, the caller is marked for refresh and both names go into the message before
        /// the assets are cleared. Closing that message reopens reading and shows any queued GPS
        /// warning once. Both assets are cleared in every outcome, so the next replacement starts
        /// empty.
        /// </summary>
        private void ReplaceAssetResult(AssetReplacementResult result) {
            StopProgress();

            if (result != null) {
                if(result.Success){
                    dirty = true;
                    Action onClose = () => {
                        AllowTagReading();

                        if (!String.IsNullOrEmpty(additionalReplacementMessage)) {
                            ReportInfo(additionalReplacementMessage);
                            additionalReplacementMessage = null;
                        }
                    };

                    ReportInfo("Asset: '" +
                        provider.GetAssetDisplayName(FirstAsset, FirstComactAsset, DynamicAssetInfo) +
                        "' was replaced with: '" +
                        provider.GetAssetDisplayName(SecondAsset, SecondComactAsset, DynamicAssetInfo) + "'", onClose);
                }else{
                    ReportError(result.Message, AllowTagReading);
                }
            } else {
                ReportError("The server returned an unexpected error. Please try again. If the problem persists please contact support.", AllowTagReading);
            }

            FirstComactAsset = null;
            SecondComactAsset = null;
        }

        /// <summary>
        /// Raises every notification that depends on the first asset, including the shared
        /// CanReplaceAsset and CanCancelOperation. The names also depend on DynamicAssetInfo, so
        /// GetAssetInfoResult calls this again after the configuration is stored.
        /// </summary>
        private void UpdateReplacedAssetProperties() {
            RaisePropertyChanged(() => FirstAssetName);
            RaisePropertyChanged(() => FirstAssetPresent);
            RaisePropertyChanged(() => FirstAssetEmpty);
            RaisePropertyChanged(() => CanReplaceAsset);
            RaisePropertyChanged(() => CanEditFirstAsset);
            RaisePropertyChanged(() => CanCancelOperation);
        }

        /// <summary>
        /// The second-side counterpart of UpdateReplacedAssetProperties, raising the same shared
        /// notifications.
        /// </summary>
        private void UpdateReplacementAssetProperties() {
            RaisePropertyChanged(() => SecondAssetName);
            RaisePropertyChanged(() => SecondAssetPresent);
            RaisePropertyChanged(() => SecondAssetEmpty);
            RaisePropertyChanged(() => CanReplaceAsset);
            RaisePropertyChanged(() => CanEditSecondAsset);
            RaisePropertyChanged(() => CanCancelOperation);
        }
    }
}
