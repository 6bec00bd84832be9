/*
 * Represents one asset as a checkable row in an undo list of associations, and keeps the parent's
 * selected-item count in step with its check state. The display name is copied from the asset when
 * the row is built and whenever UpdateAll runs. Taps are passed to the parent with this row as the
 * argument.
 */
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;

using DrabeLix.Common.Extensions;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class AssociationsUndoItemViewModel : BaseViewModel
    {
        private readonly IAssociationsUndoViewModel viewModel;
        private readonly Asset asset;
        private string assetName;
        private bool checkedState;

        public AssociationsUndoItemViewModel(IAssociationsUndoViewModel associationsViewModel, Asset asset)
        {
            viewModel = associationsViewModel;
            this.asset = asset;
            this.UpdateAll();
        }

        public IMvxCommand SelectItemCommand
        {
            get
            {
                return new MvxRelayCommand(this.DoSelectItemCommand);
            }
        }

        public Asset Asset
        {
            get
            {
                return asset;
            }
        }

        public string AssetName
        {
            get
            {
                return assetName;
            }

            set
            {
                assetName = value;
                this.RaisePropertyChanged("AssetName");
            }
        }

        public bool CheckedState
        {
            get
            {
                return checkedState;
            }

            set
            {
                // An unchanged value also returns before the notification, so bindings receive no
                // event for it.
                if (checkedState == value)
                {
                    return;
                }

                checkedState = value;
                // The count is changed only when the value actually changes.
                this.UpdateSelectedItemsCount(value);
                this.RaisePropertyChanged("CheckedState");
            }
        }

        public void UpdateAll()
        {
            // The name is a snapshot of DisplayText; later changes to the asset appear only after
            // another UpdateAll.
            AssetName = asset.DisplayText;
            UpdateState();
        }

        /// <summary>
        /// Has no body, so UpdateAll refreshes only the name.
        /// </summary>
        public void UpdateState()
        {
        }

        #region Private functionality

        private void UpdateSelectedItemsCount(bool @checked)
        {
            if (@checked)
            {
                viewModel.SelectedItemsCount++;
            }
            else
            {
                // The count is floored at zero, so unchecking while the parent already shows zero
                // leaves the count at zero instead of going negative.
                if (viewModel.SelectedItemsCount > 0)
                {
                    viewModel.SelectedItemsCount--;
                }
            }
        }

        private void DoSelectItemCommand()
        {
            this.viewModel.DoSelectItemCommand(this);
        }

        #endregion
    }
}
