/*
 * Watches GPS updates while an inventory runs and warns when the user appears to walk away from a
 * physical location that still has assets with none found. Each accepted update is matched to
 * nearby locations through the geometry provider, and a distance sample is recorded for each close
 * tracked location. TrackedLocations then reads each location's sequence of distances to decide
 * whether the user has passed the nearest point and is moving away. The same warning handler and
 * count delegate are handed to InventoryMonitorForIncompleteInventory, which also receives this
 * class's tag reads and its start, suspend and resume calls. Initialize must be called with a
 * valid configuration before location updates have any effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cirrious.MvvmCross.Plugins.Location;
using CytaNo.Components.TagReader;
using DrabeLix.Common;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Log;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Providers;

namespace DrabeLix.Core.Utils
{
  
    public class InventoryMonitorForNoneTagReads
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(InventoryMonitorForNoneTagReads));

        /// <summary>
        /// Start and stop requests for the geo watcher are passed through this delegate, which the
        /// caller supplies for running work on the UI thread.
        /// </summary>
        private readonly Action<Action> runOnUIThreadAction;
        private readonly IMvxGeoLocationWatcher geoWatcher;

        private readonly TimeSpan ignoreInterval;
        /// <summary>
        /// Timestamp of the last accepted GPS fix. It starts at DateTime.MinValue, so the first fix
        /// with coordinates passes the interval test.
        /// </summary>
        private DateTime lastGpsCaptureTime;
        
        private readonly DynamicAssetConfiguration dynamicAssetConfiguration;

        private Func<bool> monitoringAllowedHandlerLocal;

        private GeometryPhysicalLocationProvider geometryPhysicalLocationProviderLocal;
        private Action<string, int> displayWarningMessageHandlerLocal;

        private InventoridAssetsCountDelegate getInventoridAssetsCountStatisticForLocationIDHandlerLocal;

        private readonly TrackedLocations trackedLocations = new TrackedLocations();
        private readonly InventoryMonitorForIncompleteInventory monitorForIncompleteInventory = new InventoryMonitorForIncompleteInventory();

        /// <summary>
        /// The ignore interval is the minimum gap between GPS timestamps that get processed; see
        /// IgnoreLocationUpdate.
        /// </summary>
        public InventoryMonitorForNoneTagReads(int gpsCaptureCgnoreIntervalInSeconds,
            DynamicAssetConfiguration assetConfiguration, Action<Action> runOnUIThreadAction, IMvxGeoLocationWatcher geoWatcher)
        {
            ignoreInterval = TimeSpan.FromSeconds(gpsCaptureCgnoreIntervalInSeconds);
            dynamicAssetConfiguration = assetConfiguration;
            this.runOnUIThreadAction = runOnUIThreadAction;
            this.geoWatcher = geoWatcher;
        }

        /// <summary>
        /// True after StartMonitoring and false after SuspendMonitoring; ResumeMonitoring leaves it
        /// unchanged.
        /// </summary>
        public bool MonitorIsRunning { get; protected set; }

        /// <summary>
        /// Invoked on each processed update with the chosen location, which is null when none was
        /// determined.
        /// </summary>
        public Action<Location> LocationFoundHandler { get; set; }

        public void Initialize(GeometryPhysicalLocationProvider geometryPhysicalLocationProvider,
            Action<string, int> displayWarningMessageHandler,
            InventoridAssetsCountDelegate getInventoridAssetsCountStatisticForLocationIDHandler,
            Func<bool> monitoringAllowedHandler)
        {
            // Stored before the validity check so the start and stop gates can use it even when
            // the configuration disables alerts. A null handler makes both gates false.
            monitoringAllowedHandlerLocal = monitoringAllowedHandler;
            if (!ConfigurationIsValid())
                return;

            if (displayWarningMessageHandler == null)
                throw new ArgumentNullException();
            if (getInventoridAssetsCountStatisticForLocationIDHandler == null)
                throw new ArgumentNullException();
            if (monitoringAllowedHandler == null)
                throw new ArgumentNullException();

            // The provider's cache is prepared here, before any location update can reach
            // FindLocationNearBy.
            geometryPhysicalLocationProvider.InitializeCache();
            geometryPhysicalLocationProviderLocal = geometryPhysicalLocationProvider;

            displayWarningMessageHandlerLocal = displayWarningMessageHandler;
            getInventoridAssetsCountStatisticForLocationIDHandlerLocal = getInventoridAssetsCountStatisticForLocationIDHandler;

            monitorForIncompleteInventory
                .Initialize(dynamicAssetConfiguration, displayWarningMessageHandler,
                    getInventoridAssetsCountStatisticForLocationIDHandler);
        }

        public void TagRead(TagType tagType, ITag tag, Location location)
        {
            monitorForIncompleteInventory.TagRead(tagType, tag, location);
        }

        public void StartMonitoring()
        {
            MonitorIsRunning = true;

            StartMonotoringLocationChanges();

            monitorForIncompleteInventory.StartMonitoring();

            Log.Debug("=========================== Inventory Monitor for none tag reads. Started =========================");
        }

        /// <summary>
        /// Only the timers resume. Location watching stays stopped and MonitorIsRunning stays false
        /// until StartMonitoring runs again.
        /// </summary>
        public void ResumeMonitoring()
        {
            monitorForIncompleteInventory.ResumeMonitoring();

            Log.Debug("=========================== END. Inventory Monitor for none tag reads =========================");
        }

        /// <summary>
        /// Stops location watching and pauses the pending timers without discarding them.
        /// </summary>
        public void SuspendMonitoring()
        {
            MonitorIsRunning = false;

            StopMonotoringLocationChanges();

            monitorForIncompleteInventory.SuspendMonitoring();
        }

        private void StartMonotoringLocationChanges()
        {
            // The permission handler is asked when the queued action runs, not when
            // StartMonitoring is called.
            runOnUIThreadAction(() =>
            {
                if (monitoringAllowedHandlerLocal?.Invoke() ?? false)
                    geoWatcher.StartMonotoringInBackground(GeoLocationChangedWithSuccess,
                        GeoLocationChangedWithError);
            });
        }

        /// <summary>
        /// Handles each location update: it filters the update, picks the user's location, records
        /// distance samples and checks for a location being left. A leaving location with found
        /// assets is dropped from tracking without a warning. One with assets, none found and some
        /// uncategorized raises the warning and is dropped. Otherwise it stays tracked, and
        /// TrackedLocations removes it if the same location is detected again next.
        /// </summary>
        private void GeoLocationChangedWithSuccess()
        {
            if (!ConfigurationIsValid())
                return;

            Log.Debug("=========================== GeoLocationChangedWithSuccess =========================");
            
            // This value only decides whether to skip. FindLocationNearBy then replaces
            // lastGeoLocation through its out parameter, and that value is what gets tracked and
            // logged.
            var lastGeoLocation = MvxBaseGeoLocationWatcher.LastGeoLocation;

            if (IgnoreLocationUpdate(lastGeoLocation))
                return;

            List<Location> neighbors;
            Location closestLocation;
            var userLocation = geometryPhysicalLocationProviderLocal
                .FindLocationNearBy(geoWatcher, AssetContext.Instance.AssetConfiguration.MinGpsAccuracy, out neighbors,
                    out closestLocation,
                    out lastGeoLocation);
            // If the provider found no location, neighbors[0] is taken when it is within 25 m and
            // neighbors[1] is more than 12 m (25 / 2 in integer division) farther. Example:
            // neighbors at 10 m and 30 m differ by 20, so the 10 m one is chosen. At 10 m and 20 m
            // the gap of 10 is too small, and userLocation stays null.
            int maxIndoorGpsDistance = 25;
            if (userLocation == null && neighbors.Count > 1 && neighbors[0].DistanceInMeters <= maxIndoorGpsDistance
                && neighbors[1].DistanceInMeters - neighbors[0].DistanceInMeters > maxIndoorGpsDistance / 2)
                userLocation = neighbors[0];

            LocationFoundHandler?.Invoke(userLocation);

            // Samples are collected for the user's location and for other neighbors within 25 m.
            // With no user location this list is empty, and only neighbors already being tracked
            // can still receive samples.
            var locationsList = new List<Location>();

            if (userLocation != null)
                locationsList.Add(userLocation);

            foreach (var location in neighbors)
            {
                if (userLocation != null && userLocation.ID != location.ID && location.DistanceInMeters <= maxIndoorGpsDistance)
                    locationsList.Add(location);
            }
            
            trackedLocations.AddOrUpdateLocation(locationsList, neighbors, geoWatcher, lastGeoLocation);

            LogInventoryInfo(neighbors, userLocation, lastGeoLocation);


            Location leavingLocation;
            if (trackedLocations.UserIsLeavingLocation(out leavingLocation))
            {
                int totalAssets = 0, totalFoundAssets = 0, totalNotCategorized = 0;
                // With no count delegate the counts stay zero, so no warning is shown and the
                // location stays tracked.
                getInventoridAssetsCountStatisticForLocationIDHandlerLocal?.Invoke(leavingLocation.ID, out totalAssets, out totalFoundAssets, out totalNotCategorized);

                if (totalFoundAssets > 0)
                    trackedLocations.RemoveTrackedLocation(leavingLocation);
                else
                {
                    bool result = totalAssets > 0 && totalNotCategorized > 0;

                    var displayWarningMessageHandler = displayWarningMessageHandlerLocal;

                    if (displayWarningMessageHandler != null && result)
                    {
                        displayWarningMessageHandler(leavingLocation?.CompactTitle ?? string.Empty, totalAssets);
                        trackedLocations.RemoveTrackedLocation(leavingLocation);
                    }
                }
            }
            Log.Debug("=========================== END. GeoLocationChangedWithSuccess =========================");
        }

        private void GeoLocationChangedWithError()
        {
            Log.Debug("GeoLocationChangedWithError - Unable To find geo-location.");
        }

        private void StopMonotoringLocationChanges()
        {
            runOnUIThreadAction(() =>
            {
                if (monitoringAllowedHandlerLocal?.Invoke() ?? false)
                    geoWatcher.StopMonotoringInBackground();
            });
        }

        /// <summary>
        /// Skips fixes without coordinates and any fix whose timestamp is no more than
        /// ignoreInterval after the last accepted one. Example with a 5 s interval: after a fix
        /// accepted at t, fixes at t+4 s and t+5 s are ignored, and one at t+6 s is accepted and
        /// becomes the new reference. Ignored fixes do not move the reference.
        /// </summary>
        private bool IgnoreLocationUpdate(MvxGeoLocation lastGeoLocation)
        {
            if (lastGeoLocation?.Coordinates == null)
                return true;

            var captureTime = lastGeoLocation.Timestamp;

            bool ignore = captureTime - lastGpsCaptureTime <= ignoreInterval;
            if (!ignore)
                lastGpsCaptureTime = captureTime;

            return ignore;
        }

        /// <summary>
        /// Logs the raw fix, then one of three outcomes: no neighbors, several neighbors with no
        /// chosen location, or the chosen location. closestLocation receives the user location
        /// here.
        /// </summary>
        private void LogInventoryInfo(List<Location> neighbors, Location closestLocation, MvxGeoLocation lastGeoLocation)
        {
            var location = lastGeoLocation;
            if (location?.Coordinates == null)
            {
                var message = "Unable To find geo-location.";
                Log.Debug(message);
                return;
            }

            var logMessage = $"GPS: lat:{location.Coordinates.Latitude}; lon:{location.Coordinates.Longitude}; Accuracy:{location.Coordinates.Accuracy}";
            Log.Debug(logMessage);

            if (neighbors == null || neighbors.Count == 0)
            {
                var message = "Unable to find Physical Location.";
                Log.Debug(message);
                return;
            }

            if (closestLocation == null)
            {
                StringBuilder message = new StringBuilder("Found several Physical Locations.");
                message.AppendLine("Neighbors:");
                foreach (var neighbor in neighbors)
                {
                    message.AppendLine($"\t{neighbor.CompactTitle}; Dist:{neighbor.DistanceInMeters}");
                }

                Log.Debug(message.ToString());
                return;
            }

            if (closestLocation != null)
            {
                var message = $"Found Physical Location: '{closestLocation.CompactTitle}'; Dist:{closestLocation.DistanceInMeters}.";
                Log.Debug(message);
                return;
            }
        }

        /// <summary>
        /// Same test as in the incomplete-inventory monitor, except that the configuration is
        /// dereferenced directly, so the constructor must have received a non-null one.
        /// </summary>
        private bool ConfigurationIsValid()
        {
            return dynamicAssetConfiguration.DisplayAlertIfInventoryIsIncomplete &&
                   dynamicAssetConfiguration.MaximumTimeToCompleteInventoryInSeconds > 0;
        }

        /// <summary>
        /// Stops watching and pauses the timers, then cancels and clears every timer of the inner
        /// monitor.
        /// </summary>
        public void DisposeLocalResources()
        {
            SuspendMonitoring();
            monitorForIncompleteInventory.DisposeLocalResources();
        }

        #region TrackedLocationItem

        /// <summary>
        /// Holds the history of distances from the user's fixes to one location, in arrival order,
        /// and reads a leaving pattern from it.
        /// </summary>
        private sealed class TrackedLocationItem : IDisposable
        {
            private readonly IMvxGeoLocationWatcher geoWatcher;

            private bool disposed;

            public Location Location { get; private set; }

            private readonly List<KeyValuePair<MvxGeoLocation, int>> distancesFormUserToLocation =
                new List<KeyValuePair<MvxGeoLocation, int>>();

            public TrackedLocationItem(Location location, IMvxGeoLocationWatcher geoWatcher)
            {
                this.geoWatcher = geoWatcher;
                Location = location;
            }

            /// <summary>
            /// Returns true when the distance history reaches a nearest point below 100 m and then
            /// rises at least twice by more than maxFairness. At least three samples are needed,
            /// and the nearest sample must not be the last. A change of maxFairness meters or less
            /// from the last counted distance is treated as noise and does not update lastDistance.
            /// </summary>
            public bool UserIsLeavingLocation()
            {
                int count = distancesFormUserToLocation.Count;
                int maxDistance = 100;
                int maxFairness = 2; // Max distance difference in meters accepted as same distance.
                bool result = false;
                if (count > 2)
                {
                    // max holds the smallest recorded distance, the first item in ascending order,
                    // and IndexOf then finds its earliest occurrence.
                    var max = distancesFormUserToLocation.OrderBy(gps => gps.Value).FirstOrDefault();
                    if (!max.Equals(default(KeyValuePair<MvxGeoLocation, int>)) && max.Value < maxDistance &&
                        max.Value > -1)
                    {
                        var index = distancesFormUserToLocation.IndexOf(max);
                        if (index >= 0 && index < (count - 1))
                        {
                            // Nearest point at the start: the first counted rise sets minAfter,
                            // and the next counted value above minAfter sets max2. Example:
                            // distances 10, 11, 15, 20 give max 10; 11 is within 2 m and skipped,
                            // 15 sets minAfter, and 20 sets max2, so 10 < 15 < 20 returns true.
                            if (index == 0)
                            {
                                int minAfter = max.Value,
                                    max2 = max.Value,
                                    lastDistance = max.Value;
                                bool maxPending = false;
                                for (int i = index + 1; i < count; i++)
                                {
                                    var current = distancesFormUserToLocation[i];
                                    var currentDistance = current.Value;
                                    if (Math.Abs(lastDistance - currentDistance) > maxFairness)
                                    {
                                        lastDistance = currentDistance;
                                        if (currentDistance > minAfter && maxPending)
                                        {
                                            max2 = currentDistance;
                                            break;
                                        }
                                        if (max.Value < currentDistance && !maxPending)
                                        {
                                            maxPending = true;
                                            minAfter = currentDistance;
                                        }
                                    } 
                                }
                                result = max.Value < minAfter && minAfter < max2;
                            }
                            else
                            {
                                // Nearest point in the middle: maxBefor becomes the first earlier
                                // distance more than 2 m beyond it, and maxAfter the first later
                                // one. A value that is never found stays equal to max, which makes
                                // the result false.
                                int maxBefor = max.Value, lastDistance = max.Value;
                                for (int i = index; i >= 0; i--)
                                {
                                    var current = distancesFormUserToLocation[i];
                                    var currentDistance = current.Value;
                                    if (Math.Abs(lastDistance - currentDistance) > maxFairness)
                                    {
                                        lastDistance = currentDistance;
                                        if (currentDistance > maxBefor)
                                        {
                                            maxBefor = currentDistance;
                                            break;
                                        }
                                    }
                                }

                                int maxAfter = max.Value;
                                lastDistance = max.Value;
                                for (int i = index; i < count; i++)
                                {
                                    var current = distancesFormUserToLocation[i];
                                    var currentDistance = current.Value;
                                    if (Math.Abs(lastDistance - currentDistance) > maxFairness)
                                    {
                                        lastDistance = currentDistance;
                                        if (currentDistance > maxAfter)
                                        {
                                            maxAfter = currentDistance;
                                            break;
                                        }
                                    }
                                }
                                // This pass starts again at index but keeps lastDistance from the
                                // previous pass, and takes the first counted value above maxAfter.
                                // Example: distances 20, 10, 15, 20 give max 10 at index 1,
                                // maxBefor 20 and maxAfter 15. Here lastDistance starts at 15; 10
                                // and 15 are counted but are not above 15, and 20 sets maxAfter2,
                                // so the result is true.
                                int maxAfter2 = maxAfter;
                                for (int i = index; i < count; i++)
                                {
                                    var current = distancesFormUserToLocation[i];
                                    var currentDistance = current.Value;
                                    if (Math.Abs(lastDistance - currentDistance) > maxFairness)
                                    {
                                        lastDistance = currentDistance;
                                        if (currentDistance > maxAfter2)
                                        {
                                            maxAfter2 = currentDistance;
                                            break;
                                        }
                                    }
                                }

                                result = maxBefor > max.Value && max.Value < maxAfter && maxAfter < maxAfter2;
                            }
                        }
                    }
                }
                if (result)
                {
                    Log.Debug("!!!!!!!!!!!!!!!!!!!!!!!! Display alert for location " + Location?.CompactTitle);
                }
                return result;
            }

            public void LogMovement(MvxGeoLocation currentLocation)
            {
                // A fix that is null or fails IsValid adds no sample.
                if (currentLocation != null && currentLocation.IsValid())
                {
                    var d = geoWatcher.DistanceInMeters(currentLocation.Coordinates.Latitude,
                        currentLocation.Coordinates.Longitude,
                        Location.Latitude, Location.Longitude);

                    // The distance is truncated to whole meters, so 12.9 m is stored as 12.
                    distancesFormUserToLocation.Add(new KeyValuePair<MvxGeoLocation, int>(currentLocation, (int)d));
                    Log.Debug("Added Coordinates for location " + Location.CompactTitle);
                }
            }

            #region Dispose

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Clears the history and sets Location to null; the disposed flag makes repeated calls
            /// do nothing.
            /// </summary>
            private void Dispose(bool disposing)
            {
                if (this.disposed)
                    return;

                if (disposing)
                {
                    this.distancesFormUserToLocation.Clear();
                    this.Location = null;
                }

                this.disposed = true;
            }

            #endregion
        }

        #endregion

        #region TrackedLocations
 
        /// <summary>
        /// Keeps one TrackedLocationItem per location ID, adds samples under a static lock, and
        /// reports at most one leaving location per check.
        /// </summary>
        public class TrackedLocations
        {
            public const int MaxBleRangingRadiusInMeters = 80;
            private const int FarLocationDistanceInMeters = 50;
            private const int MaxAllowedGpsAccuracyInMeters = 400;
            private static readonly object Locker = new object();

            private readonly Dictionary<int, TrackedLocationItem> locations =
                new Dictionary<int, TrackedLocationItem>();
            private int lastLocationWithWarning;

            public void AddOrUpdateLocation(List<Location> closestLocations, List<Location> neigborsList, IMvxGeoLocationWatcher geoWatcher,
                MvxGeoLocation currentLocation)
            {
                lock (Locker)
                {
                    // A fix whose accuracy is worse than 400 m adds no samples at all.
                    if (currentLocation.Coordinates.Accuracy > MaxAllowedGpsAccuracyInMeters)
                        return;

                    HashSet<int> hashedLocations = new HashSet<int>();
                    foreach (var location in closestLocations)
                    {
                        if (location != null)
                        {
                            TrackedLocationItem trackedLocation;
                            locations.TryGetValue(location.ID, out trackedLocation);

                            if (trackedLocation == null)
                            {
                                // Tracking of a location starts only when it is within 50 m; a
                                // location already tracked gets a sample at any distance.
                                if (location.DistanceInMeters > FarLocationDistanceInMeters)
                                    continue;
                                trackedLocation = new TrackedLocationItem(location, geoWatcher);
                                locations[location.ID] = trackedLocation;
                            }

                            hashedLocations.Add(location.ID);
                            trackedLocation.LogMovement(currentLocation);
                        }
                    }

                    // A tracked location missing from closestLocations still gets a sample when
                    // there is more than one neighbor and it lies within 80 m. Farther ones keep
                    // their history unchanged.
                    if (neigborsList.Count > 1)
                    {
                        foreach (var neighbor in neigborsList)
                        {
                            if (!hashedLocations.Contains(neighbor.ID))
                            {
                                TrackedLocationItem trackedLocation;
                                locations.TryGetValue(neighbor.ID, out trackedLocation);

                                if (trackedLocation == null)
                                {
                                    continue;
                                }

                                if (neighbor.DistanceInMeters < MaxBleRangingRadiusInMeters)
                                {
                                    trackedLocation.LogMovement(currentLocation);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// The items are copied under the lock and evaluated outside it. The first item
            /// reporting true, in dictionary enumeration order, wins.
            /// </summary>
            public bool UserIsLeavingLocation(out Location location)
            {
                location = null;
                Dictionary<int, TrackedLocationItem> copy;
                lock (Locker)
                {
                    copy = locations.ToDictionary(item => item.Key, item => item.Value);
                }
                foreach (var locationItem in copy)
                {
                    if (locationItem.Value.UserIsLeavingLocation())
                    {
                        location = locationItem.Value.Location;
                        break;
                    }
                }
                if (location!=null)
                {
                    // A location detected twice in a row is not reported again: its tracking is
                    // removed and false is returned. lastLocationWithWarning changes only when a
                    // different location is reported.
                    if (location.ID == lastLocationWithWarning)
                    {
                        lock (Locker)
                        {
                            locations.Remove(location.ID);
                        }
                        return false;
                    }
                    else
                    {
                        lastLocationWithWarning = location.ID;
                    }
                }
                return location != null;
            }

            /// <summary>
            /// A null location is ignored.
            /// </summary>
            public void RemoveTrackedLocation(Location location)
            {
                lock (Locker)
                {
                    if (location != null)
                        locations.Remove(location.ID);
                }
            }
        }

        #endregion
    }
}
