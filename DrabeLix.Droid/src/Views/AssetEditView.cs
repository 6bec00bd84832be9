/*
 * Edit screen for an asset, built from the view model's editable and read-only property lists
 * through an AssetEditProvider wrapper. While the screen is resumed, the readers run, beacon lists
 * from the view model are shown by the provider, and scanned UPC codes can be written into
 * whichever field has focus. These hooks are cleared again on pause or destroy. Barcode scanner
 * results arrive through OnActivityResult and go to the scanner helper before the base class sees
 * them. Tapping the main layout hides the soft keyboard.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Providers;
using DrabeLix.Droid.Controls;
using System;
using System.Threading;
using Android.Media;
using static DrabeLix.Core.Devices.BeaconReaderFactory;
using DrabeLix.Plugins.BarcodeScanner.Droid;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Common;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class AssetEditView : BaseView<AssetEditViewModel>, IBarcodeScannerActivity
    {
        /// <summary>
        /// Static, so field assignment is serialised across every instance of this screen.
        /// </summary>
        private static readonly object Locker = new object();

        private AssetEditProvider provider;
        private LinearLayout assetEditLinearLayout;

        private LinearLayout AssetEditLinearLayout => assetEditLinearLayout ?? (assetEditLinearLayout = FindViewById(Resource.Id.mainAssetEditLayout) as LinearLayout);

        public IBarcodeScanner BarcodeScanner => ViewModel.BarcodeScanner.BarcodeScanner;

        public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
        {
            BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            RaiseOnBarcodeScanned(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.asset_edit_view);
            provider = new AssetEditProvider(ViewModel.AssetEditProvider);

            base.OnViewModelSet();

            // A null or empty property list hides its section instead of building an empty one.
            // The read-only list under the Operational Status heading follows the same rule.
            if (ViewModel.AssetProperties == null || ViewModel.AssetProperties.Count == 0)
            {
                FindViewById(Resource.Id.Info).Visibility = ViewStates.Gone;
            }
            else
            {
                provider.CreateAssetPropertiesView(string.Empty, Resource.Id.Info, ViewModel.AssetProperties, this);
            }

            if (ViewModel.AssetReadonlyProperties == null || ViewModel.AssetReadonlyProperties.Count == 0)
            {
                FindViewById(Resource.Id.O_Status).Visibility = ViewStates.Gone;
            }
            else
            {
                provider.CreateAssetPropertiesView("Operational Status", Resource.Id.O_Status, ViewModel.AssetReadonlyProperties, this);
            }

            var commonTab = FindViewById(Resource.Id.Common) as ListView;

            if (commonTab != null)
            {
                commonTab.Focusable = false;
                commonTab.ItemsCanFocus = false;
            }
        }

        protected override void OnResume()
        {
            // The click handler is attached on every resume and removed on every pause, so it is
            // attached only once at a time.
            AssetEditLinearLayout.Click += AssociationEditViewOnClick;
            ViewModel.ProcesListOfBeaconsHandler = (tags) => provider.ShowReadedTags(tags, this);
            ViewModel.InitializeReaders(true, true, true);
            ViewModel.TryAssignUpcToFocusedField = TryAssignUpcToFocusedField;
            base.OnResume();
        }

        protected override void OnPause()
        {
            AssetEditLinearLayout.Click -= AssociationEditViewOnClick;
            ViewModel.DisposeReaders(true, true);
            // CurrentFocus can be null, and then a null token is passed.
            HideKeyboard(CurrentFocus?.WindowToken);
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            ViewModel.ProcesListOfBeaconsHandler = null;
            ViewModel.TryAssignUpcToFocusedField = null;
            provider.Dispose();
            base.OnDestroy();
        }

        private void AssociationEditViewOnClick(object sender, EventArgs e)
        {
            HideKeyboard(CurrentFocus?.WindowToken);
        }

        /// <summary>
        /// Blocks the caller until the assignment has run on the UI thread, then returns its
        /// result. If the caller is already on the UI thread, RunOnUiThread runs the action at
        /// once, so the wait returns straight away.
        /// </summary>
        private bool TryAssignUpcToFocusedField(string upc)
        {
            var res = false;

            using (var manualEvent = new ManualResetEvent(false))
            {
                RunOnUiThread(() =>
                {
                    res = AssignUpcToFocusedField(upc);
                    manualEvent.Set();
                });

                manualEvent.WaitOne();
            }

            return res;
        }

        /// <summary>
        /// Returns true only when a field has focus, that field has an EditText and upc is
        /// non-empty. An IntegerField takes the code only if it parses as an int: "0123" is written
        /// as is, while "12A" leaves the field unchanged and returns false.
        /// </summary>
        private bool AssignUpcToFocusedField(string upc)
        {
            lock (Locker)
            {
                StringField strInput = null;

                var focusedField = provider.GetFocusedField(this);

                if (focusedField != null)
                {
                    strInput = focusedField;
                }

                if (strInput != null && !string.IsNullOrEmpty(upc))
                {
                    var editText = strInput.EditText;

                    if (editText != null)
                    {
                        if (strInput is IntegerField)
                        {
                            int intRes;

                            if (int.TryParse(upc, out intRes))
                            {
                                editText.Text = upc;
                                return true;
                            }
                        }
                        else
                        {
                            editText.Text = upc;
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
