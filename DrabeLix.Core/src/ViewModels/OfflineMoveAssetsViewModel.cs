/*
 * Shows the assets waiting to be moved, lets the user check some of them and pick a new leaf
 * location, and then approves or cancels the whole move. The constructor records each asset's
 * starting LocationID in oldLocations, and cancelling writes those values back. Location picking
 * goes through OfflineLocationsViewModel: this class acts as its configurator, presetting the
 * start location and supplying validation and an OK handler that assigns the chosen location to
 * every checked asset. Saving requires every listed asset's location to be a key of the inventory
 * data's LeafLocationIDs before approval is signalled to the inventory data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Utils;

namespace DrabeLix.Core.ViewModels
{
	/// <summary>
	/// The bag carries the inventory data whose AssetsToMove list is edited in place.
	/// </summary>
	public class OfflineMoveAssetsViewModel : BaseBagViewModel<OfflineMoveAssetsViewModel.ViewModelBag>, ILocationsViewModelConfigurator
	{
		public class ViewModelBag : IViewModelBag
		{
			/// <summary>
			/// Gets or sets the inventory data.
			/// </summary>
			/// <value>The inventory data.</value>
			public IInventoryData InventoryData { get; set; }
		}

		/// <summary>
		/// The list of assets to move: either the inventory data's own list or an empty one, never
		/// null. Rows removed from the screen stay in it.
		/// </summary>
		readonly List<Asset> assets;

		List<InventorySelectableItemViewModel> listViewAssets;

		InventorySelectableItemViewModel selectedItem;

		bool canViewAsset;

		bool canDeleteAsset;

		bool selectAll;

		/// <summary>
		/// Maps asset ID to the LocationID it had when the screen opened; cancelling uses it to
		/// undo location changes.
		/// </summary>
		readonly Dictionary<int, int> oldLocations = new Dictionary<int, int>();

		public OfflineMoveAssetsViewModel()
		{
			listViewAssets = new List<InventorySelectableItemViewModel>();
			if (Bag != null && Bag.InventoryData != null)
			{
				assets = Bag.InventoryData.AssetsToMove;
			}
			else
			{
				assets = new List<Asset>();
			}

			foreach (var asset in assets)
			{
				// The indexer overwrites an entry, so duplicate asset IDs keep the last asset's
				// location.
				oldLocations[asset.ID] = asset.LocationID;
			}

			PopulateAssets();
			SelectedItem = null;
		}

		/// <summary>
		/// Gets or sets a value which determines whether the moving is approved right after closing without animation, or with a short delay after an animated close.
		/// </summary>
		public bool CloseImmediatelly { get; set; }

		/// <summary>
		/// The OfflineLocationsViewModel asks this viewmodel whether it should change locations.
		/// </summary>
		/// <value><c>true</c> if change locations for asset; otherwise, <c>false</c>.</value>
		public bool ChangeLocationsForAsset
		{
			// Always true, so the locations screen changes locations for assets when it is opened
			// from here.
			get { return true; }
		}

		public IMvxCommand SelectLocationCommand
		{
			get { return new MvxRelayCommand(DoSelectLocationCommand); }
		}

		public IMvxCommand ViewAssetCommand
		{
			get { return new MvxRelayCommand(DoViewAssetCommnad); }
		}

		public IMvxCommand RemoveAssetCommand
		{
			get { return new MvxRelayCommand(DoRemoveAssetCommand); }
		}

		public IMvxCommand OkayCommand
		{
			get { return new MvxRelayCommand(DoOkCommand); }
		}

		public IMvxCommand CancelCommand
		{
			// The command always cancels with animation; DoCancelCommand(false) is only reachable
			// by calling it directly.
			get { return new MvxRelayCommand(() => { DoCancelCommand(true); }); }
		}

		public bool CanViewAsset
		{
			get { return canViewAsset; }
			set
			{
				canViewAsset = value;
				RaisePropertyChanged(() => CanViewAsset);
			}
		}

		public bool CanDeleteAsset
		{
			get { return canDeleteAsset; }
			set
			{
				canDeleteAsset = value;
				RaisePropertyChanged(() => CanDeleteAsset);
			}
		}

		public InventorySelectableItemViewModel SelectedItem
		{
			get { return selectedItem; }
			set
			{
				selectedItem = value;

				// View and remove buttons are enabled only while a row is selected.
				CanDeleteAsset = value != null;
				CanViewAsset = value != null;

				RaisePropertyChanged(() => SelectedItem);
			}
		}

		public bool SelectAll
		{
			get { return selectAll; }
			set
			{
				// The assigned value is not read: each row is set to the inverse of the cached
				// selectAll, and UpdateSelectAll then recomputes the cache from the rows.
				foreach (InventorySelectableItemViewModel isivm in ListViewAssets)
				{
					isivm.Checked = !selectAll;
				}

				GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.SelectUnselectAllCheckBox);

				UpdateSelectAll();
			}
		}

		public Object SelectAssetCommand
		{
			get
			{
				return new MvxRelayCommand<InventorySelectableItemViewModel>(DoSelectAssetCommand);
			}
		}

		public List<InventorySelectableItemViewModel> ListViewAssets
		{
			get
			{
				return listViewAssets;
			}

			set
			{
				listViewAssets = value;
				RaisePropertyChanged(() => ListViewAssets);
			}
		}

		/// <summary>
		/// Approves the move only when every listed asset sits at a leaf location; one row still
		/// outside LeafLocationIDs reports an error and leaves the screen open.
		/// </summary>
		public void DoOkCommand()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.Save);
			if (Bag != null)
			{
				foreach (InventorySelectableItemViewModel isivm in listViewAssets)
				{
					if (!Bag.InventoryData.LeafLocationIDs.ContainsKey(isivm.Asset.LocationID))
					{
						ReportError(Resources.PleaseSelectNewLocationForAllMovedAssets);

						return;
					}
				}

				// With CloseImmediatelly the screen closes without animation and approval runs at
				// once. Otherwise the close is animated and approval waits about one second on a
				// pool thread, after the animation.
				if (CloseImmediatelly)
				{
					DoClose(false);

					Bag.InventoryData.DoAssetsMovingApproved();
				}
				else
				{
					DoClose(true);

					// The inventory data is captured before the delay, so the later approval does
					// not read Bag again.
					var inventoryData = Bag.InventoryData;
					InvokeOnMainThread(
						() =>
						{
							ThreadPool.QueueUserWorkItem(
								(work) =>
								{
									new System.Threading.ManualResetEvent(false).WaitOne(1000);

									if (inventoryData != null)
									{
										inventoryData.DoAssetsMovingApproved();
									}
								});
						});
				}
			}
		}

		/// <summary>
		/// Restores every asset's original location, including assets whose rows were removed, then
		/// closes and signals cancellation.
		/// </summary>
		public void DoCancelCommand(bool animated)
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.Cancel);
			foreach (Asset asset in assets)
			{
				if (oldLocations.ContainsKey(asset.ID))
				{
					asset.LocationID = oldLocations[asset.ID];
				}
			}

			DoClose(animated);
			if (Bag != null && Bag.InventoryData != null)
			{
				Bag.InventoryData.DoAssetsMovingCanceled();
			}
		}

		public void DoSelectAssetCommand(InventorySelectableItemViewModel item)
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GoogleAnalytics.GaResources.ListItemSelect);
			SelectedItem = item;

			if (item == null)
			{
				ReportError(Resources.PleaseSelectAsset);

				return;
			}
		}

		public void DoRemoveAssetCommand()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.RemoveAsset);
			if (SelectedItem != null)
			{
				// Removes the row only; the asset stays in the assets list, so cancel still
				// restores its location.
				listViewAssets.Remove(SelectedItem);
				// A fresh list is assigned through the setter so ListViewAssets raises a change
				// notification with a new instance.
				var temp = new List<InventorySelectableItemViewModel>();
				temp.AddRange(listViewAssets);
				ListViewAssets = temp;
			}

			SelectedItem = null;
		}

		public void DoViewAssetCommnad()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.ShowAssetDetails);
			if (SelectedItem == null)
			{
				ReportError(Resources.PleaseSelectAsset);

				return;
			}

			// Opens the asset details with all three mode flags passed as the string "False".
			RequestNavigate<OfflineAssetDetailsViewModel>(new OfflineAssetDetailsViewModel.ViewModelBag { Asset = SelectedItem.Asset }, new { isAssetStatusCheck = false.ToString(), inventoryExpectedAssets = false.ToString(), isMoveAssets = false.ToString() });
		}

		public void DoSelectLocationCommand()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.SelectLocation);
			// Configure reads the first checked asset, so navigation is blocked while nothing is
			// checked.
			if (GetCheckedViewAssets().Count == 0)
			{
				ReportError(Resources.PleaseCheckAssets);

				return;
			}

			RequestNavigate<OfflineLocationsViewModel>(new OfflineLocationsViewModel.ViewModelBag { Configurator = this });
		}

		void PopulateAssets()
		{
			using (new BaseViewModel.LongMethodUserFeedback(this))
			{
				List<InventorySelectableItemViewModel> temp = new List<InventorySelectableItemViewModel>();

				if (Bag != null)
				{
					// Each row is built over the same Asset object, so location changes made
					// through a row show up in assets.
					temp.AddRange(assets.Select(asset => new InventorySelectableItemViewModel(this, Bag.InventoryData, asset)));
				}

				// Sorted with the shared inventory row comparer so the order matches other
				// inventory lists.
				temp.Sort(InventoryItemViewModel.CompareViewAssets);
				ListViewAssets = temp;
			}

			UpdateSelectAll();
		}

		void UpdateSelectAll()
		{
			// All() on an empty list is true, so with no rows SelectAll reads as checked.
			selectAll = ListViewAssets.All(n => n.Checked);
			RaisePropertyChanged(() => SelectAll);
		}

		List<InventorySelectableItemViewModel> GetCheckedViewAssets()
		{
			//To get the checked InventorySelectableItemViewModel temp list will be used
			List<InventorySelectableItemViewModel> tempList = new List<InventorySelectableItemViewModel>();
			foreach (InventorySelectableItemViewModel isivm in ListViewAssets)
			{
				if (isivm.Checked)
				{
					tempList.Add(isivm);
				}
			}

			return tempList;
		}

		#region ILocationsViewModelConfigurator Members

		/// <summary>
		/// Configure the OfflineLocationsViewModel to fit your needs.
		/// </summary>
		/// <param name="viewModel">View model.</param>
		public void Configure(OfflineLocationsViewModel viewModel)
		{
			//Without this part the location would always be the root location of the hierarchy
			bool isSameLocationIdOfAll = true;
			List<InventorySelectableItemViewModel> checkedAssets = GetCheckedViewAssets();
			int locationId = checkedAssets[0].Asset.LocationID;
			foreach (InventorySelectableItemViewModel item in checkedAssets)
				if (item.Asset.LocationID != locationId)
				{
					isSameLocationIdOfAll = false;
					break;
				}

			if (!isSameLocationIdOfAll)
				locationId = 0;

			Location location = new LocationsManager().Get(locationId);
			// The locations screen uses this class's validation and OK handling instead of its
			// own.
			viewModel.ValidateSelectedLocationHandler = ValidateSelectedLocation;
			viewModel.OKButtonHandler = OkCommand;
			if (Bag != null)
			{
				// The browse starts at the inventory's selected location, while the preselected
				// location may lie elsewhere.
				viewModel.InitialParentLocation = Bag.InventoryData.SelectedLocation.ID;
				viewModel.CurrentParentLocation = Bag.InventoryData.SelectedLocation;
			}

			viewModel.SelectedLocation = location;
		}

		/// <summary>
		/// Runs when OK is pressed on the locations screen; on an invalid choice it reports the
		/// error and leaves that screen open.
		/// </summary>
		void OkCommand(OfflineLocationsViewModel viewModel)
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.Save);
			if (ValidateSelectedLocation(viewModel.SelectedLocation))
			{
				viewModel.DoClose(true);

				foreach (InventorySelectableItemViewModel item in GetCheckedViewAssets())
				{
					// Only checked assets get the new location; UpdateState refreshes each row's
					// display after the change.
					item.Asset.LocationID = viewModel.SelectedLocation.ID;
					item.UpdateState();
				}
			}
		}

		/// <summary>
		/// Accepts only a non-null leaf location, matching the leaf check DoOkCommand applies when
		/// saving.
		/// </summary>
		bool ValidateSelectedLocation(Location location)
		{
			if (location == null)
			{
				ReportError(Resources.PleaseSelectLocation);

				return false;
			}

			if (!location.IsLeaf)
			{
				ReportError(Resources.PleaseSelectLastLevelLocation);

				return false;
			}

			return true;
		}
		#endregion
	}
}
