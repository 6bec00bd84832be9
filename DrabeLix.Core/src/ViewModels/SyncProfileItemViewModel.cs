/*
 * Turns a CompactSyncFilter into a bindable row that shows the profile name and a readable
 * inventory-mode label, keeps the filter itself in Profile, and forwards selection to the owning
 * SyncProfilesViewModel.
 */
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Synchronization;
using Cirrious.MvvmCross.Commands;

namespace DrabeLix.Core.ViewModels
{
    public class SyncProfileItemViewModel : BaseViewModel
    {
        private readonly SyncProfilesViewModel viewModel;

        public SyncProfileItemViewModel(CompactSyncFilter profile, SyncProfilesViewModel viewModel)
        {
            ProfileName = profile.ProfileName;
            // The label is computed once here, so later changes to Profile do not refresh
            // ProfileName or InventoryModeName.
            InventoryModeName = GetInventoryModeTitle(profile.InventoryMode);
            this.viewModel = viewModel;
            Profile = profile;
        }

        private string profileName;
        public string ProfileName
        {
            get { return profileName; }
            set
            {
                profileName = value;
                RaisePropertyChanged("ProfileName");
            }
        }
        private string inventoryModeName;
        public string InventoryModeName
        {
            get { return inventoryModeName; }
            set
            {
                inventoryModeName = value;
                RaisePropertyChanged("InventoryModeName");
            }
        }

        public CompactSyncFilter Profile { get; set; }

        public IMvxCommand SelectItemCommand
        {
            // A new relay command is built on each read, so bindings get a fresh instance every
            // time they ask.
            get { return new MvxRelayCommand(DoSelectItemCommand); }
        }

        private void DoSelectItemCommand()
        {
            if (viewModel != null)
            {
                viewModel.DoSelectItemCommand(this);
            }
        }

        /// <summary>
        /// Maps Inventory to "Inventory" and Find to "Find"; any other mode yields an empty label
        /// rather than an error.
        /// </summary>
        private static string GetInventoryModeTitle(InventoryMode inventoryMode)
        {
            switch (inventoryMode)
            {
                case InventoryMode.Inventory:
                    return "Inventory";
                case InventoryMode.Find:
                    return "Find";
                default:
                    return string.Empty;
            }
        }
    }
}
