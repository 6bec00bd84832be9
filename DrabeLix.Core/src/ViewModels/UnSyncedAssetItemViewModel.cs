/*
 * Wraps one TagFound as a row in the unsynced assets list, exposing its display text, an image
 * index and flags for the tag type it carries. Both the text and the flags are computed in the
 * constructor from the TagFound and can be recomputed by calling UpdateText and
 * UpdateAssignmentState again. Selecting the row hands it back to the owning
 * UnSyncedAssetsViewModel through DoFindAssetCommand.
 */
using System.Linq.Expressions;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Core.ViewModels
{
    public class UnSyncedAssetItemViewModel : BaseViewModel
    {
        private readonly TagFound tagFound;
        /// <summary>
        /// The owning list view model, which receives this item when the row is selected.
        /// </summary>
        private readonly UnSyncedAssetsViewModel viewModel;

        private string tagFoundName;

        private int imageIndex;

        private bool active;

        private bool isOnlyUpcAssigned;
        private bool isOnlyEpcAssigned;
        private bool isOnlyBeaconIDAssigned;

        public UnSyncedAssetItemViewModel(UnSyncedAssetsViewModel viewModel, TagFound tag)
        {
            this.viewModel = viewModel;
            this.tagFound = tag;

            this.UpdateText();
            this.UpdateAssignmentState();
        }

        public IMvxCommand SelectItemCommand
        {
            get
            {
                // A new command is created on each read; executing it runs DoSelectItemCommand.
                return new MvxRelayCommand(DoSelectItemCommand);
            }
        }

        public string TagFoundName
        {
            get
            {
                return this.tagFoundName;
            }
            set
            {
                this.tagFoundName = value;
                this.RaisePropertyChanged("TagFoundName");
            }
        }

        public int ImageIndex
        {
            get
            {
                return this.imageIndex;
            }

            set
            {
                this.imageIndex = value;
                RaisePropertyChanged("ImageIndex");
            }
        }

        public bool Active
        {
            get
            {
                return active;
            }

            set
            {
                active = value;
                RaisePropertyChanged("Active");
                // Inactive is the negation of Active, so it is announced together with it.
                RaisePropertyChanged("Inactive");
            }
        }

        public bool IsOnlyUpcAssigned
        {
            get
            {
                return this.isOnlyUpcAssigned;
            }

            set
            {
                this.isOnlyUpcAssigned = value;
                RaisePropertyChanged(() => this.IsOnlyUpcAssigned);
            }
        }

        public bool IsOnlyEpcAssigned
        {
            get
            {
                return isOnlyEpcAssigned;
            }

            set
            {
                this.isOnlyEpcAssigned = value;
                RaisePropertyChanged(() => this.IsOnlyEpcAssigned);
            }
        }

        public bool IsOnlyBeaconIDAssigned
        {
            get
            {
                return isOnlyBeaconIDAssigned;
            }

            set
            {
                this.isOnlyBeaconIDAssigned = value;
                RaisePropertyChanged(() => this.IsOnlyBeaconIDAssigned);
            }
        }

        public bool Inactive
        {
            get
            {
                return !Active;
            }
        }

        public TagFound TagFound
        {
            get
            {
                return this.tagFound;
            }
        }

        public void UpdateText()
        {
            // Rereads tagFound on each call, so it reflects the current Tag and TagType.
            this.TagFoundName = DisplayTextProvider.GetTagDisplayText(tagFound.Tag, tagFound.TagType);
        }

        public void UpdateAssignmentState()
        {
            // At most one of the three flags is true, since each one compares against the single
            // TagType.
            this.IsOnlyUpcAssigned = this.tagFound.TagType == TagType.Upc;
            this.IsOnlyEpcAssigned = this.tagFound.TagType == TagType.Epc;
            this.IsOnlyBeaconIDAssigned = this.tagFound.TagType == TagType.BeaconID;
            // Epc gives 3 and Upc gives 2; BeaconID or any other type gives 4.
            this.ImageIndex = this.tagFound.TagType == TagType.Epc ? 3 : (this.tagFound.TagType == TagType.Upc ? 2 : 4);
        }

        private void DoSelectItemCommand()
        {
            this.viewModel.DoFindAssetCommand(this);
        }
    }
}
