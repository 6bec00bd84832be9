/*
 * Shows a searchable, paged list of assets for finding them, and takes input from the
 * MockRfidReplace field, the search box and a barcode scanner. OnViewModelSet loads the layout,
 * wires the editor listeners and paging, and gives the view model two callbacks: ItemSelected
 * opens a popup menu on a row, and HighlightListItemHandler scrolls to a row. OnDestroy clears
 * both callbacks. Readers are started in OnResume and disposed in OnPause, so they run only while
 * the screen is in the foreground. Enter or Tab in either field goes to OnEditorAction, which
 * handles MockRfidReplace text before search text.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Views;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Utils;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.BarcodeScanner.Droid;
using DrabeLix.Droid.Utils.Design;

namespace DrabeLix.Droid.Views
{
	/// <summary>
	/// StateAlwaysHidden keeps the soft keyboard closed when the screen opens, and OnResume hides
	/// it again after a delay.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Portrait,
			WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
	public class AssetListFindView : BaseView<AssetListFindViewModel>, IBarcodeScannerActivity, TextView.IOnEditorActionListener
	{
		/// <summary>
		/// Backing fields for the lazy view lookups below; each is filled on first access after the
		/// layout is set.
		/// </summary>
		private MvxBindableListView assetList;
		private EditText txtMockRfidReplace;
		private EditText txtSearch;
		private ImageButton btnShowSearchBar;
		private LinearLayout searchBar;

		/// <summary>
		/// Required by IBarcodeScannerActivity; it reads through ViewModel, so ViewModel must be
		/// set before this is read.
		/// </summary>
		public IBarcodeScanner BarcodeScanner
		{
			get { return ViewModel.BarcodeScanner.BarcodeScanner; }
		}

		private MvxBindableListView AssetList
		{
			// Caches the first lookup. Before SetContentView the lookup returns null, which is
			// stored and then retried on the next access.
			get { return assetList ?? (assetList = FindViewById<MvxBindableListView>(Resource.Id.assetList)); }
		}

		private EditText MockRfidReplace
		{
			get { return txtMockRfidReplace ?? (txtMockRfidReplace = FindViewById<EditText>(Resource.Id.txtMockRfidReplace)); }
		}

		private EditText TxtSearch
		{
			get { return txtSearch ?? (txtSearch = FindViewById<EditText>(Resource.Id.txtSearch)); }
		}

		private ImageButton BtnShowSearchBar
		{
			get { return btnShowSearchBar ?? (btnShowSearchBar = FindViewById<ImageButton>(Resource.Id.btnShowSearchBar)); }
		}

		private LinearLayout SearchBar
		{
			get { return searchBar ?? (searchBar = FindViewById<LinearLayout>(Resource.Id.searchBar)); }
		}

		public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
		{
			BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
		}

		/// <summary>
		/// A null key event is reported as handled and does nothing. For Enter or Tab, non-blank
		/// MockRfidReplace text wins: "  ABC " is trimmed to "ABC", the field is cleared so the
		/// next entry starts empty, and then the text is passed to DoScanTagComplete. Otherwise,
		/// non-blank search text runs a search. It returns true for every key.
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
						if (!string.IsNullOrWhiteSpace(MockRfidReplace.Text))
						{
							var text = MockRfidReplace.Text.Trim();
							MockRfidReplace.Text = string.Empty;
							ViewModel.DoScanTagComplete(text);
						}
						else if (!string.IsNullOrWhiteSpace(TxtSearch.Text))
						{
							ViewModel.DoSearchCommand();
						}
					}
					break;
			}
			return true;
		}

		protected override void OnResume()
		{
			// Paired with DisposeReaders in OnPause. The second delayed hide runs half a second
			// after resume.
			ViewModel.InitializeReaders(true, true, true, false, null, null, null, false, true);
			MockRfidReplace.PostDelayed(() =>
			{
				HideKeyboard(MockRfidReplace);
			}, 500);

			base.OnResume();
		}

		protected override void OnPause()
		{
			ViewModel.DisposeReaders(true, true);
			base.OnPause();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Runs after base cleanup and detaches the callbacks set in OnViewModelSet, so the
			// view model stops calling into this destroyed activity.
			ViewModel.ItemSelected = null;
			ViewModel.HighlightListItemHandler = null;
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			RaiseOnBarcodeScanned(requestCode, resultCode, data);
			base.OnActivityResult(requestCode, resultCode, data);
		}

		protected override void OnViewModelSet()
		{
			// The layout must be set first so that base binding and the lazy view properties below
			// can find their views.
			SetContentView(Resource.Layout.AssetListFindView);

			base.OnViewModelSet();

			ViewModel.ItemSelected = ShowItemMenu;
			ViewModel.HighlightListItemHandler = ScroolToListViewItem;
			TxtSearch.SetOnEditorActionListener(this);
			MockRfidReplace.SetOnEditorActionListener(this);
			TxtSearch.EditorAction += EditorAction;
			AssetList.PostItemClick += (s, e) =>
			{
				// Position -1 matches no row, so this clears the list's checked state after each
				// item click, before the analytics event is sent.
				AssetList.SetItemChecked(-1, true);
				ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Post Item Click", GaResources.AssetListCheck);
			};
			ToolbarHelper.SetupSearchBarBehaviour(BtnShowSearchBar, SearchBar, ViewModel, false);

			// The helper is created but not stored. It receives the list, the next-page command
			// and the CanNavigateNext predicate.
			new PagingHelper(AssetList, ViewModel.DoNextCommand, () => ViewModel.CanNavigateNext);
		}

		/// <summary>
		/// Can be called from any thread, so it moves to the UI thread. Negative indexes are
		/// ignored. Posting to the list defers the scroll until pending layout work is done;
		/// SetSelection then snaps to the row after the smooth scroll starts.
		/// </summary>
		private void ScroolToListViewItem(int idx)
		{
			RunOnUiThread(() =>
			{
				if (idx >= 0)
				{
					AssetList.Post(() =>
					{
						AssetList.SmoothScrollToPosition(idx);
						AssetList.SetSelection(idx);
					});
				}
			});
		}

		/// <summary>
		/// A Search action hides the keyboard and searches directly. Any other action falls back to
		/// OnEditorAction. In every case focus then returns to MockRfidReplace so it is ready for
		/// the next input.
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

			MockRfidReplace.RequestFocus();
		}

		private void ShowItemMenu(AssetListFindItemViewModel item, int index)
		{
			ViewModel.InvokeOnMainThread(() =>
			{
				if (AssetList != null)
				{
					// For example, index 12 with FirstVisiblePosition 10 gives child 2. A row
					// scrolled off screen gives a negative or out-of-range child, which is null.
					if (index >= 0)
					{
						// GetChildAt counts only the rows now on screen, so the index is offset
						// by the first visible position; a null child means no menu is
						// shown.
						var childView = AssetList.GetChildAt(index - AssetList.FirstVisiblePosition);
						if (childView != null)
						{
							var popupButton = childView.FindViewById(Resource.Id.btnPopup) as ImageButton;

							if (popupButton != null)
							{
								#region ConfigureMenu

								// The menu is anchored to the row's btnPopup button. The view and
								// delete items are disabled, not hidden, when the item disallows
								// them, and a click runs the matching command on that item.
								var popup = new PopupMenu(this, popupButton);
								popup.MenuInflater.Inflate(Resource.Menu.findMenu, popup.Menu);
								popup.Menu.FindItem(Resource.Id.menuViewPicture).SetEnabled(item.CanViewDetails);
								popup.Menu.FindItem(Resource.Id.menuDeletePicture).SetEnabled(item.CanDelete);

								popup.MenuItemClick += (s, e) =>
								{
									if (e.Item.ItemId == Resource.Id.menuViewPicture)
									{
										item.DoViewDetailsCommand();
									}
									else if (e.Item.ItemId == Resource.Id.menuDeletePicture)
									{
										item.DoDeleteCommand();
									}
								};

								#endregion

								popup.Show();
							}
						}
					}
				}
			});
		}
	}
}
