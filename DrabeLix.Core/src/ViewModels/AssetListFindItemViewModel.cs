/*
 * Wraps one Asset as a bindable row in a find list. It copies the asset's ID and display text into
 * change-notifying properties and passes select, menu, delete and details actions to the owning
 * AssetListFindViewModel. Selecting a row walks the parent's ListViewAssets and clears the flag on
 * rows with other IDs.
 */
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class AssetListFindItemViewModel : BaseViewModel, IReadonlyListItem
    {
        private readonly AssetListFindViewModel viewModel;

        private string name;
        private int id;
        private bool isFound;
        private bool isSelected;

        /// <summary>
        /// A null asset is accepted: Asset stays null, ID keeps 0 and Name stays null, so Value is
        /// null too.
        /// </summary>
        public AssetListFindItemViewModel(AssetListFindViewModel assetListFindViewModel, Asset asset)
        {
            viewModel = assetListFindViewModel;
            Asset = asset;

            if (asset != null)
            {
                ID = asset.ID;
                Name = asset.DisplayText;
            }
        }
        public Asset Asset { get; }

        public string Value { get { return Name; } }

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

        public bool IsFound
        {
            get { return isFound; }
            set
            {
                isFound = value;
                RaisePropertyChanged(() => IsFound);
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                RaisePropertyChanged(() => IsSelected);

                UnselectOtherItems(value);
            }
        }

        public bool CanDelete
        {
            get { return true; }
        }

        public bool CanViewDetails
        {
            get { return true; }
        }

        /// <summary>
        /// Each read builds a new relay command bound to DoSelectItemCommand.
        /// </summary>
        public IMvxCommand SelectItemCommand
        {
            get
            {
                return new MvxRelayCommand(DoSelectItemCommand);
            }
        }

        public IMvxCommand OpenMenuItemCommand
        {
            get
            {
                return new MvxRelayCommand(DoOpenMenuItemCommand);
            }
        }

        /// <summary>
        /// The parent is told first, and only then does setting IsSelected clear the other rows.
        /// With no parent the row is still marked selected.
        /// </summary>
        public void DoSelectItemCommand()
        {
            viewModel?.DoSelectItemCommand(this);
            IsSelected = true;
        }

        public void DoOpenMenuItemCommand()
        {
            viewModel?.DoOpenMenuItemCommand(this);
        }

        public void DoDeleteCommand()
        {
            viewModel?.DoRemoveItemCommand(this);
        }

        public void DoViewDetailsCommand()
        {
            viewModel?.DoFindAssetCommand(this);
        }

        /// <summary>
        /// Only a true value triggers the sweep. Clearing another row sets its IsSelected to false,
        /// and its own call here returns at once, so the sweep never recurses. Rows that share this
        /// row's ID are skipped: with IDs 3, 5 and 5, selecting one 5 clears only the 3.
        /// </summary>
        private void UnselectOtherItems(bool selected)
        {
            if (selected)
            {
                var items = viewModel?.ListViewAssets;
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        if (item.ID != ID && item.IsSelected)
                        {
                            item.IsSelected = false;
                        }
                    }
                }
            }
        }
    }
}
