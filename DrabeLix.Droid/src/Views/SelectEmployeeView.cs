/*
 * Shows a paged, searchable list of employees and accepts barcode scans. The readers are started
 * in OnResume and released in OnPause, and every activity result goes to the barcode helper.
 * OnViewModelSet sets the layout, wires the search box and the list paging, and runs one search so
 * the list is filled on entry. Each search the view model starts scrolls the list back to its top.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views.InputMethods;
using Android.Views;
using Android.Widget;

using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Utils;
using PagingHelper = DrabeLix.Droid.Utils.PagingHelper;
using DrabeLix.Droid.Utils.Design;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.BarcodeScanner.Droid;

namespace DrabeLix.Droid.Views
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
	public class SelectEmployeeView : BaseView<SelectEmployeeViewModel>, TextView.IOnEditorActionListener, IBarcodeScannerActivity
	{
        #region OldFields
        public const string Tag = "selectemployees";
        public const int Index = 3;
        #endregion

        #region LocalFields

        /// <summary>
        /// The view fields stay null until their properties first look them up after
        /// SetContentView, and are then reused.
        /// </summary>
        Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView employeesList;
        EditText txtSearch;

        LinearLayout searchBar;
        ImageButton btnShowSearchBar;

        #endregion

        #region Properties

        public IBarcodeScanner BarcodeScanner { get { return ViewModel.BarcodeScanner.BarcodeScanner; } }

        public Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView EmployeesList
        {
            get { return this.employeesList ?? (this.employeesList = FindViewById<Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView>(Resource.Id.lsEmployees)); }
        }

        LinearLayout SearchBar
        {
            get { return this.searchBar ?? (this.searchBar = FindViewById<LinearLayout>(Resource.Id.search_bar)); }
        }

        ImageButton BtnShowSearchBar
        {
            get { return this.btnShowSearchBar ?? (this.btnShowSearchBar = FindViewById<ImageButton>(Resource.Id.btnActionSearch)); }
        }

        EditText TxtSearch
        {
            get { return this.txtSearch ?? (this.txtSearch = FindViewById<EditText>(Resource.Id.txtSearch)); }
        }
        #endregion

        #region
        public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
        {
            BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
        }

        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            if (e != null)
            {
                // Only hardware Enter or Tab with non-blank search text starts a search. The
                // method returns true in every case, which consumes the event.
                if (e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Tab)
                {
                    if (!String.IsNullOrWhiteSpace(TxtSearch.Text))
                    {
                        ViewModel.DoSearchCommand();
                    }
                }
            }
            return true;
        }
        #endregion

        #region Overrides

        protected override void OnResume()
        {
            // The readers are started before base.OnResume. OnPause releases them before
            // base.OnPause, which mirrors this order.
            ViewModel.InitializeReaders(true, true, true, false);
            base.OnResume();
        }

        protected override void OnPause()
        {
            ViewModel.DisposeReaders(true, true);
            base.OnPause();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            RaiseOnBarcodeScanned(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.SelectEmployee);

            base.OnViewModelSet();

            TxtSearch.SetOnEditorActionListener(this);
            TxtSearch.EditorAction += EditorAction;
            // The view model raises SearchStarted at the start of each search, and the handler
            // moves the list back to its first row.
            ViewModel.SearchStarted += this.SearchStarted;

            // Hides the soft keyboard after a 100 ms delay, once the search box may already have
            // focus.
            TxtSearch.PostDelayed(() => HideKeyboard(TxtSearch), 100);

            // The list asks for the next page through DoNextCommand, but only while
            // CanNavigateNext is true.
            new PagingHelper(EmployeesList, () => ViewModel.DoNextCommand(), () => ViewModel.CanNavigateNext);

            ToolbarHelper.SetupSearchBarBehaviour(BtnShowSearchBar, SearchBar, ViewModel, false);

            // The first search runs as soon as the bindings exist, so the list is filled without
            // any user input.
            ViewModel.DoSearchCommand();
        }

        #endregion

        #region Handlers
        private void EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // The IME Search action hides the keyboard and searches. Any other action falls back
            // to the Enter and Tab key handling.
            if (e.ActionId == ImeAction.Search)
            {
                HideKeyboard(TxtSearch);
                ViewModel.DoSearchCommand();
            }
            else
            {
                e.Handled = OnEditorAction(TxtSearch, e.ActionId, e.Event);
            }
        }

        void SearchStarted(object sender, EventArgs e)
        {
            // Selects the first item below the list header, which scrolls a new result set back to
            // its top.
            EmployeesList.SetSelectionAfterHeaderView();
        }
        #endregion
    }
}
