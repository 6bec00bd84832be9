/*
 * Lists the asset lists held in a sync view model's shared state and lets the user pick one. The
 * bag carries the ISyncViewModel; the constructor builds rows from SharedState.AssetLists, and a
 * selection writes the chosen ID back into that same shared state before closing and calling back
 * into the sync view model.
 */
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using System;
using System.Collections.Generic;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.Synchronization.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class SyncAssetsListsViewModel : BaseBagViewModel<SyncAssetsListsViewModel.ViewModelBag>
    {
        private List<SyncAssetsListItemViewModel> assetsList;

        public SyncAssetsListsViewModel()
        {
            AssetsList = new List<SyncAssetsListItemViewModel>();

            // Bag is read here in the constructor; if it, its SyncViewModel or the SharedState is
            // null, the list stays empty and an error is reported.
            if (Bag?.SyncViewModel?.SharedState != null)
            {
                BindAssetsList(Bag.SyncViewModel.SharedState.AssetLists);
            }
            else
            {
                ReportError("Unable to resolve ISyncViewModel");
            }
        }

        public List<SyncAssetsListItemViewModel> AssetsList
        {
            get
            {
                return assetsList;
            }
            set
            {
                assetsList = value;
                RaisePropertyChanged("AssetsList");
            }
        }

        public object SelectItemCommand
        {
            get
            {
                return new MvxRelayCommand<SyncAssetsListItemViewModel>(item => DoSelectItemCommand(item));
            }
        }

        public void DoSelectItemCommand(SyncAssetsListItemViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GoogleAnalytics.GaResources.SelectAssetsList);
            if (item != null && Bag != null && Bag.SyncViewModel != null && Bag.SyncViewModel.SharedState != null)
            {
                var state = Bag.SyncViewModel.SharedState;
                // The selection is replaced with a one-element list, so picking an item discards
                // any earlier selection.
                state.SelectedAssetListsIds = new List<int> { item.Id };
                // The close is requested before AssetListSelected is called, so the sync view
                // model is notified after this picker has asked to close.
                DoClose(true);
                Bag.SyncViewModel.AssetListSelected();
                return;
            }
            // A null item or a missing link in the bag chain falls through to this error, and
            // nothing is written to the shared state.
            ReportError(Resources.SelectAssetList);
        }

        public void SelectEmptyAssetList()
        {
            if (Bag != null && Bag.SyncViewModel != null)
            {
                Bag.SyncViewModel.AssetListNotSelected();
            }
        }

        private void BindAssetsList(IEnumerable<AssetList> assetLists)
        {
            // Rows are built into a new list and assigned once, so only a single change notice is
            // raised.
            var tmp = new List<SyncAssetsListItemViewModel>();
            foreach(var source in assetLists)
            {
                tmp.Add(new SyncAssetsListItemViewModel(source.Name, source.ID, this));
            }
            AssetsList = tmp;
        }

        #region ViewModelBag Class

        public class ViewModelBag : IViewModelBag
        {
            #region Public Properties
            public ISyncViewModel SyncViewModel { get; set; }

            public ViewModelBag()
            {
            }

            #endregion

        }

        #endregion

    }
}
