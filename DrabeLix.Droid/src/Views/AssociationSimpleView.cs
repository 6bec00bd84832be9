/*
 * Runs the association screen bound to AssociationSimpleViewModel and connects barcode scanning,
 * the tag readers and an edit box whose entered text is handed to the view model as a scanned tag.
 * OnViewModelSet inflates the layout, sets the UPC label, wires the edit box and shows or hides
 * the UPC, EPC and beacon rows according to the asset configuration. OnResume starts the readers
 * with UPC and EPC enabled and OnPause disposes them. Scanner results that come back through
 * OnActivityResult are passed on to the barcode helper.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Core.ViewModels;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.BarcodeScanner.Droid;
using DrabeLix.Common.Configuration.DataAccess;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class AssociationSimpleView : BaseView<AssociationSimpleViewModel>, IBarcodeScannerActivity, TextView.IOnEditorActionListener
    {
        private EditText txtMockRfidReplace;
        private LinearLayout beaconIDLinearLayout;
        private LinearLayout epcLinearLayout;
        private LinearLayout upcLinearLayout;
        private TextView upcTextView;

        #region Properties

        /// <summary>
        /// Exposed for IBarcodeScannerActivity. It reads through the view model on every access, so
        /// it only works once ViewModel is set.
        /// </summary>
        public IBarcodeScanner BarcodeScanner
        {
            get
            {
                return base.ViewModel.BarcodeScanner.BarcodeScanner;
            }
        }

        /// <summary>
        /// The view is looked up on first use and cached in the field; a null result is not cached,
        /// so the lookup is tried again on the next access.
        /// </summary>
        private TextView UpcTextView
        {
            get
            {
                if (this.upcTextView == null)
                {
                    this.upcTextView = base.FindViewById<TextView>(Resource.Id.permanentUPCTextView);
                }

                return this.upcTextView;
            }
        }

        /// <summary>
        /// The other views use the same lazy lookup, and they can only be found after
        /// SetContentView has run in OnViewModelSet.
        /// </summary>
        private EditText MockRfidReplace => this.txtMockRfidReplace ?? (this.txtMockRfidReplace = base.FindViewById<EditText>(Resource.Id.txtMockRfidReplace));

        private LinearLayout BeaconIDLinearLayout => this.beaconIDLinearLayout ?? (this.beaconIDLinearLayout = this.FindViewById(Resource.Id.beaconIDLinearLayout) as LinearLayout);

        private LinearLayout EpcLinearLayout => this.epcLinearLayout ?? (this.epcLinearLayout = this.FindViewById(Resource.Id.epcLinearLayout) as LinearLayout);

        private LinearLayout UpcLinearLayout => this.upcLinearLayout ?? (this.upcLinearLayout = this.FindViewById(Resource.Id.upcLinearLayout) as LinearLayout);

        #endregion

        #region Methods

        public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
        }

        #endregion

        #region TextView.IOnEditorActionListener Members

        /// <summary>
        /// Submits the edit box text when a key event for Enter or Tab arrives; IME actions that
        /// come without a KeyEvent, where e is null, are ignored, and so is whitespace-only text.
        /// The text is trimmed and the box cleared before the view model is called, so " ABC " is
        /// sent as "ABC". The method always returns true, so every action is consumed, including
        /// the ignored ones.
        /// </summary>
        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            if (e != null)
            {
                if ((e.KeyCode == Keycode.Enter) || (e.KeyCode == Keycode.Tab))
                {
                    if (String.IsNullOrWhiteSpace(this.MockRfidReplace.Text) == false)
                    {
                        var text = this.MockRfidReplace.Text.Trim();
                        this.MockRfidReplace.Text = String.Empty;
                        this.ViewModel.DoScanTagComplete(text);
                    }
                }
            }

            return true;
        }

        #endregion

        #region Override Activity Methods

        protected override void OnResume()
        {
            // Readers are started each time the screen becomes visible, with UPC and EPC enabled,
            // no preset lists and RFID reader settings applied; a beacon already in use is not
            // initialized again.
            this.ViewModel.InitializeReaders(skeepBeaconInitializationWhenInUse: true, upc: true, epc: true, findMode: false, upcs: null, epcs: null, beaconIDs: null, doNotOvrrideEventListeners: false, initRfidReaderSettings: true);

            //Work arround to allow hiddine keyboard once it will show up in some cases
            this.MockRfidReplace.PostDelayed(() =>
                            {

                                this.HideKeyboard(this.MockRfidReplace);

                            }, 500);
            base.OnResume();
        }

        protected override void OnPause()
        {
            // Mirrors OnResume: when the screen leaves the foreground, reading stops and the
            // readers are released, except for a beacon that is in use.
            this.ViewModel.DisposeReaders(doNotDisposeBeaconWhenInUse: true, stopReading: true);
            base.OnPause();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            // The scanner result is handled before the base call.
            this.RaiseOnBarcodeScanned(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnViewModelSet()
        {
            // The layout must be set before any of the lazy view properties below are used.
            this.SetContentView(Resource.Layout.AssociationSimpleView);
            base.OnViewModelSet();

            this.UpcTextView.Text = string.Format("{0}:", Asset.UpcTitle());

            this.MockRfidReplace.SetOnEditorActionListener(this);
            this.MockRfidReplace.PostDelayed(() =>
                            {

                                this.HideKeyboard(this.MockRfidReplace);

                            }, 500);

            // configure visibility
            this.UpcLinearLayout.Visibility = AssetContext.Instance.AssetConfiguration.Upc.VisibleOnMobileDevice == true ? ViewStates.Visible : ViewStates.Gone;
            // The EPC and beacon rows each need both their support flag and their visibility flag
            // to equal true; otherwise the row is set to Gone and takes no space in the layout.
            this.EpcLinearLayout.Visibility = AssetContext.Instance.AssetConfiguration.RfidSupport == true && AssetContext.Instance.AssetConfiguration.Epc.VisibleOnMobileDevice == true ? ViewStates.Visible : ViewStates.Gone;
            this.BeaconIDLinearLayout.Visibility = AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport == true && AssetContext.Instance.AssetConfiguration.BeaconID.VisibleOnMobileDevice == true ? ViewStates.Visible : ViewStates.Gone;
        }

        #endregion
    }
}
