/*
 * Shows a searchable, paged list of associations, and long-pressing a row opens a menu for viewing
 * or adding attachments. OnViewModelSet loads the layout, wires the search field, the long-click
 * listener, paging and the search bar toggle, and then starts the RFID reader with its own flags.
 * OnResume and OnPause start and dispose readers on each foreground cycle. DoBack disposes again
 * with a different flag pair after base navigation. Enter or Tab in the search box runs a search
 * only when the text is not blank.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid;
using Cirrious.MvvmCross.Binding.Droid.Views;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Utils;
using DrabeLix.Droid.Utils.Design;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.BarcodeScanner.Droid;

namespace DrabeLix.Droid.Views
{
	/// <summary>
	/// AdjustResize shrinks the window while the keyboard is open, so the list stays above it.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Portrait,
			WindowSoftInputMode = SoftInput.AdjustResize)]
	public class AssociationsView : BaseView<AssociationsViewModel>, IBarcodeScannerActivity, TextView.IOnEditorActionListener,
		AdapterView.IOnItemLongClickListener
	{
		private MvxBindableListView assetList;
		private EditText txtSearch;
		private ImageButton btnMenu;
		private LinearLayout searchBar;
		private ImageButton btnShowSearchBar;

		public IBarcodeScanner BarcodeScanner
		{
			get { return ViewModel.BarcodeScanner.BarcodeScanner; }
		}

		private MvxBindableListView AssetList
		{
			get { return assetList ?? (assetList = FindViewById<MvxBindableListView>(Resource.Id.assetList)); }
		}

		private LinearLayout SearchBar
		{
			get { return searchBar ?? (searchBar = FindViewById<LinearLayout>(Resource.Id.searchBar)); }
		}

		private EditText TxtSearch
		{
			get { return txtSearch ?? (txtSearch = FindViewById<EditText>(Resource.Id.txtSearch)); }
		}

		private ImageButton BtnShowSearchBar
		{
			get { return btnShowSearchBar ?? (btnShowSearchBar = FindViewById<ImageButton>(Resource.Id.btnShowSearchBar)); }
		}

		public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
		{
			BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
		}

		/// <summary>
		/// A null key event is reported as handled with no action. Enter or Tab with blank search
		/// text does nothing. Every call returns true.
		/// </summary>
		public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
		{
			if (e == null)
				return true;
			switch (e.KeyCode)
			{
				case Keycode.Enter:
				case Keycode.Tab:
					{
						if (!string.IsNullOrWhiteSpace(TxtSearch.Text))
						{
							ViewModel.DoSearchCommand();
						}
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// SelectedItem is cleared first, so a long press on a row that holds no association leaves
		/// nothing selected. The adapter item is unwrapped from its MvxJavaContainer. A null
		/// container or a null wrapped object ends the press with no menu. The method always
		/// returns true, which consumes the long press.
		/// </summary>
		public bool OnItemLongClick(AdapterView parent, View view, int position, long id)
		{
			ViewModel.SelectedItem = null;

			var container = (AssetList.Adapter as BaseAdapter).GetItem(position) as MvxJavaContainer;

			if (container == null)
			{
				return true;
			}

			if (container.Object == null)
			{
				return true;
			}

			if (container.Object is AssociationItemViewModel)
			{
				var item = container.Object as AssociationItemViewModel;
				ViewModel.SelectedItem = item;

				var popup = new PopupMenu(this, view);
				popup.MenuInflater.Inflate(Resource.Menu.associationMenu, popup.Menu);
				// Unlike the find screen's menu, items the view model disallows are hidden rather
				// than disabled.
				popup.Menu.FindItem(Resource.Id.menuViewAttachments).SetVisible(ViewModel.CanViewAttachments);
				popup.Menu.FindItem(Resource.Id.menuAddAttachment).SetVisible(ViewModel.CanTakePicture);

				popup.MenuItemClick += (s, arg) =>
				{
					if (arg.Item.ItemId == Resource.Id.menuViewAttachments)
						ViewModel.OpenAttachmentsList(item);
					else if (arg.Item.ItemId == Resource.Id.menuAddAttachment)
						ViewModel.OpenCamera();
				};
				popup.Show();
			}

			return true;
		}

		protected override void OnResume()
		{
			// Paired with DisposeReaders(true, false) in OnPause; the flag meanings belong to the
			// view model.
			ViewModel.InitializeReaders(true, true, false, false, null, null, null, false, false);
			base.OnResume();
		}

		protected override void OnPause()
		{
			ViewModel.DisposeReaders(true, false);
			base.OnPause();
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			RaiseOnBarcodeScanned(requestCode, resultCode, data);
			base.OnActivityResult(requestCode, resultCode, data);
		}

		protected override void OnViewModelSet()
		{
			SetContentView(Resource.Layout.AssociationsView);

			base.OnViewModelSet();

			TxtSearch.SetOnEditorActionListener(this);
			TxtSearch.EditorAction += EditorAction;
			// The keyboard is hidden half a second after the layout is set, on top of the listener
			// setup.
			TxtSearch.PostDelayed(() =>
			{
				HideKeyboard(TxtSearch);
			}, 500);

			AssetList.OnItemLongClickListener = this;

			new PagingHelper(AssetList, ViewModel.DoNextCommand, () => ViewModel.CanNavigateNext);

			ToolbarHelper.SetupSearchBarBehaviour(BtnShowSearchBar, SearchBar, ViewModel, false);

			// Unlike InitializeReaders, this runs once each time the view model is set, not on
			// every resume.
			ViewModel.InitializeRfidReader(false, true, false, null, null, false, true);
		}

		/// <summary>
		/// Navigation runs first, then readers are disposed with (false, true), a pair OnPause
		/// never passes.
		/// </summary>
		protected override void DoBack(bool animated)
		{
			base.DoBack(animated);
			ViewModel.DisposeReaders(false, true);
		}

		/// <summary>
		/// Same split as the find screen: Search hides the keyboard and searches, and other actions
		/// go to OnEditorAction. This screen does not move focus afterward.
		/// </summary>
		private void EditorAction(object sender, TextView.EditorActionEventArgs e)
		{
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
	}
}
