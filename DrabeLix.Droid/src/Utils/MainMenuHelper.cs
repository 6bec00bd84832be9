/*
 * Opens the main popup menu anchored to a view. Each chosen item goes either to the current
 * screen's view model or, after navigating to MainViewModel, to one of its commands. Item states
 * come from static flags on MainViewModel and the current view model's sled connection, read at
 * the moment the menu opens, so they do not update while it is shown.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Utils
{
    public static class MainMenuHelper
    {
        public static void ShowMainMenu(this View button, Context context)
        {
            // The context must implement IActivity; casting through object compiles for any type
            // but throws InvalidCastException at runtime if it does not.
            IActivity activity = (IActivity)(object)context;

            PopupMenu menu = new PopupMenu(context, button);

            menu.MenuInflater.Inflate(Resource.Menu.VatMenu, menu.Menu);

            menu.MenuItemClick += (s, e) =>
            {
                OptionsMenuItemClick(activity, e);
            };
            
            // These lookups expect each item to exist in VatMenu. Unknowns and settings are always
            // hidden, and only the store-packages item below is checked for null.
            menu.Menu.FindItem(Resource.Id.action_sync).SetEnabled(MainViewModel.SyncVisibleGlobal);
            menu.Menu.FindItem(Resource.Id.action_locations).SetEnabled(MainViewModel.OfflineLocationsVisibleGlobal);
            menu.Menu.FindItem(Resource.Id.action_find_asset).SetVisible(MainViewModel.FindAssetsVisibleGlobal);
            menu.Menu.FindItem(Resource.Id.action_search).SetEnabled(MainViewModel.CanSearchGlobal);
            menu.Menu.FindItem(Resource.Id.action_replace).SetVisible(MainViewModel.CanReplaceGlobal);
            menu.Menu.FindItem(Resource.Id.action_inventory).SetEnabled(MainViewModel.CanInventoryGlobal);
            menu.Menu.FindItem(Resource.Id.action_unknowns).SetVisible(false);
            menu.Menu.FindItem(Resource.Id.action_settings).SetVisible(false);
            // The sled battery item follows the current screen's view model, not a static flag.
            menu.Menu.FindItem(Resource.Id.action_sledBattery).SetVisible(activity.GetViewModel().SledIsConnected);

            IMenuItem storePackagesMenuItem = menu.Menu.FindItem(Resource.Id.action_store_packages);

            if (storePackagesMenuItem != null)
            {
                storePackagesMenuItem.SetVisible(false);
            }


            menu.Show();
        }

        private static void OptionsMenuItemClick(IActivity activity, PopupMenu.MenuItemClickEventArgs e)
        {
            int itemId = e.Item.ItemId;
            // Exit is handled here only when ShouldBackToRootOnBackAction is false. Otherwise it
            // falls through, no branch in the navigation callback matches, and exit simply
            // navigates to MainViewModel.
            if (itemId == Resource.Id.action_exit && !activity.ShouldBackToRootOnBackAction)
            {
                activity.DoBack(true);
                return;
            }

            // Sled battery and settings act on the current view model without navigating.
            if (itemId == Resource.Id.action_sledBattery)
            {
                activity.GetViewModel().ShowSledBatteryStatusDialog();
                return;
            }


            if (itemId == Resource.Id.action_settings)
            {
                activity.GetViewModel().ShowSettingsForm();
                return;
            }

            // Every remaining item first navigates to MainViewModel and then runs its command on
            // that instance in the callback.
            ViewModelNavigator.Instance.NavigateToViewModel(activity, typeof(MainViewModel), viewModel =>
            {
                MainViewModel mainViewModel = (MainViewModel)viewModel;

                if (itemId == Resource.Id.action_sync)
                {
                    mainViewModel.ShowSelectSyncMode();
                    return;
                }

                if (itemId == Resource.Id.action_locations)
                {
                    mainViewModel.DoOfflineLocationsCommand(false, false);
                    return;
                }

                if (itemId == Resource.Id.action_find_asset)
                {
                    mainViewModel.DoOfflineFindAssetsCommand(false, false);
                    return;
                }

                if (itemId == Resource.Id.action_search)
                {
                    mainViewModel.DoSearchCommand(false);
                    return;
                }

                if (itemId == Resource.Id.action_replace)
                {
                    mainViewModel.DoReplaceCommand(false, false);
                    return;
                }

                if (itemId == Resource.Id.action_inventory)
                {
                    mainViewModel.DoInventoryCommand(false, false);
                }
            });
        }
    }
}
