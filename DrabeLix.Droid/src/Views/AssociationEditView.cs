/*
 * Asset association editing screen. OnViewModelSet builds the editable and read-only property
 * sections through an AssetEditProvider wrapper and adjusts the RFID row layout. OnResume hooks
 * the view model's beacon handler and UPC delegate and starts the readers, and OnPause and
 * OnDestroy undo these steps. Barcode scanner results arrive through OnActivityResult, and scanned
 * UPCs can be written into the focused edit field via TryAssignUpcToFocusedField, which the view
 * model may call from any thread.
 */
namespace DrabeLix.Droid.Views
{
    using System;
    using System.Threading;

    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using Cirrious.MvvmCross.ViewModels;

    using DrabeLix.Common;
    using static DrabeLix.Core.Devices.BeaconReaderFactory;
    using DrabeLix.Core.ViewModels;
    using DrabeLix.Plugins.BarcodeScanner;
    using DrabeLix.Plugins.BarcodeScanner.Droid;
    using DrabeLix.Plugins.RestSharp;

    using Orientation = Android.Widget.Orientation;

    using DrabeLix.Droid.Controls;
    using DrabeLix.Droid.Providers;

    using DrabeLix.Core.GoogleAnalytics;

    using Resource = DrabeLix.Droid.Resource;

    [Activity(ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.StateHidden)]
    
    public class AssociationEditView : BaseView<AssociationEditViewModel>, IBarcodeScannerActivity
    {
        #region Constructors and Destructors

        /// <summary>
        /// Static, so UPC assignment is serialised across every instance of this view.
        /// </summary>
        private static readonly object Locker = new object();

        private AssetEditProvider provider;

        private LinearLayout assetEditLinearLayout;

        #endregion

        #region Properties

        public IBarcodeScanner BarcodeScanner => this.ViewModel.BarcodeScanner.BarcodeScanner;

        private LinearLayout AssetEditLinearLayout => this.assetEditLinearLayout
                                                      ?? (this.assetEditLinearLayout = this.FindViewById(Resource.Id.lnAssetEdit) as LinearLayout);

        #endregion

        #region Public Methods and Operators

        public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
        {
            BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
        }

        /// <summary>
        /// Invoked when the device physical back button is clicked.
        /// </summary>
        public override void OnBackPressed()
        {
            this.ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Back);

            // Base OnBackPressed is not called; navigation is left to DoBack.
            this.DoBack(false);
        }

        #endregion

        #region Methods

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {

    	    // Every activity result goes to the scanner helper first, whatever its request code.
    	    this.RaiseOnBarcodeScanned(requestCode, resultCode, data);

            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnViewModelSet()
        {
            this.SetContentView(Resource.Layout.AssociationEdit);

            // Created before base.OnViewModelSet and disposed in OnDestroy.
            this.provider = new AssetEditProvider(this.ViewModel.AssetEditProvider);

            base.OnViewModelSet();

            // A null or empty list hides the whole section instead of building an empty one; the
            // read-only section below follows the same rule with an "Operational Status" title.
            if (this.ViewModel.AssetProperties == null || this.ViewModel.AssetProperties.Count == 0)
            {
                this.FindViewById(Resource.Id.LExtendedProperties).Visibility = ViewStates.Gone;
            }
            else
            {
                this.provider.CreateAssetPropertiesView(string.Empty, Resource.Id.LExtendedProperties, this.ViewModel.AssetProperties, this);
            }

            if (this.ViewModel.AssetReadonlyProperties == null || this.ViewModel.AssetReadonlyProperties.Count == 0)
            {
                this.FindViewById(Resource.Id.lReadonlyProperties).Visibility = ViewStates.Gone;
            }
            else
            {
                this.provider.CreateAssetPropertiesView("Operational Status", Resource.Id.lReadonlyProperties, this.ViewModel.AssetReadonlyProperties, this);
            }

            var listView = this.FindViewById(Resource.Id.lvAssociatingAssetList) as ListView;
            if (listView != null)
            {
                // The list and its rows are kept from taking focus.
                listView.Focusable = false;
                listView.ItemsCanFocus = false;
            }

            var lytAssetRfIdInner = this.FindViewById<LinearLayout>(Resource.Id.lytAssetRfIDInner);
            var btnDamagedScan = this.FindViewById<ImageButton>(Resource.Id.btnDamagedScan);
            var btnRfId = this.FindViewById<ImageButton>(Resource.Id.btnDamagedRfid);
            var lvlAssetRfid = this.FindViewById<TextView>(Resource.Id.lAssetRFID);

            // Only an explicit false changes the layout; a null DualTaggingProvider yields null,
            // which does not equal false. Without dual tagging the RFID button is hidden and the
            // label and scan button are resized to fill its space.
            if (this.ViewModel.AssetEditProvider.DualTaggingProvider?.DualTaggingSupport == false)
            {
                var paramsLabel = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 2.3f);
                lvlAssetRfid.LayoutParameters = paramsLabel;

                //Force button resize to make sure that width = match_parent
                var parentLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 5.1f);
                var paramsButton = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                btnDamagedScan.LayoutParameters = paramsButton;
                lytAssetRfIdInner.LayoutParameters = parentLayoutParams;
                btnRfId.Visibility = ViewStates.Gone;
            }
        }

        protected override void OnResume()
        {
            // Tags read by the readers are shown through the provider; the handler is cleared in
            // OnDestroy.
            this.ViewModel.ProcesListOfBeaconsHandler = (tags) =>
                 {
                     this.provider.ShowReadedTags(tags, this);
                 };

            // Named arguments: UPC reading on, EPC and find mode off, and no UPC, EPC or beacon ID
            // lists.
            this.ViewModel.InitializeReaders(
                onActivated: true,
                upc: true,
                epc: false,
                findMode: false,
                upcs: null,
                epcs: null,
                beaconIDs: null,
                doNotOvrrideEventListeners: false,
                initRfidReaderSettings: false);

            // Set on each resume so the view model can place scanned UPCs into the focused field.
            this.ViewModel.TryAssignUpcToFocusedField = this.TryAssignUpcToFocusedField;

            if (!this.ViewModel.ScanningBarcodeStarted)
            {
                this.ViewModel.Rebind();
            }

            // Added here and removed in OnPause, so repeated resumes do not stack handlers; a tap
            // on the layout hides the keyboard.
            this.AssetEditLinearLayout.Click += this.AssociationEditViewOnClick;

            base.OnResume();
        }

        protected override void OnPause()
        {
            this.ViewModel.DisposeReaders(true, false);

            this.AssetEditLinearLayout.Click -= this.AssociationEditViewOnClick;

            base.OnPause();
        }

        protected override void OnDestroy()
        {
            this.ViewModel.ProcesListOfBeaconsHandler = null;
            // Clearing the delegates stops the view model from calling into this destroyed
            // activity.
            this.ViewModel.TryAssignUpcToFocusedField = null;

            this.provider.Dispose();
            this.provider = null;

            this.assetEditLinearLayout = null;

            base.OnDestroy();
        }

        #endregion

        private void AssociationEditViewOnClick(object sender, EventArgs e)
        {
            this.HideKeyboard(this.CurrentFocus?.WindowToken);
        }

        private bool TryAssignUpcToFocusedField(string upc)
        {
            var assigned = false;
            using (var resetEvent = new ManualResetEvent(false))
            {
                // The field lookup runs on the UI thread while the calling thread waits; when
                // called from the UI thread, RunOnUiThread runs the action at once, so WaitOne
                // returns immediately.
                this.RunOnUiThread(() =>
                {
                    assigned = this.AssignUpcToFocusedField(upc);
                    resetEvent.Set();
                });
                resetEvent.WaitOne();
            }

            return assigned;
        }

        private bool AssignUpcToFocusedField(string upc)
        {
            lock (Locker)
            {
                StringField focusedEditableField = null;
                var focusedField = this.provider.GetFocusedField(this);
                if (focusedField != null)
                {
                    focusedEditableField = focusedField;
                }

                // An empty or null UPC, no focused field or a field without an EditText all give
                // false.
                if (focusedEditableField != null && !string.IsNullOrEmpty(upc))
                {
                    var textbox = focusedEditableField.EditText;
                    if (textbox != null)
                    {
                        if (focusedEditableField is IntegerField)
                        {
                            int intValue;
                            // Integer fields take only text that int.TryParse accepts and store
                            // the original string, so "0042" is written as "0042" while "12a" is
                            // refused.
                            if (int.TryParse(upc, out intValue))
                            {
                                textbox.Text = upc;
                                return true;
                            }
                        }
                        else
                        {
                            // Any other field type takes the UPC text unchanged.
                            textbox.Text = upc;
                            return true;
                        }
                    }
                }

                return false;
            }
        }
    }
}
