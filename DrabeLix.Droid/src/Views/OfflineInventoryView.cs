/*
 * Runs the offline inventory screen: a paged asset list, a search bar, a text box whose text is
 * taken as a scanned tag, a scan button, a popup of modes, filters and sorts, a per-asset
 * long-press menu and a charts panel that can replace the list. Enter or Tab in either text box
 * reaches OnEditorAction, which sends tag text to scan completion or search text to the search
 * command. OnViewModelSet sets the layout and wires handlers once; OnResume starts readers, the
 * incomplete-inventory monitor and the chart callback, and OnPause releases the readers and drops
 * the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content.Res;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Entities.Dashboards;
using DrabeLix.Common.Entities.Dashboards.Charts;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Controls;
using DrabeLix.Droid.Utils;
using PagingHelper = DrabeLix.Droid.Utils.PagingHelper;
using DrabeLix.Droid.Utils.Design;
using DrabeLix.Droid.Views.Interfaces;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.BarcodeScanner.Droid;
using static DrabeLix.Common.Utils.InventoryPaginationInfo;

namespace DrabeLix.Droid.Views
{
    [Activity(WindowSoftInputMode = SoftInput.StateAlwaysHidden, ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class OfflineInventoryView : BaseView<OfflineInventoryViewModel>, ISerchableView<OfflineInventoryViewModel>, IBarcodeScannerActivity, AdapterView.IOnItemLongClickListener, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// List adapter whose rows show a text with a drawable at its start; items and images are
        /// parallel lists, so images needs at least as many entries as items or GetView throws on
        /// the missing index.
        /// </summary>
        public class ArrayAdapterWithIcon : ArrayAdapter<string>
        {
            public ArrayAdapterWithIcon(Context context, List<string> items, List<int> images)  : base(context, Resource.Layout.simple_list_item_with_icon, items)
            {
                // Both lists are kept by reference, so later changes the caller makes to them show
                // up in rows drawn afterwards.
                this.images = images;
                this.items = items;
            }

            List<string> items;
            List<int> images;

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // The base adapter inflates or reuses the row; text and icon are set again on
                // every call because a recycled row still holds the values of the row it showed
                // before.
                var view = base.GetView(position, convertView, parent);
                var textView = (TextView)view.FindViewById(Resource.Id.text);
                // Put the image on the TextView
                textView.Text = items[position];
                // images[position] is a drawable resource id placed at the start edge (left in
                // left-to-right layouts, right in right-to-left); the three zeros leave the other
                // sides empty.
                textView.SetCompoundDrawablesRelativeWithIntrinsicBounds(images[position], 0, 0, 0);

                // Add margin between image and text (support various screen densities)
                int drawablePadding = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Context.Resources.DisplayMetrics);
                // 12 dp converted to pixels for this screen: at density 2.0 the gap is 24 px, at
                // 1.5 it is 18 px, and the cast drops any fraction.
                textView.CompoundDrawablePadding = drawablePadding;

                return view;
            }
        }

        private bool chartsInitialized = false;
        
        public IBarcodeScanner BarcodeScanner
        {
            get
            {
                // Read from the view model on every access, so it follows whichever scanner the
                // view model holds at that moment and needs ViewModel to be set.
                return this.ViewModel.BarcodeScanner.BarcodeScanner;
            }
        }

        
        MvxBindableListView assetList;
        /// <summary>
        /// Each view below is looked up on first use and cached in its field; the lookup only works
        /// after SetContentView in OnViewModelSet, and a null result is not cached, so the lookup
        /// repeats until the view is found.
        /// </summary>
        MvxBindableListView AssetList => assetList ?? (assetList = FindViewById<MvxBindableListView>(Resource.Id.assetsLisView));

        LinearLayout chartsPlaceHolder;
        LinearLayout ChartsPlaceHolder => chartsPlaceHolder ?? (chartsPlaceHolder = FindViewById<LinearLayout>(Resource.Id.analyticsLayout));

        LinearLayout chartsLayout;
        LinearLayout ChartsLayout=> chartsLayout ?? (chartsLayout = FindViewById<LinearLayout>(Resource.Id.chartsLayout));

        FrameLayout assetsLayout;
        FrameLayout AssetsLayout => assetsLayout ?? (assetsLayout = FindViewById<FrameLayout>(Resource.Id.listLayout));

        EditText txtMockRfidReplace;
        /// <summary>
        /// Its text is treated as a scanned tag when Enter or Tab arrives; OnResume hides the
        /// keyboard over it and the search path moves focus back to it.
        /// </summary>
        EditText MockRfidReplace => txtMockRfidReplace ?? (txtMockRfidReplace = FindViewById<EditText>(Resource.Id.txtMockRfidReplace));

        AutoCompleteSearchView txtSearch;
        AutoCompleteSearchView TxtSearch => txtSearch ?? (txtSearch = FindViewById<AutoCompleteSearchView>(Resource.Id.txtSearch));

        ImageButton btnShowSearchBar;
        ImageButton BtnShowSearchBar => btnShowSearchBar ?? (btnShowSearchBar = FindViewById<ImageButton>(Resource.Id.btnSearch));

        LinearLayout searchBar;
        LinearLayout SearchBar => searchBar ?? (searchBar = FindViewById<LinearLayout>(Resource.Id.searchBar));

        ImageButton btnBack;
        /// <summary>
        /// Uses an as cast, unlike the other lookups, so a view of another type yields null rather
        /// than an exception.
        /// </summary>
        ImageButton BtnBack => btnBack ?? (btnBack = FindViewById(Resource.Id.btn_Back) as ImageButton);

        Button btnFilter;
        Button BtnFilter => btnFilter ?? (btnFilter = FindViewById<Button>(Resource.Id.btnFilter));

        Button btnFind;
        Button BtnFind => btnFind ?? (btnFind = FindViewById<Button>(Resource.Id.btnFind));

        Button btnScan;
        Button BtnScan => btnScan ?? (btnScan = FindViewById<Button>(Resource.Id.btnScan));

        public void RaiseOnBarcodeScanned(int requestCode, Android.App.Result resultCode, Intent data)
        {
            // The helper is given this activity together with the raw request code, result code
            // and data.
            BarcodeScannerDroidHelper.BarcodeScanned( this, requestCode, resultCode, data);
        }

        /// <summary>
        /// Both text boxes send editor actions here; only a key event for Enter or Tab does any
        /// work, and every path returns true, so each editor action, including one with no key
        /// event, is marked handled.
        /// </summary>
        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            if (e != null)
            {
                if (e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Tab)
                {
                    // The tag box wins over the search box: if both hold text, only the tag is
                    // sent and the search text waits for a later Enter.
                    if (!string.IsNullOrWhiteSpace(MockRfidReplace.Text))
                    {
                        // Example: "  A1B2 " is sent as "A1B2"; the box is cleared before the view
                        // model call so the next tag typed starts from an empty box.
                        var txt = MockRfidReplace.Text.Trim();
                        MockRfidReplace.Text = string.Empty;
                        this.ViewModel.DoScanTagComplete(txt);
                        return true;
                    }

                    if (!string.IsNullOrWhiteSpace(TxtSearch.Text))
                    {
                        // FilterText is set before DoSearchCommand so the search runs on the text
                        // now in the box; blank search text triggers no search on this path.
                        this.ViewModel.FilterText = TxtSearch.Text;
                        this.ViewModel.DoSearchCommand();
                        return true;
                    }

                    return true;
                }
            }

            return true;
        }

        public override void OnBackPressed()
        {
            // The hardware back key and the toolbar back button both go through DoBack(true), so
            // they behave the same; base.OnBackPressed is not called.
            DoBack(true);
        }

        protected override void OnResume()
        {
            // Readers are started on every resume and released on every pause, so they are held
            // only while the screen is in the foreground.
            ViewModel.InitializeReaders();

            // Posted on the tag box with a 400 ms delay, so the keyboard is hidden after this
            // resume call has finished.
            MockRfidReplace.PostDelayed(() => HideKeyboard(MockRfidReplace), 400);

            // ResumeMonitoring is not called again while the monitor already runs.
            if (!ViewModel.IncompleteInventoryMonitor.MonitorIsRunning)
            {
                ViewModel.IncompleteInventoryMonitor.ResumeMonitoring();
            }
            // CreateChart is lent to the view model as ChartBuildAction for as long as the
            // activity is resumed.
            ViewModel.ChartBuildAction = CreateChart;
            base.OnResume();
        }

        protected override void OnPause()
        {
            ViewModel.DisposeReaders();

            if (!this.ViewModel.IncompleteInventoryMonitor.MonitorIsRunning)
            {
                this.ViewModel.IncompleteInventoryMonitor.SuspendMonitoring();
            }

            // Cleared so the view model keeps no reference to this activity's chart method once
            // the screen is paused.
            ViewModel.ChartBuildAction = null;
            base.OnPause();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Every activity result goes to the barcode helper first, whatever request code it
            // carries, before the base class sees it.
            this.RaiseOnBarcodeScanned(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);
        }
        
        protected override void OnViewModelSet()
        {
            // The layout must be set before base.OnViewModelSet and before any cached view
            // property below is read, since those lookups search this layout.
            SetContentView(Resource.Layout.view_offline_inventory);

            base.OnViewModelSet();

            BtnBack.Click += (s, e) => DoBack(true);
            TxtSearch.SetOnEditorActionListener(this);
            MockRfidReplace.SetOnEditorActionListener(this);
            // The search box also gets the EditorAction event, which replaces its listener. This
            // path handles the IME Search action, hands other actions on to OnEditorAction and
            // then moves focus back to the mock RFID box.
            TxtSearch.EditorAction += EditorAction;

            // Long presses on rows open the per-asset menu in OnItemLongClick.
            AssetList.OnItemLongClickListener = this;

            ViewModel.PropertyChanged += ViewModelPropertyChanged;
            ToolbarHelper.SetupSearchBarBehaviour(BtnShowSearchBar, SearchBar, ViewModel, false);
            BtnFilter.Click += (s, e) => ShowActionsMenu(BtnFilter);
            // A short press scans with the last chosen scanner type; a long press lets the user
            // choose the type first and then scans.
            BtnScan.Click += (s, e) => ViewModel.ScanUsingLastScannerType();
            BtnScan.LongClick += (s, e) => ShowSelectScannerTypeDialog();
            // Toggles the charts: while the placeholder is visible a tap passes false and brings
            // the list back, otherwise it passes true and rebuilds the charts.
            ChartsLayout.Click += (s, e) => ShowCharts(ChartsPlaceHolder.Visibility != ViewStates.Visible);
            // The helper gets the list, the next-page command and the CanNavigateNext check; no
            // reference to it is kept here.
            new PagingHelper(AssetList, ViewModel.DoNextCommand, () => ViewModel.CanNavigateNext);
        }

        /// <summary>
        /// A long press on Scan picks the scanner: the choice is kept as the last scanner type,
        /// which the Scan button uses from then on, and a scan with it starts at once.
        /// </summary>
        void ShowSelectScannerTypeDialog()
        {
            // Keys are both the labels shown in the sheet and the values saved as last scanner
            // type, so tapping "Ocr" saves "Ocr" and then calls ScanUsingLastScannerType.
            var actions = new Dictionary<string, Action>();
            foreach (var scannerType in new[] { "Barcode", "Ocr", "RFID", "Beacon" })
            {
                // Each action captures its own copy of the type string, so every entry saves its
                // own name.
                var type = scannerType;
                actions[type] = () =>
                {
                    // The choice is written to settings before the scan starts, so
                    // ScanUsingLastScannerType reads the type just picked.
                    new DrabeLixSettingManager().SetLastScannerType(type);
                    ViewModel.ScanUsingLastScannerType();
                };
            }

            ViewModel.ShowActionSheet("Scan with", actions);
        }

        void ShowActionsMenu(Button view)
        {
            // The tap is tracked in analytics before the menu is built, even if the user then
            // dismisses the menu.
            ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.ActionsMenu);

            var menu = new PopupMenu(this, view);
            menu.MenuInflater.Inflate(Resource.Menu.offline_inventory_filter_menu, menu.Menu);
            // Inventory modes the view model does not allow stay listed but disabled, while the
            // low beacon battery and incomplete-inventory alert items below are hidden entirely
            // when their flags are false.
            menu.Menu.FindItem(Resource.Id.actionInventoryAllAssets).SetEnabled(ViewModel.CanInventoryAllAssets);
            menu.Menu.FindItem(Resource.Id.actionInventoryUnreadMenu).SetEnabled(ViewModel.CanInventoryUnreadAssets);
            menu.Menu.FindItem(Resource.Id.actionInventoryExpected).SetEnabled(ViewModel.CanInventoryExpectedAssetsOnly);


            menu.Menu.FindItem(Resource.Id.actionLowBeaconBattery).SetVisible(ViewModel.DispalyWarningForSensor1);
            menu.Menu.FindItem(Resource.Id.actionInventoryStatusAlert).SetVisible(ViewModel.DisplayAlertIfInventoryIsIncomplete);

            // A new menu is inflated on every tap, so the current mode, filter and sort are ticked
            // afresh each time.
            MenuUpdateCheckedState(menu);

            // Each item id maps to one view model command; ids not listed here, such as the
            // submenu headers and the inventory status alert, do nothing when tapped.
            menu.MenuItemClick += (s, e) =>
            {
                if (e.Item.ItemId == Resource.Id.actionInventoryAllAssets)
                {
                    ViewModel.DoInventoryAllAssetsCommand(false, true);
                }
                else if (e.Item.ItemId == Resource.Id.actionInventoryUnreadMenu)
                {
                    ViewModel.DoInventoryUnreadAssetsCommand(true);
                }
                else if (e.Item.ItemId == Resource.Id.actionNotYetInventoriedInInventoryCycle)
                {
                    // The cutoff time is taken in UTC at the moment of the tap.
                    ViewModel.DoAssetStatusCheckCommand(true, DateTime.UtcNow);
                }
                else if (e.Item.ItemId == Resource.Id.actionInventoryExpected)
                {
                    ViewModel.DoInventoryExpectedAssetsCommand(true, DateTime.UtcNow);
                }
                else if (e.Item.ItemId == Resource.Id.actionAssetsReadMenu)
                {
                    ViewModel.DoItemReadCommand(true);
                }
                else if (e.Item.ItemId == Resource.Id.actionAssetsUnReadMenu)
                {
                    ViewModel.DoItemUnReadCommand(true);
                }
                else if (e.Item.ItemId == Resource.Id.actionAssetsExpectedMenu)
                {
                    ViewModel.DoItemExpectedCommand(true);
                }
                else if (e.Item.ItemId == Resource.Id.actionAssetsUnexpectedMenu)
                {
                    ViewModel.DoItemUnexpectedCommand(true);
                }
                else if (e.Item.ItemId == Resource.Id.actionAssetsUnsyncedMenu)
                {
                    // Unlike the other filter commands, this one takes no argument.
                    ViewModel.DoItemUnsyncedCommand();
                }
                else if (e.Item.ItemId == Resource.Id.actionAssetAll)
                {
                    ViewModel.DoItemAllCommand(true);
                }
                else if (e.Item.ItemId == Resource.Id.actionLowBeaconBattery)
                {
                    ViewModel.DoItemWithLowBeaconBatteryLevelCommand(true);
                }
                else if (e.Item.ItemId == Resource.Id.actionItemNonInventoriedInCurrentCycle)
                {
                    ViewModel.DoItemUnReadInCurrentInventoryCycleCommand(true);
                }
                else if (e.Item.ItemId == Resource.Id.actionSortAssetInventoryDate)
                {
                    ViewModel.DoInvDateItemCommand();
                }
                else if (e.Item.ItemId == Resource.Id.actionSortAssetInventoryStatus)
                {
                    ViewModel.DoInvStatusItemCommand();
                }

            };
            menu.Show();
        }

        /// <summary>
        /// Each of the three groups (mode, filter, sort) is ticked from one current value, so at
        /// most one item per group is checked; a value not listed here leaves its group unticked.
        /// </summary>
        void MenuUpdateCheckedState(PopupMenu menu)
        {
            if (ViewModel.CurrentInventoryMode == InventoryMode.InventoryAllAssets)
            {
                menu.Menu.FindItem(Resource.Id.actionInventoryAllAssets).SetChecked(true);
            }

            if (ViewModel.CurrentInventoryMode == InventoryMode.InventoryUnreadAssets)
            {
                menu.Menu.FindItem(Resource.Id.actionInventoryUnreadMenu).SetChecked(true);
            }

            if (ViewModel.CurrentInventoryMode == InventoryMode.AssetStatusCheck)
            {
                menu.Menu.FindItem(Resource.Id.actionNotYetInventoriedInInventoryCycle).SetChecked(true);
            }

            if (ViewModel.CurrentInventoryMode == InventoryMode.ExpectedAssets)
            {
                menu.Menu.FindItem(Resource.Id.actionInventoryExpected).SetChecked(true);
            }

            // The filter submenu is hidden when CanSelectView is false and the sort submenu when
            // CanSortBy is false; their items are still ticked but cannot be reached.
            menu.Menu.FindItem(Resource.Id.actionCriteriaMenu).SetVisible(ViewModel.CanSelectView);
            if (ViewModel.CurrentCriteria == Criteria.Read)
            {
                menu.Menu.FindItem(Resource.Id.actionAssetsReadMenu).SetChecked(true);
            }
            if (ViewModel.CurrentCriteria == Criteria.UnRead)
            {
                menu.Menu.FindItem(Resource.Id.actionAssetsUnReadMenu).SetChecked(true);
            }
            if (ViewModel.CurrentCriteria == Criteria.Expected)
            {
                menu.Menu.FindItem(Resource.Id.actionAssetsExpectedMenu).SetChecked(true);
            }
            if (ViewModel.CurrentCriteria == Criteria.Unexpected)
            {
                menu.Menu.FindItem(Resource.Id.actionAssetsUnexpectedMenu).SetChecked(true);
            }
            if (ViewModel.CurrentCriteria == Criteria.All)
            {
                menu.Menu.FindItem(Resource.Id.actionAssetAll).SetChecked(true);
            }
            if (ViewModel.CurrentCriteria == Criteria.WithLowBeaconBatteryLevel)
            {
                menu.Menu.FindItem(Resource.Id.actionLowBeaconBattery).SetChecked(true);
            }
            if (ViewModel.CurrentCriteria == Criteria.UnreadInCurrentCycle)
            {
                menu.Menu.FindItem(Resource.Id.actionItemNonInventoriedInCurrentCycle).SetChecked(true);
            }

            menu.Menu.FindItem(Resource.Id.actionSortAssetsMenu).SetVisible(ViewModel.CanSortBy);

            if (ViewModel.SortBy == SortAssetsType.InventoryDate)
            {
                menu.Menu.FindItem(Resource.Id.actionSortAssetInventoryDate).SetChecked(true);
            }
            if (ViewModel.SortBy == SortAssetsType.InventoryStatus)
            {
                menu.Menu.FindItem(Resource.Id.actionSortAssetInventoryStatus).SetChecked(true);
            }
        }

        void ViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property changes other than ListViewAssets are ignored.
            if (e.PropertyName == nameof(OfflineInventoryViewModel.ListViewAssets))
            {
                AssetList.SetItemChecked(-1, true);
            }
        }

        void EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Unlike Enter in OnEditorAction, the IME Search action runs the search with the box's
            // current text even when it is blank.
            if (e.ActionId == ImeAction.Search)
            {
                ViewModel.FilterText = TxtSearch.Text;
                HideKeyboard(TxtSearch);
                ViewModel.DoSearchCommand();
            }
            else
            {
                // e.Event may be null for a plain IME action, in which case OnEditorAction does
                // nothing and still reports the action handled.
                e.Handled = OnEditorAction(TxtSearch, e.ActionId, e.Event);
            }

            // Runs after either branch, so the next tag typed lands in the tag box rather than the
            // search box.
            MockRfidReplace.RequestFocus();
        }

        public bool OnItemLongClick(AdapterView parent, View view, int position, long id)
        {
            // Cleared first so a long press on a row that holds no inventory item leaves nothing
            // selected.
            ViewModel.SelectedItem = null;
            // Adapter rows come wrapped in MvxJavaContainer; the bound view model object sits in
            // its Object property.
            var obj = AssetList.Adapter.GetItem(position) as Cirrious.MvvmCross.Binding.Droid.MvxJavaContainer;
            if (obj == null)
            {
                return true;
            }

            if (obj.Object == null)
            {
                return true;
            }

            // Rows holding any other object type get no menu, but the press is still consumed.
            if (obj.Object is OfflineInventoryItemViewModel)
            {
                var item = (OfflineInventoryItemViewModel)obj.Object;
                ViewModel.SelectedItem = item;
                var itemView = item as InventoryItemViewModel;
                var menu = new PopupMenu(this, view);
                menu.MenuInflater.Inflate(Resource.Menu.inventory_item_action_menu, menu.Menu);
                // Report location change and asset-tag pairs exclude each other: tag rows get the
                // pairs item, all other rows the location change item.
                menu.Menu.FindItem(Resource.Id.actionReportLocationChange).SetVisible(!itemView.IsTag);
                menu.Menu.FindItem(Resource.Id.actionFindByBeacon).SetVisible(item.CanFindByBeacon);
                menu.Menu.FindItem(Resource.Id.actionAssetTagPairs).SetVisible(itemView.IsTag);
                menu.Menu.FindItem(Resource.Id.actionRemove).SetVisible(ViewModel.CanRemove);
                menu.Menu.FindItem(Resource.Id.actionEdit).SetVisible(ViewModel.CanEdit);
                menu.Menu.FindItem(Resource.Id.actionViewAttachment).SetVisible(ViewModel.CanViewAttachments);
                menu.Menu.FindItem(Resource.Id.actionTakePicture).SetVisible(ViewModel.CanTakePicture);
                menu.Menu.FindItem(Resource.Id.actionDiagramViewItem).SetVisible(ViewModel.CanOpenDiagramView);
                
                // The handler captures this row's item, so each item command except OpenCamera
                // acts on the long-pressed row even if SelectedItem changes later.
                menu.MenuItemClick += (s, arg) =>
                {
                    if (arg.Item.ItemId == Resource.Id.actionAssetTagPairs)
                    {
                        ViewModel.GetTagAssociationsInfoFromServer(item);
                    }
                    else if (arg.Item.ItemId == Resource.Id.actionReportLocationChange)
                    {
                        ViewModel.DoAssetDetailsCommand(item);
                    }
                    else if (arg.Item.ItemId == Resource.Id.actionFindByBeacon)
                    {
                        ViewModel.DoFindByBeaconCommand(item);
                    }
                    else if (arg.Item.ItemId == Resource.Id.actionEdit)
                    {
                        ViewModel.DoEditItemCommand(item);
                    }
                    else if (arg.Item.ItemId == Resource.Id.actionRemove)
                    {
                        ViewModel.DoRemoveItemCommand(item);
                    }
                    else if (arg.Item.ItemId == Resource.Id.actionViewAttachment)
                    {
                        ViewModel.OpenAttachmentsList(item);
                    }
                    else if (arg.Item.ItemId == Resource.Id.actionTakePicture)
                    {
                        ViewModel.OpenCamera();
                    }
                    else if (arg.Item.ItemId == Resource.Id.actionDiagramViewItem)
                    {
                        ViewModel.OpenDiagramView(item, false);
                    }
                };

                menu.Show();
            }

            // Returning true consumes the long press in every case, so no plain click on the row
            // follows it.
            return true;
        }

        /// <summary>
        /// Hands the placeholder, this view model and the given chart settings, dashboard info and
        /// data handler to MainDashboardView.AddChart, which places the chart in ChartsPlaceHolder.
        /// </summary>
        void CreateChart(DashboardComponentSettings setting, DefaultDashboardInfo dashboardInfo, Func<bool, DefaultChartInfo> dataHandler)
        {
            MainDashboardView.AddChart(this, ChartsPlaceHolder, ViewModel, setting, dashboardInfo, dataHandler);
        }

        /// <summary>
        /// The charts take the asset list's place while shown, and are built anew from the local
        /// store each time they are shown, so they count the reads made since.
        /// </summary>
        void ShowCharts(bool show)
        {
            // The placeholder and the asset list swap visibility, using Gone so the hidden one
            // takes no layout space.
            ChartsPlaceHolder.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
            AssetsLayout.Visibility = show ? ViewStates.Gone : ViewStates.Visible;
            // Hiding leaves the charts in place; they are only cleared when the panel is next
            // shown.
            if (show)
            {
                // Old charts are removed before rebinding, so the freshly built charts do not pile
                // up under earlier ones.
                ChartsPlaceHolder.RemoveAllViews();
                ViewModel.ChartsDataBind();
            }
        }

    }
}
