/*
 * Screen listing an asset's parent and child associations. Each row's menu button opens a popup
 * menu whose choices are passed back to the view model, along with the row's item and whether it
 * is a parent. The view model triggers this through the ItemSelected callback, which is set in
 * OnViewModelSet and again on every resume because OnPause clears it. Readers start on resume and
 * stop on pause, and activity results go to the barcode scanner helper.
 */
namespace DrabeLix.Droid.Views
{
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Android.Graphics;

    using Cirrious.MvvmCross.Binding.Droid.Views;
    using Cirrious.MvvmCross.ViewModels;

    using DrabeLix.Core.ViewModels;
    using DrabeLix.Plugins.BarcodeScanner;
    using DrabeLix.Plugins.BarcodeScanner.Droid;

    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class AssociationsParentChildView : BaseView<AssociationsParentChildViewModel>, IBarcodeScannerActivity
    {
        private MvxBindableListView parentAssetsView;

        public IBarcodeScanner BarcodeScanner => ViewModel.BarcodeScanner.BarcodeScanner;

        /// <summary>
        /// Looked up once and cached; null if the list view is missing or not an
        /// MvxBindableListView.
        /// </summary>
        private MvxBindableListView ParentChildAssetsView => parentAssetsView
                                                             ?? (parentAssetsView = this.FindViewById(Resource.Id.lvAssetList) as MvxBindableListView);

        
        #region Public Methods and Operators

        public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
        {
            BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
        }

        #endregion

        #region Methods


        protected override void OnResume()
        {
            // Named arguments: UPC reading on, EPC and find mode off, with RFID reader settings
            // initialised.
            this.ViewModel.InitializeReaders(skeepBeaconInitializationWhenInUse: true, upc: true, epc: false, findMode: false, upcs: null, epcs: null, beaconIDs: null, doNotOvrrideEventListeners: false, initRfidReaderSettings: true);
            this.ViewModel.ItemSelected = this.ShowItemMenu;

            // The view model is reinitialised on every resume, including a return to this screen
            // from another activity.
            this.ViewModel.ReInitialize();
           
            base.OnResume();
        }

        protected override void OnPause()
        {
            this.ViewModel.DisposeReaders(true, true);
            // Cleared while paused so the view model does not open menus on a hidden activity;
            // OnResume sets it again.
            this.ViewModel.ItemSelected = null;

            base.OnPause();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // All results reach the scanner helper before the base handler, whatever the request
            // code.
            this.RaiseOnBarcodeScanned(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnViewModelSet()
        {
            this.SetContentView(Resource.Layout.AssociationsParentChild);

            base.OnViewModelSet();
            this.ViewModel.ItemSelected = this.ShowItemMenu;
        }


        /// <summary>
        /// Opens the item's popup menu on the main thread. index is offset by the first visible
        /// position, so a row that is not on screen gives no view and no menu opens.
        /// </summary>
        private void ShowItemMenu(AssetItemViewModel item, bool isParent, int index)
        {
            // Marshalled to the main thread because the menu touches views; the caller's thread
            // may differ.
            this.ViewModel.InvokeOnMainThread(() =>
            {
                var assetBindableList = this.ParentChildAssetsView;
                if (assetBindableList != null && index >= 0)
                {
                    // e.g. index 12 with FirstVisiblePosition 10 picks child 2.
                    var view = assetBindableList.GetChildAt(index - assetBindableList.FirstVisiblePosition);
                    if (view != null)
                    {
                        var ibAssetMenu = view.FindViewById(Resource.Id.btnAssetMenu) as ImageButton;
                        if (ibAssetMenu != null)
                        {
                            // A new PopupMenu and click handler are built on each call, so
                            // handlers do not pile up across taps.
                            var popupMenu = new PopupMenu(this, ibAssetMenu);
                            // Edit is enabled only when the asset allows editing or is new; a null
                            // item or asset leaves it disabled.
                            popupMenu.MenuInflater.Inflate(Resource.Menu.AssetItemMenu, popupMenu.Menu);

                            //hide some buttons
                            popupMenu.Menu.FindItem(Resource.Id.miEditAsset)
                                .SetEnabled(item?.Asset?.EditIsAllowed == true || item?.Asset?.IsNew == true);
                            // Parent rows relabel Delete as removing the relationship; child rows
                            // hide View Relationship.
                            if (isParent)
                            {
                                popupMenu.Menu.FindItem(Resource.Id.miDelete).SetTitle("Remove this Relationship");
                            }
                            else
                            {
                                popupMenu.Menu.FindItem(Resource.Id.miViewRelationship).SetVisible(false);
                            }

                            //processing button pressed event
                            popupMenu.MenuItemClick += (s, e) =>
                            {
                                // Ids other than these four are ignored; each choice gets the
                                // row's item and isParent.
                                if (e.Item.ItemId == Resource.Id.miViewAssetDetails)
                                {
                                    this.ViewModel.DoViewAssetDetails(item, isParent);
                                }
                                else if (e.Item.ItemId == Resource.Id.miEditAsset)
                                {
                                    this.ViewModel.DoEditAsset(item, isParent);
                                }
                                else if (e.Item.ItemId == Resource.Id.miDelete)
                                {
                                    this.ViewModel.DoDeleteAsset(item, isParent);
                                }
                                else if (e.Item.ItemId == Resource.Id.miViewRelationship)
                                {
                                    this.ViewModel.DoViewParentChildRelationship(item, isParent);
                                }
                            };

                            //show popup window
                            popupMenu.Show();
                        }
                    }
                }
            });
        }

        #endregion
    }
}
