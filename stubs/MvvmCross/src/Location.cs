// Stand-in for MvvmCross's Location plug-in (the project's fork of it), written from the
// project's callers: the geo-location watcher and its types, a k-d tree for nearest-neighbour
// search and the neighbour helper. The device's position is a plain stand-in: the Droid watcher
// reports the fix "lat,lon[,accuracy]" given in the environment variable DRABELIX_GPS, and
// reports location services as off when it is not set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Cirrious.MvvmCross.Plugins.Location
{
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    public class MvxCoordinates
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Accuracy { get; set; }
    }

    public class MvxGeoLocation
    {
        public MvxCoordinates Coordinates { get; set; }
        public DateTime Timestamp { get; set; }

        /// <summary>True when the fix has coordinates within the earth's range.</summary>
        public bool IsValid()
        {
            return Coordinates != null
                   && Math.Abs(Coordinates.Latitude) <= 90 && Math.Abs(Coordinates.Longitude) <= 180;
        }
    }

    public class MvxGeoLocationOptions
    {
        public bool EnableHighAccuracy { get; set; }
        /// <summary>Milliseconds.</summary>
        public long Timeout { get; set; }
        /// <summary>Milliseconds.</summary>
        public long MaximumAge { get; set; }
        /// <summary>Meters; a fix less accurate than this is not reported (0: any fix).</summary>
        public int MinAccuracy { get; set; }
        /// <summary>Keep reporting fixes after the first, until Stop.</summary>
        public bool ContinueLocationReading { get; set; }
        /// <summary>Keep reading while the app is in the background.</summary>
        public bool BackgroundMode { get; set; }
    }

    public enum MvxLocationErrorCode
    {
        ServiceUnavailable,
        PermissionDenied,
        PositionUnavailable,
        Timeout
    }

    public class MvxLocationError
    {
        public MvxLocationError(MvxLocationErrorCode code, string errorMessage = null)
        {
            Code = code;
            ErrorMessage = errorMessage;
        }

        public MvxLocationErrorCode Code { get; private set; }
        public string ErrorMessage { get; private set; }
    }

    public interface IMvxGeoLocationWatcher
    {
        void Start(MvxGeoLocationOptions options, Action<MvxGeoLocation> success, Action<MvxLocationError> error);
        void Stop();
        bool IsEnabled { get; }
        void TryEnableLocationServices();
        void StartMonotoringInBackground(Action success, Action error);
        void StopMonotoringInBackground();
        double DistanceInMeters(double latitude1, double longitude1, double latitude2, double longitude2);
    }

    /// <summary>Keeps the callbacks and the last fix (shared by every watcher); the platform
    /// half produces fixes through SendLocation/SendError.</summary>
    public abstract class MvxBaseGeoLocationWatcher : IMvxGeoLocationWatcher
    {
        private Action<MvxGeoLocation> locationCallback;
        private Action<MvxLocationError> errorCallback;
        private Action backgroundSuccess;
        private Action backgroundError;

        public static MvxGeoLocation LastGeoLocation { get; protected set; }

        protected MvxGeoLocationOptions Options { get; private set; }

        protected bool Started { get; private set; }

        public abstract bool IsEnabled { get; }

        public void Start(MvxGeoLocationOptions options, Action<MvxGeoLocation> success, Action<MvxLocationError> error)
        {
            lock (this)
            {
                locationCallback = success;
                errorCallback = error;
                Options = options;
                Started = true;
            }

            PlatformSpecificStart(options);
        }

        public void Stop()
        {
            lock (this)
            {
                locationCallback = null;
                errorCallback = null;
                Started = false;
            }

            if (backgroundSuccess == null)
            {
                PlatformSpecificStop();
            }
        }

        public virtual void TryEnableLocationServices()
        {
        }

        public void StartMonotoringInBackground(Action success, Action error)
        {
            backgroundSuccess = success;
            backgroundError = error;
            PlatformSpecificStart(new MvxGeoLocationOptions { ContinueLocationReading = true, BackgroundMode = true });
        }

        public void StopMonotoringInBackground()
        {
            backgroundSuccess = null;
            backgroundError = null;
            if (!Started)
            {
                PlatformSpecificStop();
            }
        }

        /// <summary>Great-circle (haversine) distance in meters.</summary>
        public double DistanceInMeters(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            const double EarthRadius = 6371000;
            var dLat = (latitude2 - latitude1) * Math.PI / 180;
            var dLon = (longitude2 - longitude1) * Math.PI / 180;
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                    + Math.Cos(latitude1 * Math.PI / 180) * Math.Cos(latitude2 * Math.PI / 180) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return EarthRadius * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        protected abstract void PlatformSpecificStart(MvxGeoLocationOptions options);

        protected abstract void PlatformSpecificStop();

        protected void SendLocation(MvxGeoLocation location)
        {
            LastGeoLocation = location;
            var callback = locationCallback;
            if (callback != null)
            {
                callback(location);
            }

            backgroundSuccess?.Invoke();
        }

        protected void SendError(MvxLocationError error)
        {
            var callback = errorCallback;
            if (callback != null)
            {
                callback(error);
            }

            backgroundError?.Invoke();
        }
    }

    public class PluginLoader
        : IMvxPluginLoader
        , IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            this.GetService<IMvxPluginManager>().EnsureLoaded<PluginLoader>();
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.Location.Droid
{
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    public class Plugin : IMvxPlugin, IMvxServiceProducer<IMvxGeoLocationWatcher>
    {
        public void Load()
        {
            this.RegisterServiceInstance<IMvxGeoLocationWatcher>(new MvxAndroidGeoLocationWatcher());
        }
    }

    /// <summary>The device's position: the fix in DRABELIX_GPS, reported from a timer thread
    /// (once, or every second while ContinueLocationReading).</summary>
    public class MvxAndroidGeoLocationWatcher : MvxBaseGeoLocationWatcher
    {
        public override bool IsEnabled
        {
            get { return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DRABELIX_GPS")); }
        }

        private Timer timer;

        protected override void PlatformSpecificStart(MvxGeoLocationOptions options)
        {
            PlatformSpecificStop();
            // Fixes come from a System.Threading.Timer, so callbacks run on thread-pool threads,
            // not on the thread that called Start. The first report fires at once (due time 0).
            // EnableHighAccuracy, Timeout and MaximumAge are never read, whereas MvvmCross's
            // Android watcher asks the device's location manager for updates.
            timer = new Timer(_ => Report(options), null, 0, options.ContinueLocationReading ? 1000 : Timeout.Infinite);
        }

        private void Report(MvxGeoLocationOptions options)
        {
            var parts = (Environment.GetEnvironmentVariable("DRABELIX_GPS") ?? string.Empty).Split(',');
            if (parts.Length < 2)
            {
                SendError(new MvxLocationError(MvxLocationErrorCode.ServiceUnavailable, "Location services are off."));
                return;
            }

            var coordinates = new MvxCoordinates
            {
                Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture),
                Accuracy = parts.Length > 2 ? double.Parse(parts[2], CultureInfo.InvariantCulture) : 0
            };
            if (options.MinAccuracy > 0 && coordinates.Accuracy > options.MinAccuracy)
            {
                SendError(new MvxLocationError(MvxLocationErrorCode.PositionUnavailable, "No fix accurate enough."));
                return;
            }

            // The timestamp is the local time of this report, not a time carried by the fix.
            SendLocation(new MvxGeoLocation { Coordinates = coordinates, Timestamp = DateTime.Now });
        }

        protected override void PlatformSpecificStop()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.Location.Geometry
{
    public class KDTreeNeighbor<T>
    {
        public T Value { get; set; }
        public double Distance { get; set; }
    }

    /// <summary>A k-d tree over points of the given dimension; NearestNeighbors gives the k points
    /// closest (Euclidean) to a point, closest first.</summary>
    public class KDTree<T>
    {
        private class Node
        {
            public double[] Point;
            public T Value;
            public Node Left;
            public Node Right;
        }

        private readonly int dimensions;
        private Node root;

        public KDTree(int dimensions)
        {
            this.dimensions = dimensions;
        }

        public void Add(T value, double[] point)
        {
            var node = new Node { Point = point, Value = value };
            if (root == null)
            {
                root = node;
                return;
            }

            var current = root;
            for (var depth = 0; ; depth++)
            {
                var axis = depth % dimensions;
                if (point[axis] < current.Point[axis])
                {
                    if (current.Left == null) { current.Left = node; return; }
                    current = current.Left;
                }
                else
                {
                    if (current.Right == null) { current.Right = node; return; }
                    current = current.Right;
                }
            }
        }

        public List<KDTreeNeighbor<T>> NearestNeighbors(int count, double[] point)
        {
            var best = new List<KDTreeNeighbor<T>>();
            Search(root, point, 0, count, best);
            foreach (var neighbor in best)
            {
                neighbor.Distance = Math.Sqrt(neighbor.Distance);
            }

            return best;
        }

        private void Search(Node node, double[] point, int depth, int count, List<KDTreeNeighbor<T>> best)
        {
            if (node == null)
            {
                return;
            }

            var distance = 0.0;
            for (var i = 0; i < dimensions; i++)
            {
                distance += (node.Point[i] - point[i]) * (node.Point[i] - point[i]);
            }

            if (best.Count < count || distance < best[best.Count - 1].Distance)
            {
                var index = best.FindIndex(n => n.Distance > distance);
                best.Insert(index < 0 ? best.Count : index, new KDTreeNeighbor<T> { Value = node.Value, Distance = distance });
                if (best.Count > count)
                {
                    best.RemoveAt(best.Count - 1);
                }
            }

            var axis = depth % dimensions;
            var delta = point[axis] - node.Point[axis];
            Search(delta < 0 ? node.Left : node.Right, point, depth + 1, count, best);
            if (best.Count < count || delta * delta < best[best.Count - 1].Distance)
            {
                Search(delta < 0 ? node.Right : node.Left, point, depth + 1, count, best);
            }
        }
    }

    /// <summary>Picks, from candidate locations (objects with Latitude, Longitude and a settable
    /// DistanceInMeters), those within range of a fix.</summary>
    public static class GeoLocationHelper
    {
        /// <summary>Sets each location's DistanceInMeters from the fix and returns those within
        /// the range, closest first: the range is radiusInMeters, widened to the fix's accuracy
        /// when useAccuracy is set. farNeighbor is the closest location outside the range.</summary>
        public static List<T> FindNeigbors<T>(List<T> locations, MvxCoordinates coordinates, IMvxGeoLocationWatcher watcher,
            bool useAccuracy, int radiusInMeters, out T farNeighbor) where T : class
        {
            var range = useAccuracy ? Math.Max(radiusInMeters, coordinates.Accuracy) : radiusInMeters;
            var type = typeof(T);
            var measured = new List<KeyValuePair<T, double>>();
            foreach (var location in locations)
            {
                var distance = watcher.DistanceInMeters(coordinates.Latitude, coordinates.Longitude,
                    Convert.ToDouble(type.GetProperty("Latitude").GetValue(location)),
                    Convert.ToDouble(type.GetProperty("Longitude").GetValue(location)));
                var property = type.GetProperty("DistanceInMeters");
                property.SetValue(location, Convert.ChangeType(distance, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
                measured.Add(new KeyValuePair<T, double>(location, distance));
            }

            measured = measured.OrderBy(m => m.Value).ToList();
            farNeighbor = measured.Where(m => m.Value > range).Select(m => m.Key).FirstOrDefault();
            return measured.Where(m => m.Value <= range).Select(m => m.Key).ToList();
        }
    }
}
