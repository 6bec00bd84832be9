/*
 * Lists the sync profiles held in the owning sync view model's shared state and lets the user pick
 * one. The list is built once at construction from Bag.SyncViewModel.SharedState; if that is not
 * available then, an error is reported and the list stays empty. Choosing a profile writes its ID
 * and inventory mode into the shared state, closes this screen and then tells the owner a profile
 * was selected.
 */
using System.Collections.Generic;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Core.GoogleAnalytics;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Core.Synchronization.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class SyncProfilesViewModel : BaseBagViewModel<SyncProfilesViewModel.ViewModelBag>
    {
        private List<SyncProfileItemViewModel> profiles;

        public SyncProfilesViewModel()
        {
            Profiles = new List<SyncProfileItemViewModel>();
           
            // Bag must already be populated when the constructor runs, or no profiles are bound.
            if (Bag?.SyncViewModel?.SharedState != null)
            {
                BindProfiles(Bag.SyncViewModel.SharedState.SyncProfiles);
            }
            else
            {
                ReportError("Unable to resolve ISyncViewModel");
            }
        }

        public List<SyncProfileItemViewModel> Profiles
        {
            get { return profiles; }
            set
            {
                profiles = value;
                RaisePropertyChanged("Profiles");
            }
        }

        public object SelectItemCommand
        {
            get { return new MvxRelayCommand<SyncProfileItemViewModel>(DoSelectItemCommand); }
        }

        public void DoSelectItemCommand(SyncProfileItemViewModel item)
        {
            // Tracked before validation, so invalid clicks are counted too.
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click",
                                              GoogleAnalytics.GaResources.SyncProfileSelect);
            if (item != null && Bag != null && Bag.SyncViewModel != null && Bag.SyncViewModel.SharedState != null)
            {
                Bag.SyncViewModel.SharedState.HandheldSettings.SyncProfile = item.Profile.ID;
                Bag.SyncViewModel.SharedState.InventoryMode = item.Profile.InventoryMode;
                // The screen closes before the owner is notified.
                DoClose(false);
                Bag.SyncViewModel.SyncProfileSelected();
            }
            else
            {
                ReportError(Resources.SelectFilterProfile_PleaseSynchronizationSelectProfile);
            }
        }
        /// <summary>
        /// Notifies the owner that no profile was chosen, without closing this screen.
        /// </summary>
        public void SelectEmptySyncProfile()
        {
            if (Bag != null && Bag.SyncViewModel != null)
            {
                Bag.SyncViewModel.SyncProfileNotSelected();
            }
        }

        private void BindProfiles(IEnumerable<CompactSyncFilter> syncProfiles)
        {
            // Built in full and then assigned once, so Profiles raises one change notification.
            var newProfiles = new List<SyncProfileItemViewModel>();

            foreach (var profile in syncProfiles)
            {
                newProfiles.Add(new SyncProfileItemViewModel(profile, this));
            }

            Profiles = newProfiles;
        }

        public class ViewModelBag : IViewModelBag
        {
            public ISyncViewModel SyncViewModel { get; set; }
        }
    }
}
