/*
 * Represents one asset row in a list and opens that asset's details when selected. The constructor
 * used decides the path. The search constructor ties the row to a SearchAssetsViewModel and opens
 * AssetDetailsViewModel with the matching search result. The other constructor takes a selection
 * handler; when it is null, the row opens OfflineAssetDetailsViewModel with the asset loaded
 * locally by ID. Value exposes Name for read-only list display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Utils;


namespace DrabeLix.Core.ViewModels
{
    public class ShortAssetDataViewModel : BaseViewModel, IReadonlyListItem
    {
        private readonly bool useOfflineAssetDetailsViewModel;
        private readonly SearchAssetsViewModel searchAssetsViewModel;

        private string name;
        private int id;
        public bool EditIsAllowed { get; set; }
        private readonly Action<ShortAssetDataViewModel> selectItemHandler;

        /// <summary>
        /// Used for search results: there is no handler and offline mode is off, so selection opens
        /// the online details.
        /// </summary>
        public ShortAssetDataViewModel(SearchAssetsViewModel viewModel, int id, Guid assetGuidId, string name, bool editIsAllowed, bool isNew)
        {
            ID = id;
            AssetGuidId = assetGuidId;
            IsNew = isNew;
            Name = name;
            EditIsAllowed = editIsAllowed;
            this.searchAssetsViewModel = viewModel;
        }

        /// <summary>
        /// When the handler is non-null it takes over selection; otherwise offline details are
        /// shown.
        /// </summary>
        public ShortAssetDataViewModel(int id, string name, bool editIsAllowed, Action<ShortAssetDataViewModel> selectItemHandler)
        {
            this.selectItemHandler = selectItemHandler;
            ID = id;
            Name = name;
            EditIsAllowed = editIsAllowed;
            this.useOfflineAssetDetailsViewModel = true;
        }

        public string Value
        {
            get { return Name; }
        }

        public Guid AssetGuidId { get; set; }
        public bool IsNew { get; set; }
        public string Name
        {
            get { return name; }
            set
            {
                name = value; 
                RaisePropertyChanged("Name");
            }
        }
        public int ID
        {
            get { return id; }
            set
            {
                id = value;
                RaisePropertyChanged("ID");
            }
        }
        public IMvxCommand SelectAssetCommand
        {
            get
            {
                return new MvxRelayCommand(() => DoSelectAsset(false));
            }
        }

        /// <summary>
        /// Records the ID on the search model first, then takes the first matching path: handler,
        /// offline details, search-result details. If the asset is not found, nothing opens.
        /// </summary>
        public void DoSelectAsset(bool restoreState = false)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.SelectAsset);
            if (searchAssetsViewModel != null)
            {
                searchAssetsViewModel.SelectedAssetId = this.ID;
            }
            if (this.selectItemHandler != null)
            {
                this.selectItemHandler(this);
            }
            else if (useOfflineAssetDetailsViewModel)
            {
                // Loads the asset locally; the navigation arguments are strings, all "False" here.
                Asset asset = new AssetsManager().Get(this.ID);
                if (asset != null)
                {
                    RequestNavigate<OfflineAssetDetailsViewModel>(
                        new OfflineAssetDetailsViewModel.ViewModelBag { Asset = asset },
                        new
                        {
                            searchAssetMode = false.ToString(),
                            openInventoryViewModal = false.ToString(),
                            editMode = false.ToString()
                        });
                }
            }
            else if (searchAssetsViewModel != null)
            {
                // Looks up the row's asset in the search model's current Assets; a null list or no
                // match means no navigation. The bag carries restoreState and OnlineMode, and
                // EditIsAllowed defaults to false when unknown.
                var searchAsset = searchAssetsViewModel.Assets?.ToList()?.FirstOrDefault(a => a.ID == ID);
                if (searchAsset != null)
                {
                    var viewModelBag = new AssetDetailsViewModel.ViewModelBag
                    {
                        Asset = searchAsset,
                        RefreshableViewModel = searchAssetsViewModel,
                        RestoreState = restoreState,
                        OnlineMode = searchAssetsViewModel.OnlineMode,
                        EditIsAllowed = searchAsset.EditIsAllowed ?? false
                    };

                    RequestNavigate<AssetDetailsViewModel>(viewModelBag,
                        new
                        {
                            id = this.ID.ToString()
                        });
                }
            }
        }
    }
}
