/*
 * Lists assets that have not been synchronized, lets a barcode scan jump to the matching row, and
 * offers removal through a long-press menu. Scan results arrive through OnActivityResult and are
 * passed to the scanner helper. The view model reports a found barcode through ItemFoundHandler,
 * and ItemFound answers by selecting the row and scrolling to it.
 */
namespace DrabeLix.Droid.Views
{
    using System;
    using System.Linq;

    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;

    using Cirrious.MvvmCross.Binding.Droid.Views;

    using DrabeLix.Core.ViewModels;
    using DrabeLix.Plugins.BarcodeScanner;
    using DrabeLix.Plugins.BarcodeScanner.Droid;

    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class UnSyncedAssetsView : BaseView<UnSyncedAssetsViewModel>, IBarcodeScannerActivity, AdapterView.IOnItemLongClickListener
    {
        /// <summary>
        /// Passes through the scanner held by the view model's scanner wrapper.
        /// </summary>
        public IBarcodeScanner BarcodeScanner
        {
            get
            {
                return this.ViewModel.BarcodeScanner.BarcodeScanner;
            }
        }

        private ImageButton btnFind;

        private ImageButton BtnFind => this.btnFind ?? (this.btnFind = this.FindViewById(Resource.Id.btnFind) as ImageButton);

        private MvxBindableListView assetList;

        private MvxBindableListView AssetList
        {
            get
            {
                if (this.assetList == null)
                {
                    this.assetList = this.FindViewById<MvxBindableListView>(Resource.Id.assets);
                }

                return this.assetList;
            }
        }

        public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
        {
            BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
        }

        /// <summary>
        /// Every path returns true, so the long press is consumed and no ordinary item click
        /// follows.
        /// </summary>
        public bool OnItemLongClick(AdapterView parent, View view, int position, long id)
        {
            // Clearing first means a press on a row that is not an asset item leaves nothing
            // selected.
            this.ViewModel.SelectedItem = null;

            var data = this.AssetList.Adapter.GetItem(position);

            // The bound list adapter hands items back wrapped in MvxJavaContainer, and the
            // view-model object is unwrapped from it.
            var container = data as Cirrious.MvvmCross.Binding.Droid.MvxJavaContainer;

            if (container == null)
            {
                return true;
            }

            if (container.Object == null)
            {
                return true;
            }

            if (container.Object is UnSyncedAssetItemViewModel)
            {
                var dataModel = container.Object as UnSyncedAssetItemViewModel;

                this.ViewModel.SelectedItem = dataModel;

                // The item stays selected even when removal is not allowed and no menu appears.
                if (this.ViewModel.CanRemove)
                {
                    var popupMenu = new PopupMenu(this, view);
                    popupMenu.MenuInflater.Inflate(Resource.Menu.menu_primary_actions, popupMenu.Menu);

                    popupMenu.Menu.FindItem(Resource.Id.menuRemove).SetVisible(true);


                    popupMenu.MenuItemClick += (s, arg) =>
                    {
                        if (arg.Item.ItemId == Resource.Id.menuRemove)
                        {
                            // dataModel is captured, so the chosen item is removed even if
                            // SelectedItem changes before the menu is tapped.
                            this.ViewModel.DoRemoveItemCommand(dataModel);
                        }
                    };

                    popupMenu.Show();
                }
            }

            return true;
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Scan results are forwarded before the base class sees the activity result.
            this.RaiseOnBarcodeScanned(requestCode, resultCode, data);

            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnViewModelSet()
        {
            this.SetContentView(Resource.Layout.UnSyncedAssetsView);
            base.OnViewModelSet();

            this.BtnFind.Click += (s, e) => this.ViewModel.StartScanningBarcode();
            // Set after the layout and list are ready, so ItemFound can reach the list.
            this.ViewModel.ItemFoundHandler = this.ItemFound;

            this.AssetList.OnItemLongClickListener = this;
        }

        private void ItemFound(string barcode)
        {
            // Matches the tag name by exact, case-sensitive string equality, and only the first
            // match is used. No match does nothing.
            var item = this.ViewModel.ListItems.FirstOrDefault(l => l.TagFoundName == barcode);

            if (item != null)
            {
                var index = this.ViewModel.ListItems.IndexOf(item);

                if (index > -1)
                {
                    // Posted to the UI thread so the list is touched only there, whichever thread
                    // calls ItemFound. The row is selected, marked checked and scrolled into view.
                    this.RunOnUiThread(() =>
                    {
                        this.AssetList.SetSelection(index);
                        this.AssetList.SetItemChecked(index, true);
                        this.AssetList.SmoothScrollToPosition(index);
                    });
                }
            }
        }
    }
}
