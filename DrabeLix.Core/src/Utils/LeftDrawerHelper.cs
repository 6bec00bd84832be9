/*
 * Fills a view model's left drawer with navigation entries. Each entry returns to MainViewModel
 * through ViewModelNavigator and then runs a command on it. Which entries appear depends on static
 * MainViewModel flags at the time of the call. A battery-status entry is appended after any
 * existing items.
 */
using System.Collections.Generic;
using Cirrious.MvvmCross.ExtensionMethods;

using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Utils
{
	public static class LeftDrawerHelper
	{
		/// <summary>
		/// Items are added on every call, so calling this twice for one view model duplicates the
		/// entries.
		/// </summary>
		public static void CreateNavigationItems(this BaseViewModel viewModel, IActivity activity)
		{
			if (DoNotUseLeftDrawer(viewModel))
			{
				return;
			}

			var navigationItems = new List<LeftDrawerViewModel>()
			{
				new LeftDrawerViewModel(Resources.Home, () => ViewModelNavigator.Instance.NavigateToViewModel(activity, typeof(MainViewModel), vm => { }), () => true, false),
				new LeftDrawerViewModel(Resources.Synchronize, 
					() => ViewModelNavigator.Instance.NavigateToViewModel(activity, typeof(MainViewModel),
						vm => ((MainViewModel)vm).ShowSelectSyncMode()), 
					() => MainViewModel.SyncVisibleGlobal, false),
			};

			// Each flag is checked here to decide inclusion and is also passed as a predicate that
			// is read later.
			if (MainViewModel.OfflineLocationsVisibleGlobal)
			{
				navigationItems.Add(
					new LeftDrawerViewModel(Resources.MyAssets, () => ViewModelNavigator.Instance.NavigateToViewModel(activity, typeof(MainViewModel), vm => ((MainViewModel)vm).DoOfflineLocationsCommand(false, false)),
						() => MainViewModel.OfflineLocationsVisibleGlobal, false));
			}


			if (MainViewModel.FindAssetsVisibleGlobal)
			{
				navigationItems.Add(
					new LeftDrawerViewModel(Resources.FindAssets, () => ViewModelNavigator.Instance.NavigateToViewModel(activity, typeof(MainViewModel), vm => ((MainViewModel)vm).DoOfflineFindAssetsCommand(false, false)), () => MainViewModel.FindAssetsVisibleGlobal, false));
			}
			if (MainViewModel.CanReplaceGlobal)
			{
				navigationItems.Add(
					new LeftDrawerViewModel(Resources.AssetReplacement, () => ViewModelNavigator.Instance.NavigateToViewModel(activity, typeof(MainViewModel), vm => ((MainViewModel)vm).DoReplaceCommand(false, false)), () => MainViewModel.CanReplaceGlobal, false));
			}

			if (MainViewModel.CanInventoryGlobal)
			{
				navigationItems.Add(new LeftDrawerViewModel(Resources.SpotInventory, () => ViewModelNavigator.Instance.NavigateToViewModel(activity, typeof(MainViewModel), vm => ((MainViewModel)vm).DoInventoryCommand(false, false)), () => MainViewModel.CanInventoryGlobal, false));
			}

			// An entry with empty text, a no-op action and a predicate that always returns false
			// ends the navigation group.
			navigationItems.Add(new LeftDrawerViewModel(string.Empty, () => { }, () => false, false));

			// Inserting at index 0 puts these entries before any items the view model already has.
			viewModel.LeftDrawerItems.InsertRange(0, navigationItems);

			viewModel.LeftDrawerItems.Add(
				new LeftDrawerViewModel(Resources.ShowSledBatteryLevel, () =>
					{
						viewModel.HidePanel();
						// Reaches the view model through the activity rather than the captured
						// viewModel argument.
						activity.GetViewModel().ShowSledBatteryStatusDialog();
					},
					() => activity.GetViewModel().SledIsConnected, true));
		}

		/// <summary>
		/// Compares exact runtime types, so subclasses of the listed view models still get a
		/// drawer.
		/// </summary>
		private static bool DoNotUseLeftDrawer(BaseViewModel viewModel)
		{
			return viewModel == null || viewModel.GetType() == typeof(TermsAndConditionsViewModel) ||
				   viewModel.GetType() == typeof(AuthenticationViewModel) ||
				   viewModel.GetType() == typeof(AssetsMapViewModel) ||
				   viewModel.GetType() == typeof(OfflineMoveAssetsViewModel) ||
				   viewModel.GetType() == typeof(SyncViewModel) ||
				   viewModel.GetType() == typeof(SyncLocationsViewModel) ||
				   viewModel.GetType() == typeof(SyncProfilesViewModel) ||
				   viewModel.GetType() == typeof(SyncAssetsListsViewModel) ||
				   viewModel.GetType() == typeof(AuthenticationSamlSelectViewModel) ||
				   viewModel.GetType() == typeof(OcrPreviewViewModel) ||
				   viewModel.GetType() == typeof(MainViewModel);
		}
	}
}
