/*
 * Represents one synchronizable asset list, identified by Id and ListName, as a bindable row;
 * selecting it does nothing locally but passes the row itself back to the SyncAssetsListsViewModel
 * it was built with.
 */
using Cirrious.MvvmCross.Commands;

namespace DrabeLix.Core.ViewModels
{
    public class SyncAssetsListItemViewModel : BaseViewModel
    {
        private readonly SyncAssetsListsViewModel viewModel;

        public SyncAssetsListItemViewModel(string listName, int id, SyncAssetsListsViewModel viewModel)
        {
            Id = id;
            ListName = listName;
            this.viewModel = viewModel;
        }

        public int Id { get; set; }

        private string listName;
        public string ListName
        {
            get { return listName; }
            set
            {
                listName = value;
                RaisePropertyChanged("ListName");
            }
        }

        public IMvxCommand SelectItemCommand
        {
            get { return new MvxRelayCommand(DoSelectItemCommand); }
        }

        private void DoSelectItemCommand()
        {
            // Without an owning view model the command does nothing, so a row built with null is
            // display-only.
            if (viewModel != null)
            {
                viewModel.DoSelectItemCommand(this);
            }
        }
    }
}
