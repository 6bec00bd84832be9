/*
 * Shows a bindable list of locations with a search field over LocationsViewModel. Search runs
 * either from the IME Search action or from an Enter or Tab key event on non-blank text. Showing
 * and hiding the search bar is left to ToolbarHelper.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Views;
using DrabeLix.Core.ViewModels;

using DrabeLix.Droid.Utils.Design;
using Android.Views.InputMethods;
using Android.Content.PM;
using Cirrious.MvvmCross.Droid.Fragging;
using Toast = Android.Widget.Toast;
using Android.Support.V4.Widget;
using Android.Support.V4.App;

namespace DrabeLix.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
	public class LocationsView : BaseView<LocationsViewModel>, TextView.IOnEditorActionListener
	{
		private MvxBindableListView listViewLocations;
		private EditText txtSearch;
		private ImageButton btnShowSearchBar;
		private LinearLayout searchBar;

		/// <summary>
		/// Each view accessor finds its view on first use and caches it, so it needs the Map layout
		/// to be set first.
		/// </summary>
		public MvxBindableListView ListViewLocations
		{
			get { return listViewLocations ?? (listViewLocations = FindViewById<MvxBindableListView>(Resource.Id.ListLocations)); }
		}

		public LinearLayout SearchBar
		{
			get { return searchBar ?? (searchBar = FindViewById<LinearLayout>(Resource.Id.SearchBar)); }
		}

		private EditText TxtSearch
		{
			get { return txtSearch ?? (txtSearch = FindViewById<EditText>(Resource.Id.TxtLocationSearch)); }
		}

		public ImageButton BtnShowSearchBar
		{
			get { return btnShowSearchBar ?? (btnShowSearchBar = FindViewById<ImageButton>(Resource.Id.BtnShowSearchBar)); }
		}

		/// <summary>
		/// Blank or whitespace-only text does not start a search. Returns true in every case, so
		/// the action is always reported as handled.
		/// </summary>
		public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
		{
			if(e != null
				&& (e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Tab))
			{
				if(!string.IsNullOrWhiteSpace(TxtSearch.Text))
				{
					ViewModel.DoSearchCommand();
				}
			}

			return true;
		}

		protected override void OnViewModelSet ()
		{
			// Set before any accessor is used, since the list and search views are found in this
			// layout.
			SetContentView(Resource.Layout.Map);
			base.OnViewModelSet ();

			TxtSearch.SetOnEditorActionListener(this);
			// The EditorAction event replaces the listener, so EditorAction hands any action other
			// than IME Search on to OnEditorAction.
			TxtSearch.EditorAction += EditorAction;

			ListViewLocations.PostItemClick += (s, e) => {
				// After every item click, the list is told to check position -1 rather than the
				// clicked row.
				ListViewLocations.SetItemChecked(-1, true);
			};
			
			ToolbarHelper.SetupSearchBarBehaviour(BtnShowSearchBar, SearchBar, ViewModel, false);
		}

		/// <summary>
		/// The IME Search action hides the keyboard and searches even when the text is blank. Every
		/// other action goes through OnEditorAction, which marks it handled.
		/// </summary>
		private void EditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			if(e.ActionId == ImeAction.Search)
			{
				HideKeyboard(TxtSearch);
				ViewModel.DoSearchCommand();
			}
			else
			{
				e.Handled = OnEditorAction(TxtSearch, e.ActionId, e.Event);
			}
		}
	}
}
