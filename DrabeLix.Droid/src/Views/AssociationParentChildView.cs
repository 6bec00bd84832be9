/*
 * Android screen that shows the parent and child asset lists of an association, with a popup menu
 * for each row and barcode scanning. The view model raises ItemSelected with the item, which list
 * it came from and its position. ShowItemMenu finds that row's image button and anchors a menu to
 * it, and each menu choice calls back into the view model's details, edit or delete action. The
 * readers and the ItemSelected callback live only between OnResume and OnPause, and activity
 * results are forwarded to the barcode helper.
 */
using Android.Widget;
using Android.App;
using Android.Runtime;
using DrabeLix.Plugins.BarcodeScanner.Droid;
using DrabeLix.Plugins.Camera.Droid;
using DrabeLix.Plugins.BarcodeScanner;
using Android.Content;
using DrabeLix.Core;
using DrabeLix.Core.ViewModels;
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using DrabeLix.Droid.Utils;
using DrabeLix.Core.Converters;
using DrabeLix.Common.Configuration;

namespace DrabeLix.Droid.Views
{
    [Activity(
    WindowSoftInputMode = SoftInput.AdjustResize,
    ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AssociationParentChildView : BaseView<AssociationParentChildViewModel>, IBarcodeScannerActivity
    {
        #region User Interface Elements
        MvxBindableListView parentAssetsView;
        MvxBindableListView childAssetsView;
        TextView textViewWithImage;
        #endregion

        /// <summary>
        /// Read through the view model on each access, so the scanner belongs to the view model
        /// rather than to this activity.
        /// </summary>
        public IBarcodeScanner BarcodeScanner { get { return this.ViewModel.BarcodeScanner.BarcodeScanner; } }

        /// <summary>
        /// Each of these three properties looks its view up once and caches it; if the view found
        /// is not of the cast type, as gives null, nothing is cached and the lookup runs again on
        /// the next access.
        /// </summary>
        MvxBindableListView ParentAssetsView { get { return this.parentAssetsView ?? (this.parentAssetsView = this.FindViewById(Resource.Id.associationParentsView) as MvxBindableListView); } }
        MvxBindableListView ChildAssetsView { get { return this.childAssetsView ?? (this.childAssetsView = this.FindViewById(Resource.Id.associationChildrenView) as MvxBindableListView); } }
        TextView TextViewWithImage { get { return this.textViewWithImage ?? (this.textViewWithImage = this.FindViewById(Resource.Id.associationTextWithImageView) as TextView); } }


        /// <summary>
        /// Hands a scan result from OnActivityResult to the shared Droid barcode helper, together
        /// with this activity.
        /// </summary>
        public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
        {
            BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
        }

        #region Overriden BaseView Methods
        protected override void OnResume()
        {
            // Readers are set up before base.OnResume and released in OnPause, so they exist only
            // while the screen is in the foreground.
            this.ViewModel.InitializeReaders();

            // Set again here because OnPause clears it; without this, a screen coming back from
            // pause would show no row menus.
            this.ViewModel.ItemSelected = this.ShowItemMenu;

            base.OnResume();
        }

        protected override void OnPause()
        {
            this.ViewModel.DisposeReaders();

            this.ViewModel.ItemSelected = null;

            base.OnPause();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Every activity result goes to the barcode helper first, whatever its request code;
            // base still receives it afterwards.
            this.RaiseOnBarcodeScanned(requestCode, resultCode, data);

            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnViewModelSet()
        {
            // The layout must be set before base.OnViewModelSet and before any of the cached
            // FindViewById properties are read.
            SetContentView(Resource.Layout.associationParentChildView);
           base.OnViewModelSet();

            ViewModel.ItemSelected = this.ShowItemMenu;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Opens the menu anchored on the button of the row at the given index; index is a position
        /// in the list, offset by the first visible position to find the row's child view.
        /// </summary>
        private void ShowItemMenu(AssetItemViewModel item, bool isParent, int index)
        {

            // Runs on the main thread through the view model, because the work below reads list
            // rows and creates a popup.
            this.ViewModel.InvokeOnMainThread(() =>
            {
                var listView = isParent ? ParentAssetsView : ChildAssetsView;
                // A negative index is ignored. For example, index 12 with FirstVisiblePosition 10
                // reads child 2.
                if (listView != null && index >= 0)
                {
                    // GetChildAt only covers rows currently on screen, so the index is offset by
                    // the first visible position; a row scrolled off gives null and no menu is
                    // shown.
                    var v = listView.GetChildAt(index - listView.FirstVisiblePosition);
                    if (v != null)
                    {
                        ImageButton imageButton = v.FindViewById<ImageButton>(Resource.Id.dynamicListItemImageButton);
                        if (imageButton != null)
                        {

                            var popup = new PopupMenu(this, imageButton);
                            popup.MenuInflater.Inflate(Resource.Menu.associationMenu, popup.Menu);
                            IMenuItem edit = popup.Menu.FindItem(Resource.Id.associationMenuEdit_Asset);
                            // Edit is enabled when the asset allows editing or is new; a null item
                            // or asset makes both checks false and leaves it disabled.
                            edit.SetEnabled(item?.Asset?.EditIsAllowed == true || item?.Asset?.IsNew == true);

                            if (isParent)
                            {
                                // Only parent rows get this title for the delete entry; child rows
                                // keep the title from the menu resource.
                                popup.Menu.FindItem(Resource.Id.associationMenuDelete_Asset).SetTitle("Remove this Relationship");
                            }
                            
                            // The captured item and isParent are passed on, so each action applies
                            // to the row the menu was opened on.
                            popup.MenuItemClick += (object s, PopupMenu.MenuItemClickEventArgs e) =>
                            {
                                if (e.Item.ItemId == Resource.Id.associationMenuDetails_Asset)
                                {
                                    this.ViewModel.DoViewAssetDetails(item, isParent);
                                }

                                if (e.Item.ItemId == Resource.Id.associationMenuEdit_Asset)
                                {
                                    this.ViewModel.DoEditAsset(item, isParent);
                                }

                                if (e.Item.ItemId == Resource.Id.associationMenuDelete_Asset)
                                {
                                    this.ViewModel.DoDeleteAsset(item, isParent);
                                }
                            };

                            popup.Show();
                        }
                    }
                }
            });
        }
        #endregion
    }
}
