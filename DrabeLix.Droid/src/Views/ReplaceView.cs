/*
 * Shows the asset replacement screen. RFID tags come either from the view model's TagScanned
 * callback or from text typed into a hidden field, and each one opens a dialog asking whether the
 * tag belongs to the asset being replaced or to its replacement. The choice goes back to the view
 * model as the first or the second scan. Readers start on resume and are disposed on pause, and
 * activity results go to the barcode scanner helper before the base handler.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Attributes;
using System;
using DrabeLix.Core.ViewModels;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.BarcodeScanner.Droid;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait,
        ClearTaskOnLaunch = true,
        WindowSoftInputMode = Android.Views.SoftInput.AdjustResize,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenLayout)]
    public class ReplaceView : BaseView<ReplaceAssetViewModel>, IBarcodeScannerActivity, TextView.IOnEditorActionListener
    {
        public const string Tag = "replace";
        public const int Index = 1;
        /// <summary>
        /// Positions of the two choices in the dialog list; AssetTypeSelected treats position 0 as
        /// the asset to be replaced.
        /// </summary>
        private const int ReplacedAssetIndex = 0;
        private const int ReplacementAssetIndex = 1;

        private EditText txtMockRfidReplace;

        public IBarcodeScanner BarcodeScanner => ViewModel.BarcodeScanner.BarcodeScanner;

        /// <summary>
        /// Cached after the first lookup, so later accesses do not search the view tree again.
        /// </summary>
        private EditText MockRfidReplace
        {
            get { return txtMockRfidReplace ?? (txtMockRfidReplace = FindViewById<EditText>(Resource.Id.txt_rfid_hide)); }
        }

        public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
        {
            BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
        }

        /// <summary>
        /// Only Enter or Tab key events submit. Null events and blank text are ignored. Submitted
        /// text is trimmed, the field is cleared so the next tag starts empty, and the dialog
        /// opens. The action is always reported as handled.
        /// </summary>
        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            if (e != null)
            {
                if (e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Tab)
                    if (!string.IsNullOrWhiteSpace(MockRfidReplace.Text))
                    {
                        var text = MockRfidReplace.Text.Trim();
                        MockRfidReplace.Text = string.Empty;
                        ShowSelectAssetTypeDialog(text);
                    }
            }

            return true;
        }

        /// <summary>
        /// The content view is set before base.OnViewModelSet, so the views exist when the base
        /// wiring and the field lookup run.
        /// </summary>
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.replace_view);
            base.OnViewModelSet();

            ViewModel.TagScanned = ShowSelectAssetTypeDialog;

            MockRfidReplace.SetOnEditorActionListener(this);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            RaiseOnBarcodeScanned(requestCode, resultCode, data);

            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnResume()
        {
            ViewModel.InitializeReaders(true, true, true, false, null, null, null, false, true);

            // Hiding the keyboard is deferred by 100 ms through the field's message queue.
            MockRfidReplace.PostDelayed(() => HideKeyboard(MockRfidReplace), 100);
            base.OnResume();
        }

        protected override void OnPause()
        {
            ViewModel.DisposeReaders(true, true);

            base.OnPause();
        }

        /// <summary>
        /// Preselects "Replacement Asset" when the first asset is already present, otherwise "Asset
        /// to Be Replaced". Cancel re-enables tag reading, and Ok passes the tag to
        /// AssetTypeSelected.
        /// </summary>
        private void ShowSelectAssetTypeDialog(string tag)
        {
            RunOnUiThread(() =>
           {
               using (var builder = new AlertDialog.Builder(this))
               {
                   builder.SetTitle(string.Format("Rfid tag:'{0}'", tag));
                   builder.SetSingleChoiceItems(new string[] { "Asset to Be Replaced", "Replacement Asset" },
                       ViewModel.FirstAssetPresent ? ReplacementAssetIndex : ReplacedAssetIndex, (s, e) => { });
                   builder.SetPositiveButton("Ok", (s, e) => AssetTypeSelected(s, tag));
                   builder.SetNegativeButton("Cancel", (s, e) => { ViewModel.AllowTagReading(); });
                   builder.Show();
               }
           });
        }

        /// <summary>
        /// Reads the checked position from the dialog's list: 0 goes to the first-barcode path, and
        /// any other position goes to the second.
        /// </summary>
        private void AssetTypeSelected(object sender, string tag)
        {
            if (((AlertDialog)sender).ListView.CheckedItemPosition == 0)
                ViewModel.DoScanFirstBarcodeComplete(tag);
            else
                ViewModel.DoScanSecondBarcodeComplete(tag);
        }
    }
}
