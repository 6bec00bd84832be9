// Stand-in for Google Play services maps (Android.Gms.Maps) and the maps clustering library
// (Com.Google.Maps.Android.Clustering): a map fragment whose map keeps its markers, camera and
// type (there is no screen to draw tiles on) and prints each marker it shows ("[map] m0: title
// at lat, lon"), and a cluster manager that groups the items it is given and hands marker taps
// to its listeners. GoogleMap.Tap taps a marker of the map on screen (the host's "marker").
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback : Android.Runtime.IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    [Android.Runtime.Register("com/google/android/gms/maps/MapFragment")]
    public class MapFragment : Fragment
    {
        private GoogleMap map;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
            => new Android.Widget.FrameLayout(inflater.Context);

        /// <summary>Hands the map to the callback on the main thread.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            map ??= new GoogleMap();
            GoogleMap.Shown = map;
            new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(map));
        }
    }

    public class CameraUpdate : Java.Lang.Object
    {
        internal LatLngBounds Bounds { get; set; }
    }

    public static class CameraUpdateFactory
    {
        /// <summary>
        /// The padding argument is ignored and only the bounds are kept, whereas the real factory
        /// fits the bounds inside that many pixels of padding.
        /// </summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate { Bounds = bounds };
    }

    public class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNone = 0;
        public const int MapTypeNormal = 1;
        public const int MapTypeSatellite = 2;
        public const int MapTypeTerrain = 3;
        public const int MapTypeHybrid = 4;

        private readonly List<Marker> markers = new List<Marker>();
        private IOnMarkerClickListener markerClickListener;
        private int nextId;

        /// <summary>The map last handed to a screen.</summary>
        public static GoogleMap Shown { get; internal set; }

        public int MapType { get; set; } = MapTypeNormal;

        public bool MyLocationEnabled { get; set; }

        /// <summary>The bounds the camera was last moved to.</summary>
        public LatLngBounds CameraBounds { get; private set; }

        public IList<Marker> Markers => markers;

        public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;

        public Marker AddMarker(MarkerOptions options) => AddMarker(options, options.Title);

        /// <summary>Puts a marker on the map and prints it: its id, what it shows, its position.</summary>
        internal Marker AddMarker(MarkerOptions options, string shows)
        {
            var marker = new Marker(this, options, "m" + nextId++);
            markers.Add(marker);
            Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "[map] {0}: {1} at {2:0.######}, {3:0.######}", marker.Id, shows, marker.Position.Latitude, marker.Position.Longitude));
            return marker;
        }

        /// <summary>Taps the marker of that id (or title) on the map shown.</summary>
        public static void Tap(string idOrTitle)
        {
            var marker = Shown?.markers.FirstOrDefault(m => m.Id == idOrTitle) ?? Shown?.markers.FirstOrDefault(m => m.Title == idOrTitle);
            if (marker == null)
            {
                throw new InvalidOperationException("no marker " + idOrTitle + " on the map");
            }

            Shown.ClickMarker(marker);
        }

        internal void RemoveMarker(Marker marker) => markers.Remove(marker);

        public void Clear() => markers.Clear();

        /// <summary>
        /// The camera jumps at once and only its bounds are recorded; nothing is drawn, and no
        /// camera listener is called afterwards.
        /// </summary>
        public void MoveCamera(CameraUpdate update) => CameraBounds = update.Bounds;

        /// <summary>
        /// Unlike the real map, there is no animation: this is the same immediate move as
        /// MoveCamera.
        /// </summary>
        public void AnimateCamera(CameraUpdate update) => MoveCamera(update);

        /// <summary>
        /// The adapter is dropped, so info windows are never built from it, unlike the real map,
        /// which asks the adapter for each marker's info window view.
        /// </summary>
        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter)
        {
        }

        /// <summary>
        /// The listener is ignored, so camera moves never call OnCameraIdle; a ClusterManager
        /// attached here only re-clusters when Cluster is called directly.
        /// </summary>
        public void SetOnCameraIdleListener(IOnCameraIdleListener listener)
        {
        }

        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => markerClickListener = listener;

        /// <summary>A tap on a marker: the listener first, then its info window (a marker with a title has one).</summary>
        public void ClickMarker(Marker marker)
        {
            // On a real map a marker tap with an unconsuming listener opens the info window, and
            // InfoWindowClick fires only on a later tap on that window; here the marker tap itself
            // raises InfoWindowClick when the marker has a title.
            if ((markerClickListener == null || !markerClickListener.OnMarkerClick(marker)) && marker.Title != null)
            {
                InfoWindowClick?.Invoke(this, new InfoWindowClickEventArgs(marker));
            }
        }

        public interface IInfoWindowAdapter : Android.Runtime.IJavaObject
        {
            View GetInfoContents(Marker marker);

            View GetInfoWindow(Marker marker);
        }

        public interface IOnCameraIdleListener : Android.Runtime.IJavaObject
        {
            void OnCameraIdle();
        }

        public interface IOnMarkerClickListener : Android.Runtime.IJavaObject
        {
            bool OnMarkerClick(Marker marker);
        }

        public class InfoWindowClickEventArgs : EventArgs
        {
            public InfoWindowClickEventArgs(Marker marker)
            {
                Marker = marker;
            }

            public Marker Marker { get; }
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; }

        public LatLng Northeast { get; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly List<LatLng> points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                points.Add(point);
                return this;
            }

            public LatLngBounds Build()
            {
                if (points.Count == 0)
                {
                    throw new InvalidOperationException("no included points");
                }

                // Longitudes are taken as plain minimum and maximum, so points on either side of
                // the antimeridian give a box spanning the whole globe the other way, which the
                // real builder avoids.
                return new LatLngBounds(
                    new LatLng(points.Min(p => p.Latitude), points.Min(p => p.Longitude)),
                    new LatLng(points.Max(p => p.Latitude), points.Max(p => p.Longitude)));
            }
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
    }

    public static class BitmapDescriptorFactory
    {
        /// <summary>
        /// Every factory method returns an empty descriptor that ignores its hue or resource, so
        /// markers carry no icon.
        /// </summary>
        public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor();

        public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor();

        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor();
    }

    public class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }

        public string Title { get; private set; }

        public string Snippet { get; private set; }

        public MarkerOptions SetPosition(LatLng position)
        {
            Position = position;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public MarkerOptions SetSnippet(string snippet)
        {
            Snippet = snippet;
            return this;
        }

        /// <summary>
        /// The icon is discarded rather than stored on the options.
        /// </summary>
        public MarkerOptions InvokeIcon(BitmapDescriptor icon) => this;
    }

    public class Marker : Java.Lang.Object
    {
        private readonly GoogleMap map;

        internal Marker(GoogleMap map, MarkerOptions options, string id)
        {
            this.map = map;
            Id = id;
            Position = options.Position;
            Title = options.Title;
            Snippet = options.Snippet;
        }

        public string Id { get; }

        public LatLng Position { get; set; }

        public string Title { get; set; }

        public string Snippet { get; set; }

        public void Remove() => map.RemoveMarker(this);

        /// <summary>
        /// No info window is shown, unlike the real marker.
        /// </summary>
        public void ShowInfoWindow()
        {
        }
    }
}

namespace Com.Google.Maps.Android.Clustering
{
    using global::Com.Google.Maps.Android.Clustering.View;
    using global::Android.Gms.Maps;
    using global::Android.Gms.Maps.Model;


    public interface IClusterItem : global::Android.Runtime.IJavaObject
    {
        LatLng Position { get; }

        string Title { get; }

        string Snippet { get; }
    }

    public interface ICluster : global::Android.Runtime.IJavaObject
    {
        LatLng Position { get; }

        ICollection<Java.Lang.Object> Items { get; }

        int Size { get; }
    }

    internal sealed class Cluster : Java.Lang.Object, ICluster
    {
        public Cluster(List<Java.Lang.Object> items)
        {
            Items = items;
            var located = items.OfType<IClusterItem>().ToList();
            Position = new LatLng(located.Average(i => i.Position.Latitude), located.Average(i => i.Position.Longitude));
        }

        public LatLng Position { get; }

        public ICollection<Java.Lang.Object> Items { get; }

        public int Size => Items.Count;
    }

    /// <summary>
    /// Groups its items by position (items within 0.01 degrees share a cluster) and puts a
    /// marker on the map per cluster, or per item where a group is smaller than the renderer's
    /// MinClusterSize.
    /// </summary>
    public class ClusterManager : Java.Lang.Object, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnMarkerClickListener
    {
        private readonly GoogleMap map;
        private readonly List<Java.Lang.Object> items = new List<Java.Lang.Object>();
        private readonly Dictionary<Marker, object> shown = new Dictionary<Marker, object>();
        private IOnClusterClickListener clusterClickListener;
        private IOnClusterItemClickListener itemClickListener;

        public ClusterManager(Context context, GoogleMap map)
        {
            this.map = map;
            Renderer = new DefaultClusterRenderer(context, map, this);
        }

        public DefaultClusterRenderer Renderer { get; set; }

        public MarkerManager MarkerManager { get; } = new MarkerManager();

        public MarkerManager.Collection MarkerCollection { get; } = new MarkerManager.Collection();

        public ICollection<Java.Lang.Object> Items => items;

        public void SetOnClusterClickListener(IOnClusterClickListener listener) => clusterClickListener = listener;

        public void SetOnClusterItemClickListener(IOnClusterItemClickListener listener) => itemClickListener = listener;

        public void AddItem(Java.Lang.Object item) => items.Add(item);

        public void AddItems(System.Collections.IEnumerable newItems) => items.AddRange(newItems.Cast<Java.Lang.Object>());

        public void ClearItems() => items.Clear();

        /// <summary>
        /// Clustering runs synchronously on the caller's thread and groups by coordinates rounded
        /// to two decimals, whereas the library clusters in the background by on-screen distance at
        /// the current zoom.
        /// </summary>
        public void Cluster()
        {
            foreach (var marker in shown.Keys)
            {
                marker.Remove();
            }

            shown.Clear();
            var groups = items.OfType<IClusterItem>()
                .GroupBy(i => (Math.Round(i.Position.Latitude, 2), Math.Round(i.Position.Longitude, 2)));
            foreach (var group in groups)
            {
                if (group.Count() >= Math.Max(1, Renderer.MinClusterSize) && group.Count() > 1)
                {
                    var cluster = new Cluster(group.Cast<Java.Lang.Object>().ToList());
                    var titles = group.Select(i => i.Title);
                    shown[map.AddMarker(new MarkerOptions().SetPosition(cluster.Position), $"cluster of {cluster.Size}: {string.Join(", ", titles)}")] = cluster;
                }
                else
                {
                    foreach (var item in group)
                    {
                        shown[map.AddMarker(new MarkerOptions().SetPosition(item.Position).SetTitle(item.Title).SetSnippet(item.Snippet))] = item;
                    }
                }
            }
        }

        public void OnCameraIdle() => Cluster();

        public bool OnMarkerClick(Marker marker)
        {
            if (!shown.TryGetValue(marker, out var target))
            {
                return false;
            }

            return target is ICluster cluster
                ? clusterClickListener?.OnClusterClick(cluster) ?? false
                : itemClickListener?.OnClusterItemClick((Java.Lang.Object)target) ?? false;
        }

        public interface IOnClusterClickListener : global::Android.Runtime.IJavaObject
        {
            bool OnClusterClick(ICluster cluster);
        }

        public interface IOnClusterItemClickListener : global::Android.Runtime.IJavaObject
        {
            bool OnClusterItemClick(Java.Lang.Object item);
        }
    }

    public class MarkerManager : Java.Lang.Object, GoogleMap.IInfoWindowAdapter
    {
        /// <summary>
        /// Both methods return null for every marker, where the real MarkerManager passes the call
        /// on to the adapter of the marker's collection.
        /// </summary>
        public global::Android.Views.View GetInfoContents(Marker marker) => null;

        public global::Android.Views.View GetInfoWindow(Marker marker) => null;

        public class Collection : Java.Lang.Object
        {
            public GoogleMap.IInfoWindowAdapter InfoWindowAdapter { get; private set; }

            public void SetOnInfoWindowAdapter(GoogleMap.IInfoWindowAdapter adapter) => InfoWindowAdapter = adapter;
        }
    }
}

namespace Com.Google.Maps.Android.Clustering.View
{
    using global::Com.Google.Maps.Android.Clustering;
    using global::Android.Gms.Maps;
    using global::Android.Gms.Maps.Model;

    public class DefaultClusterRenderer : Java.Lang.Object
    {
        public DefaultClusterRenderer(Context context, GoogleMap map, ClusterManager clusterManager)
        {
        }

        protected DefaultClusterRenderer(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public int MinClusterSize { get; set; } = 4;
    }
}
