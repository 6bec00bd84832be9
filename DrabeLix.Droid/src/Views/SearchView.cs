/*
 * Shows the asset search screen. Text from the search box becomes the view model's filter and
 * starts a search, either from the keyboard search action or from Enter or Tab, and results fill a
 * paged list. A long press on a result opens a popup menu whose items follow the view model's
 * permissions and run the matching command for that asset. The view model can also push scanned
 * UPC or EPC values into the search box through a callback that blocks its caller until the UI
 * thread has set the text.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Attributes;
using Cirrious.MvvmCross.Binding.Droid.Views;
using System;
using System.Threading;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Controls;
using DrabeLix.Droid.Utils;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustResize)]
    public class SearchView : BaseView<SearchAssetsViewModel>, TextView.IOnEditorActionListener, AdapterView.IOnItemLongClickListener, Interfaces.ISerchableView<SearchAssetsViewModel>
    {
        public const string Tag = "search";
        public const int Index = 3;

        private MvxBindableListView assetsList;

        public MvxBindableListView AssetsList
        {
            get { return assetsList ?? (assetsList = FindViewById<MvxBindableListView>(Resource.Id.lstSearchAssets)); }
        }

        private AutoCompleteSearchView txtSearch;
        private AutoCompleteSearchView TxtSearch
        {
            get { return txtSearch ?? (txtSearch = FindViewById<AutoCompleteSearchView>(Resource.Id.txtSearch)); }
        }

        /// <summary>
        /// Acts only on key events: Enter or Tab with non-blank text sets the filter and starts a
        /// search. A null event does nothing, and the action is always reported as handled.
        /// </summary>
        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            if (e != null)
            {
                if (e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Tab)
                {
                    if (!string.IsNullOrWhiteSpace(TxtSearch.Text))
                    {
                        ViewModel.Filter = TxtSearch.Text;
                        ViewModel.DoSearchAsset();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Any selection is cleared first, so a long press on a non-asset row leaves nothing
        /// selected. Rows come from the adapter wrapped in MvxJavaContainer, and only
        /// ShortAssetDataViewModel rows get the menu. Select is always enabled; associate,
        /// inventory and edit are enabled or disabled, while replace, attachments and pictures are
        /// hidden when not permitted.
        /// </summary>
        public bool OnItemLongClick(AdapterView parent, View view, int position, long id)
        {
            ViewModel.SelectedItem = null;


            var wrapper = AssetsList.Adapter.GetItem(position) as Cirrious.MvvmCross.Binding.Droid.MvxJavaContainer;

            if (wrapper?.Object is ShortAssetDataViewModel)
            {
                var vm = (ShortAssetDataViewModel)wrapper.Object;
                ViewModel.SelectedItem = vm;

                PopupMenu menu = new PopupMenu(this, view);
                menu.MenuInflater.Inflate(Resource.Menu.search_popup_menu, menu.Menu);
                menu.Menu.FindItem(Resource.Id.popupMenu_select).SetEnabled(true);
                menu.Menu.FindItem(Resource.Id.popupMenu_associate_to_tag).SetEnabled(ViewModel.CanAssociateTagWithAsset);
                menu.Menu.FindItem(Resource.Id.popupMenu_inventory).SetEnabled(ViewModel.CanInventoryAsset);

                menu.Menu.FindItem(Resource.Id.popubMenu_edit).SetEnabled(ViewModel.CanEditAsset);
                menu.Menu.FindItem(Resource.Id.popubMenu_replace_this).SetVisible(ViewModel.CanReplaceAsset);
                menu.Menu.FindItem(Resource.Id.popubMenu_replace_someone).SetVisible(ViewModel.CanReplaceAsset);
                menu.Menu.FindItem(Resource.Id.popubMenu_view_attachments).SetVisible(ViewModel.CanViewAttachments);
                menu.Menu.FindItem(Resource.Id.popupMenu_take_pictures).SetVisible(ViewModel.CanTakePicture);

                // Each click maps a menu id to the view model command for the asset captured in
                // vm, not for whatever SelectedItem holds later.
                menu.MenuItemClick += (s, arg) =>
                {
                    if (arg.Item.ItemId == Resource.Id.popupMenu_associate_to_tag)
                        ViewModel.DoAssociateTagWithAssetCommand(vm);
                    else if (arg.Item.ItemId == Resource.Id.popupMenu_select)
                        ViewModel.DoSelectAsset(vm, false);
                    else if (arg.Item.ItemId == Resource.Id.popupMenu_inventory)
                        ViewModel.DoInventoryAssetCommand(vm);
                    else if (arg.Item.ItemId == Resource.Id.popubMenu_edit)
                        ViewModel.DoEditAssetCommand(vm);
                    else if (arg.Item.ItemId == Resource.Id.popubMenu_replace_this)
                    {
                        ViewModel.DoReplaceThisAssetCommand(vm, null);
                    }
                    else if (arg.Item.ItemId == Resource.Id.popubMenu_replace_someone)
                    {
                        ViewModel.DoReplaceOtherAssetByThisCommand(vm, null);
                    }
                    else if (arg.Item.ItemId == Resource.Id.popubMenu_view_attachments)
                    {
                        ViewModel.OpenAttachmentsList(vm);
                    }
                    else if (arg.Item.ItemId == Resource.Id.popupMenu_take_pictures)
                    {
                        ViewModel.OpenCamera();
                    }
                };

                menu.Show();
            }
            return true;
        }

        /// <summary>
        /// The layout is set first, so the base wiring and the lazy lookups find their views. The
        /// earlier filter is put back into the search box; if it is non-empty, the search runs
        /// again on a worker thread.
        /// </summary>
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.search_view);

            base.OnViewModelSet();

            AssetsList.OnItemLongClickListener = this;
            TxtSearch.SetOnEditorActionListener(this);
            TxtSearch.EditorAction += EditorAction;
            TxtSearch.Text = ViewModel.Filter;

            ViewModel.SearchStarted += SearchStarted;
            ViewModel.TryAssignUpcEpcToSearchField = TryAssignUpcToSearchField;

            FindViewById<LinearLayout>(Resource.Id.lnSearchFrmForFocus).RequestFocus();

            // PagingHelper receives the list, the next-page command and the condition under which
            // another page may be requested.
            new PagingHelper(AssetsList, ViewModel.DoNavigateNext, () => ViewModel.CanNavigateNext);

            if (!string.IsNullOrEmpty(ViewModel.Filter))
            {
                DrabeLix.Core.Utils.ThreadPool.QueueUserWorkItem(w => ViewModel.DoSearchAsset());
            }
        }

        protected override void OnResume()
        {
            ViewModel?.InitializeReaders(true, true, true, false, null, null, null, false, true);

            base.OnResume();
        }

        protected override void OnPause()
        {
            ViewModel?.DisposeReaders(true, true);
            base.OnPause();
        }

        /// <summary>
        /// The keyboard search action sets the filter without a blank check, hides the keyboard and
        /// searches. Other actions fall through to OnEditorAction, whose result marks the event as
        /// handled.
        /// </summary>
        private void EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == ImeAction.Search) //user press keyboard button
            {
                ViewModel.Filter = TxtSearch.Text;

                HideKeyboard(TxtSearch);

                ViewModel.DoSearchAsset();
            }
            else
            {
                e.Handled = OnEditorAction(TxtSearch, e.ActionId, e.Event);
            }
        }

        /// <summary>
        /// Moves the list back to the first item after the header when a search starts; this is
        /// posted to the UI thread because searches can run on a worker thread.
        /// </summary>
        private void SearchStarted(object sender, EventArgs e)
        {
            RunOnUiThread(() => AssetsList.SetSelectionAfterHeaderView());
        }


        private static readonly object locker = new object();

        /// <summary>
        /// Blocks the calling thread until the UI thread has assigned the value, then returns that
        /// assignment's result; e.g. a scanned value replaces the search text and the caller gets
        /// false.
        /// </summary>
        private bool TryAssignUpcToSearchField(string value)
        {
            var result = false;
            var resetEvent = new ManualResetEvent(false);

            RunOnUiThread(() =>
            {
                result = AssignUpcEpcToSearchField(value);
                resetEvent.Set();
            });

            resetEvent.WaitOne();

            return result;
        }

        /// <summary>
        /// Sets the search box text under a lock that all instances share, then returns false.
        /// </summary>
        private bool AssignUpcEpcToSearchField(string value)
        {
            lock (locker)
            {
                TxtSearch.Text = value;
            }

            return false;
        }
    }
}
