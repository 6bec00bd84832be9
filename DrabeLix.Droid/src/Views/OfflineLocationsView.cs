/*
 * Shows a list of offline locations, with all and favorite views, and routes three kinds of input
 * into its view model: barcode scans, hardware Enter or Tab from a hidden RFID text field, and
 * search text. OnViewModelSet sets the layout and wires the listeners, and it must run before any
 * of the lazily cached view properties are read. OnResume starts the readers and hands the view
 * model the association-mode dialog callback, and OnPause takes both away again. The
 * barcodeScannerUsed flag is set by the scan result and read once by the following OnResume, so
 * returning from the scanner does not rebind the list.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.InputMethods;
using Android.Views;
using Android.Widget;

using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Core.Devices;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Controls;
using DrabeLix.Droid.Utils;
using DrabeLix.Droid.Utils.Design;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.BarcodeScanner.Droid;
using DrabeLix.Core.GoogleAnalytics;

namespace DrabeLix.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.StateHidden)]
	public class OfflineLocationsView : BaseView<OfflineLocationsViewModel>,
        TextView.IOnEditorActionListener, IBarcodeScannerActivity, DrabeLix.Droid.Views.Interfaces.ISerchableView<OfflineLocationsViewModel>
	{
        #region Local variables

        /// <summary>
        /// Each view field below stays null until its property first runs FindViewById, and is then
        /// reused.
        /// </summary>
        private Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView locationsList;
        private Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView favoriteLocationsList;
        private AutoCompleteSearchView txtSearch;
        private EditText txtMockRfidReplace;
        private ImageButton btnShowSearchBar;
        private LinearLayout searchBar;
        private RadioGroup locationsViewRadioGroup;
        /// <summary>
        /// Set when an activity result arrives. Android delivers OnActivityResult before OnResume,
        /// so the next OnResume sees it, skips DataBind, and clears it.
        /// </summary>
        private bool barcodeScannerUsed = false;

        #endregion

        #region Properties

        public IBarcodeScanner BarcodeScanner { get { return ViewModel.BarcodeScanner.BarcodeScanner; } }

        private Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView LocationsList
        {
            get { return this.locationsList ?? (this.locationsList = FindViewById<Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView>(Resource.Id.lvLocations)); }
        }

        private Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView FavoriteLocationsList
        {
            get { return this.favoriteLocationsList ?? (this.favoriteLocationsList = FindViewById<Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView>(Resource.Id.lvFavoriteLocations)); }
        }

        private EditText MockRfidReplace
        {
            get { return this.txtMockRfidReplace ?? (this.txtMockRfidReplace = FindViewById<EditText>(Resource.Id.txtMockRfidReplace)); }
        }

        private AutoCompleteSearchView TxtSearch
        {
            get { return this.txtSearch ?? (this.txtSearch = FindViewById<AutoCompleteSearchView>(Resource.Id.txtSearch)); }
        }

        private ImageButton BtnShowSearchBar
        {
            get { return this.btnShowSearchBar ?? (this.btnShowSearchBar = FindViewById<ImageButton>(Resource.Id.btnActionSearch)); }
        }

        private LinearLayout SearchBar
        {
            get { return this.searchBar ?? (this.searchBar = FindViewById<LinearLayout>(Resource.Id.search_bar)); }
        }

        private RadioGroup LocationsViewRadioGroup
        {
            get { return this.locationsViewRadioGroup ?? (this.locationsViewRadioGroup = FindViewById<RadioGroup>(Resource.Id.locationsViewRadioGroup)); }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Marks the scanner as used before passing the result on, so the list bound before the
        /// scan is kept.
        /// </summary>
        public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
        {
            barcodeScannerUsed = true;
            BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
        }

        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            // Only hardware key events are handled, and only for Enter or Tab. IME actions with a
            // null event fall through and are still reported as consumed.
            if (e != null)
            {
                if (e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Tab)
                {
                    // The RFID field is checked before the search field, so a pending scanned tag
                    // wins even when search text is also present.
                    if (!String.IsNullOrWhiteSpace(MockRfidReplace.Text))
                    {
                        var scannedTag = MockRfidReplace.Text.Trim();
                        // The field is cleared before the view model is called, so the next
                        // scanned tag does not get appended to this one.
                        MockRfidReplace.Text = String.Empty;
                        ViewModel.DoScanTagComplete(scannedTag);
                    }
                    else if (!String.IsNullOrWhiteSpace(TxtSearch.Text))
                    {
                        ViewModel.FilterText = TxtSearch.Text;
                        ViewModel.DoSearchCommand();
                    }
                }
            }
            // Always returns true, which consumes the key event whether or not it led to any
            // action.
            return true;
        }

        #endregion

        #region Overrides

        protected override void OnResume()
        {
            ViewModel.InitializeReaders(true, true, true, initRfidReaderSettings: false);
            // The view model calls this delegate to ask for an association mode. OnPause sets it
            // back to null.
            ViewModel.ShowSelectAssociationModeDialog = this.DisplayAssociationModeChioseScreen;

            // Hides the soft keyboard after a 400 ms delay, because the RFID field may take focus
            // as the window appears.
            MockRfidReplace.PostDelayed(() => HideKeyboard(MockRfidReplace), 400);

            base.OnResume();
            // Rebinds on every normal resume. After a scanner round trip it rebinds nothing and
            // only resets the flag.
            if (!barcodeScannerUsed) ViewModel.DataBind();
            barcodeScannerUsed = false;
        }

        /// <summary>
        /// async void: base.OnPause runs before the beacon stop, which the lifecycle does not wait
        /// for. Readers and the dialog callback are released after that await.
        /// </summary>
        protected override async void OnPause()
        {
            base.OnPause();
            await ViewModel.StopSelectingLocationsByBeacon();
            ViewModel.DisposeReaders(true, true);
            ViewModel.ShowSelectAssociationModeDialog = null;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Every activity result goes to the barcode helper, whatever its request code, and so
            // every result also sets barcodeScannerUsed.
            RaiseOnBarcodeScanned(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnViewModelSet()
        {
            // The layout must be set before base.OnViewModelSet and before any cached view
            // property below runs FindViewById.
            SetContentView(Resource.Layout.OfflineLocations);

            base.OnViewModelSet();

            TxtSearch.SetOnEditorActionListener(this);
            MockRfidReplace.SetOnEditorActionListener(this);
            TxtSearch.EditorAction += EditorAction;
            LocationsList.PostItemClick += (s, e) =>
            {
                // Resets the list's checked state after each click by passing position -1.
                LocationsList.SetItemChecked(-1, true);
                ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Post Item Click", GaResources.LocationListCheck);
            };
            FavoriteLocationsList.PostItemClick += (s, e) => FavoriteLocationsList.SetItemChecked(-1, true);
            LocationsViewRadioGroup.CheckedChange += LocationsViewRadioGroupOnCheckedChange;

            ToolbarHelper.SetupSearchBarBehaviour(BtnShowSearchBar, SearchBar, ViewModel, false);

            // The helper is given the list, a next-page action and a guard that allows paging only
            // while CanNavigateNext is true. No reference to it is kept here.
            new PagingHelper(LocationsList, () => ViewModel.DoNextCommand(), () => ViewModel.CanNavigateNext);
        }

        #endregion

        #region Private methods

        private void LocationsViewRadioGroupOnCheckedChange(object sender, RadioGroup.CheckedChangeEventArgs args)
        {
            // Both flags come from the same checked id. Favorite sets only ShowFavoriteLocations,
            // All sets only ShowAllLocations, and any other id sets both to false.
            ViewModel.ShowFavoriteLocations = args.CheckedId == Resource.Id.rbFavorite;
            ViewModel.ShowAllLocations = args.CheckedId == Resource.Id.rbAll;
        }

        private void DisplayAssociationModeChioseScreen(OfflineLocationItemViewModel item)
        {
            ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.Association);
            // Standard association is used directly only when DualTaggingSupport is true. A
            // missing configuration or a false value shows the dialog instead.
            if (AssetContext.Instance.AssetConfiguration?.DualTaggingSupport == true)
            {
                // set standard association if the assets support dual tagging
                ViewModel.DoStandartAssociationCommand(item);
            }
            else
            {
                using (var builder = new AlertDialog.Builder(this))
                {
                    var alert = builder;
                    // The dialog cannot be cancelled, so the user must pick quick or standard
                    // association.
                    alert.SetCancelable(false);
                    alert.SetMessage("Please select association mode");
                    alert.SetTitle($"Location: {item.LocationName}");
                    alert.SetNegativeButton("Use Quick Association", (sender, e) =>
                    {
                        ViewModel.DoQuickAssociationCommand(item);
                    });

                    alert.SetPositiveButton("Use Standard Association", (sender, e) =>
                    {
                        ViewModel.DoStandartAssociationCommand(item);
                    });

                    alert.Show();
                }
            }
        }

        private void EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // The IME Search action copies the text into FilterText, hides the keyboard and
            // searches. Any other action goes through the same Enter and Tab handling as the
            // hardware keys.
            if (e.ActionId == ImeAction.Search)
            {
                ViewModel.FilterText = TxtSearch.Text;
                HideKeyboard(TxtSearch);
                ViewModel.DoSearchCommand();
            }
            else
            {
                e.Handled = OnEditorAction(TxtSearch, e.ActionId, e.Event);
            }
            // Focus always goes back to the hidden RFID field, so the next scanned tag is typed
            // there and not into the search box.
            MockRfidReplace.RequestFocus();
        }

        #endregion
    }
}
