/*
 * Shows the fields of a stored location while offline. The constructor takes the location from the
 * bag, or RootLocation when there is no bag, and starts DataBind. DataBind runs on a thread-pool
 * thread under a static lock. It reloads the location by ID through LocationsManager and flattens
 * its properties into LocationFieldViewModel items with DynamicLocationHelper. It then publishes
 * the result through LocationFields. Rebind repeats the load.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Common;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Utils;

namespace DrabeLix.Core.ViewModels
{
    public class OfflineLocationDetailsViewModel : BaseBagViewModel<OfflineLocationDetailsViewModel.ViewModelBag>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(OfflineLocationDetailsViewModel));

        private readonly LocationsManager manager;
        private List<LocationFieldViewModel> locationFields;
        /// <summary>
        /// The lock is static and shared by every instance, so binds from any of these view models
        /// run one at a time.
        /// </summary>
        public static readonly object Locker = new object();

        private readonly Location currentLocation;

        public OfflineLocationDetailsViewModel()
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = false;
            manager = new LocationsManager();
            // With no bag, the root location is used.
            currentLocation = Bag == null ? Location.RootLocation : Bag.Location;
            DataBind();
        }

        public class ViewModelBag : IViewModelBag
        {
            public Location Location { get; set; }
        }

        public Location Location => currentLocation;

        public string LocationName => Location.CompactTitle;

        public List<LocationFieldViewModel> LocationFields
        {
            get
            {
                return locationFields;
            }
            set
            {
                locationFields = value;
                // Raised by string name, so the string must match the property name.
                RaisePropertyChanged("LocationFields");
            }
        }

        public void Rebind()
        {
            DataBind();
        }

        private void DataBind()
        {
            ThreadPool.QueueUserWorkItem(wait =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    lock (Locker)
                    {
                        try
                        {
                            // Without a bag nothing is loaded, and LocationFields keeps its
                            // earlier value, which is null on the first bind.
                            if (Bag != null)
                            {
                                List<LocationFieldViewModel> locationValues = new List<LocationFieldViewModel>();

                                // The stored record is fetched again by ID instead of using the
                                // passed object's own values.
                                Location fullLocation = manager.Get(Location.ID);

                                if (fullLocation != null)
                                {
                                    DynamicLocationHelper.AddPropertiesToValuesList(locationValues, fullLocation);

                                    // The list is filled completely before it is assigned, so
                                    // bindings see a single change.
                                    LocationFields = locationValues;
                                }
                                else
                                {
                                    // A missing record is turned into an exception, so it takes
                                    // the same log-and-report path as other failures.
                                    throw new ArgumentException("Location is not exists");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Data bind failed for offline location details view model.", ex);
                            // The full exception goes to the log. The user sees only the generic
                            // application error text.
                            ReportError(Resources.ApplicationError);
                        }
                    }
                }
            });
        }
    }
}
