/*
 * Activity that shows assets with GPS positions as clustered markers on a Google map, plus an
 * optional current-location marker. OnResume requests the map asynchronously. The first OnMapReady
 * builds the cluster manager and its listeners and calls the view model's DataBind. Later calls
 * only reapply the stored map type and user-location setting. After that, view model Points and
 * Region notifications add cluster items and move the camera. Tapping a cluster opens an asset
 * list for its items. Tapping a single marker records it, so its info window and a tap on that
 * window can show and open that asset. OnPause stops location updates.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.View;
using Cirrious.MvvmCross.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DrabeLix.Common;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Entities.Gps;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenLayout)]
    public class AssetsMapView : BaseView<AssetsMapViewModel>, ClusterManager.IOnClusterClickListener, ClusterManager.IOnClusterItemClickListener, IOnMapReadyCallback, ILocationListener
    {
        private GoogleMap map;
        private ClusterManager clusterManager;
        private MapFragment mapFragment;
        private ImageButton btnOptions;
        private ImageButton btnMapSettings;
        /// <summary>
        /// The marker drawn for the device position. It is removed and redrawn on every fix, and
        /// removed when location display is turned off.
        /// </summary>
        private Marker currentLocation;


        private static readonly ILog Log = LogManager.GetLogger(typeof(AssetsMapView));

        /// <summary>
        /// Has a private setter and is not assigned in the code shown.
        /// </summary>
        public ICluster ClickedCluster { get; private set; }

        /// <summary>
        /// Set by OnClusterItemClick. It is read by the info window adapter and by InfoWindowClick,
        /// which is how both know which asset was tapped.
        /// </summary>
        public ClusterItem ClickedMarker { get; private set; }

        private MapFragment MapFragment
        {
            get { return this.mapFragment ?? (this.mapFragment = this.FragmentManager.FindFragmentById<MapFragment>(Resource.Id.assets_map_view)); }
        }

        private ImageButton BtnMapSettings
        {
            get { return this.btnMapSettings ?? (this.btnMapSettings = this.FindViewById(Resource.Id.btn_map_settings) as ImageButton); }
        }

        public void OnLocationChanged(Android.Locations.Location location)
        {
            // Fixes that arrive before OnMapReady are dropped. Removing the old marker first keeps
            // a single current-location marker on the map.
            if (map != null)
            {
                if (currentLocation != null)
                {
                    currentLocation.Remove();
                }
                var i = new MarkerOptions();
                i.SetPosition(new LatLng(location.Latitude, location.Longitude));
                i.SetTitle("Current Location");
                // Hue 120 is the library's green default marker, which sets it apart from the
                // asset markers.
                i.InvokeIcon(BitmapDescriptorFactory.DefaultMarker(120f));
                currentLocation = map.AddMarker(i);
            }
        }

        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }

        public bool OnClusterClick(ICluster cluster)
        {
            // Each cluster item becomes a lightweight asset carrying only Id and Upc, and Upc
            // takes the item's Title, so it is "N/A" when the asset has no UPC.
            var points = cluster.Items.OfType<ClusterItem>().Select(s => new AssetWithGpsLocation() { Id = s.Id, Upc = s.Title }).ToList();
            this.ViewModel.DoOpenAssetListViewModel(points);

            // Returning false lets the map's default marker-click handling continue after the
            // asset list is requested.
            return false;
        }

        public bool OnClusterItemClick(Java.Lang.Object marker)
        {
            // Returning false lets the default handling open the info window, whose content comes
            // from CustomAdapterForItems and reads this field.
            this.ClickedMarker = marker as ClusterItem;
            return false;
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            // GetMapAsync is called on every resume, so this guard keeps the cluster manager,
            // listeners and DataBind to the first callback.
            if (map == null)
            {
                map = googleMap;
                if (map != null)
                {
                    clusterManager = new ClusterManager(this, map);
                    clusterManager.SetOnClusterClickListener(this);
                    clusterManager.SetOnClusterItemClickListener(this);
                    // MinClusterSize 2 lets any two or more nearby items merge into a cluster. A
                    // lone asset keeps its own marker.
                    clusterManager.Renderer = new CustomRenderer(this, map, clusterManager)
                    {
                        MinClusterSize = 2
                    };
                    // The map's info-window adapter is the marker manager, which passes each
                    // marker to its collection's adapter. Cluster item markers therefore get
                    // CustomAdapterForItems.
                    map.SetInfoWindowAdapter(clusterManager.MarkerManager);
                    clusterManager.MarkerCollection.SetOnInfoWindowAdapter(new CustomAdapterForItems(this));
                    // Camera idle events go to the cluster manager so clusters are recomputed
                    // after every pan or zoom.
                    map.SetOnCameraIdleListener(clusterManager);
                    map.SetOnMarkerClickListener(clusterManager);
                    map.InfoWindowClick += this.InfoWindowClick;
                    this.ViewModel.DataBind();
                }
            }
            if (map != null)
            {
                var setting = new DrabeLixSettingManager().Get();
                var type = setting.MapViewType;
                // A missing ShowUserLocation setting counts as false, which also turns location
                // updates off through SetCurrentLocation.
                bool showUserLocation = (bool)(setting.ShowUserLocation != null ? setting.ShowUserLocation : false);
                map.MyLocationEnabled = showUserLocation;
                SetCurrentLocation(showUserLocation);
                if (type != null)
                {
                    // Stored values map 0 to normal, 1 to hybrid and 2 to terrain. Any other
                    // number leaves the map's current type, while a null setting resets it to
                    // normal.
                    switch (type)
                    {
                        case 0:
                            map.MapType = GoogleMap.MapTypeNormal;
                            break;
                        case 1:
                            map.MapType = GoogleMap.MapTypeHybrid;
                            break;
                        case 2:
                            map.MapType = GoogleMap.MapTypeTerrain;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    map.MapType = GoogleMap.MapTypeNormal;
                }
            }
        }

        protected override void OnViewModelSet()
        {
            this.SetContentView(Resource.Layout.assets_map_view);
            // The subscription is made before base.OnViewModelSet, so notifications raised during
            // binding are not missed. AddClusterItems and SetMapViewRegion ignore them until the
            // map is ready.
            this.ViewModel.PropertyChanged += this.ViewModelPropertyChanged;

            this.BtnMapSettings.Click += (s, e) => this.ShowMapSettings();

            base.OnViewModelSet();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runs after base.OnResume. Each call leads to OnMapReady, which re-reads the
            // settings, so changes made on the map settings screen apply on return.
            MapFragment.GetMapAsync(this);
        }

        protected override void OnPause()
        {
            // Stops location updates and removes the current-location marker while the screen is
            // not visible. OnMapReady re-enables them on resume if the setting allows.
            SetCurrentLocation(false);
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            if (map != null)
            {
                map.MyLocationEnabled = false;
                map.Clear();
            }
            base.OnDestroy();
        }

        private void InfoWindowClick(object sender, GoogleMap.InfoWindowClickEventArgs e)
        {
            // Navigation errors are logged rather than thrown, since this runs inside a map event
            // callback.
            try
            {
                if (this.ClickedMarker != null)
                {
                    this.ViewModel.DoShowAssetDetailsViewModel(this.ClickedMarker.Id);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Points")
            {
                this.AddClusterItems(this.ViewModel.Points);
            }
            if (e.PropertyName == "Region")
            {
                this.SetMapViewRegion(this.ViewModel.Region, false);
            }
        }

        private void SetMapViewRegion(MapRegion region, bool animated)
        {
            if (region != null && map != null)
            {
                // The bounds span the region's south-west and north-east corners, and padding 0
                // fits them edge to edge.
                var builder = new LatLngBounds.Builder();
                builder.Include(new LatLng(region.MinLatitude, region.MinLongitude));
                builder.Include(new LatLng(region.MaxLatitude, region.MaxLongitude));

                var cu = CameraUpdateFactory.NewLatLngBounds(builder.Build(), 0);
                if (animated)
                {
                    map.AnimateCamera(cu);
                }
                else
                {
                    map.MoveCamera(cu);
                }
            }
        }

        private void AddClusterItems(IEnumerable<AssetWithGpsLocation> points)
        {
            // Points arriving before the cluster manager exists are ignored. New items are added
            // to those already held, then Cluster redraws the markers.
            if (points != null && clusterManager != null)
            {
                clusterManager.AddItems(points.Select(point => new ClusterItem(point)).ToList());
                clusterManager.Cluster();
            }
        }

        private void ShowMapSettings()
        {
            this.ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.MapSettings);
            var intent = new Intent(BaseContext, typeof(MapSettingsView));
            this.StartActivity(intent);
        }

        private void SetCurrentLocation(bool enabled)
        {
            try
            {
                if (enabled)
                {
                    var locationManager = GetSystemService(Context.LocationService) as LocationManager;
                    if (locationManager != null)
                    {
                        LocationProvider locationProvider = null;
                        string locationProviderName = null;

                        var isGPSEnabled = locationManager.IsProviderEnabled(LocationManager.GpsProvider);
                        var isNetworkEnabled = locationManager.IsProviderEnabled(LocationManager.NetworkProvider);

                        // The network provider is preferred when enabled, and GPS is used only
                        // when network is off. If neither is enabled an error is reported and no
                        // updates are requested.
                        if (isNetworkEnabled)
                        {
                            locationProvider = locationManager.GetProvider(LocationManager.NetworkProvider);
                        }
                        else if (isGPSEnabled)
                        {
                            locationProvider = locationManager.GetProvider(LocationManager.GpsProvider);
                        }

                        if (!isGPSEnabled && !isNetworkEnabled)
                        {
                            this.ViewModel.ReportError("Location Service Manager unavailable. Please check Settings -> Location Services.");
                            return;
                        }

                        var criteriaForLocationService = new Criteria
                        {
                            Accuracy = Accuracy.Medium
                        };
                        // GetBestProvider with enabled-only set to true is the fallback when
                        // GetProvider returned null.
                        locationProviderName = locationProvider != null ? locationProvider.Name : locationManager.GetBestProvider(criteriaForLocationService, true);
                        // The last known fix is drawn at once so the marker appears before the
                        // first update arrives.
                        var location = locationManager.GetLastKnownLocation(locationProviderName);
                        if (location != null)
                        {
                            this.OnLocationChanged(location);
                        }

                        // Asks for updates every 5000 ms with no minimum distance, delivered to
                        // OnLocationChanged.
                        locationManager.RequestLocationUpdates(locationProviderName, 5000, 0, this);
                    }
                }
                else
                {
                    if (currentLocation != null)
                    {
                        currentLocation.Remove();
                        currentLocation = null;
                    }
                    var locationManager = GetSystemService(Context.LocationService) as LocationManager;
                    if (locationManager != null)
                    {
                        locationManager.RemoveUpdates(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while enabling or disabling location is logged and swallowed,
                // leaving the map usable without the location marker.
                Log.Error($"{"Unable to configure Location Manager"} : {ex.Message}", ex);
            }
        }

        #region
        /// <summary>
        /// Adapter that exposes one asset to the clustering library. It copies the coordinates and
        /// Id at construction and keeps the asset for Title.
        /// </summary>
        public class ClusterItem : Java.Lang.Object, IClusterItem
        {
            private readonly AssetWithGpsLocation assetInfo;
            LatLng position;
            private double latitude;
            private double longitude;

            public ClusterItem(AssetWithGpsLocation assetWithGpsLocation)
            {
                this.assetInfo = assetWithGpsLocation;
                this.latitude = assetWithGpsLocation.Latitude;
                this.longitude = assetWithGpsLocation.Longitude;
                this.Id = assetWithGpsLocation.Id;
            }


            public LatLng Position
            {
                get
                {
                    // The position is built lazily from the copied coordinates. The setter can
                    // replace it, and later reads then return that value.
                    if (position == null)
                    {
                        position = new LatLng(latitude, longitude);
                    }
                    return position;
                }
                set
                {
                    position = value;
                }
            }

            /// <summary>
            /// The snippet repeats the title, so the default info window shows the UPC twice.
            /// </summary>
            public string Snippet
            {
                get
                {
                    return Title;
                }
            }

            public string Title
            {
                get
                {
                    // Falls back to "N/A" when either the asset or its UPC is missing.
                    if (this.assetInfo != null)
                    {
                        if (!string.IsNullOrEmpty(this.assetInfo.Upc))
                        {
                            return this.assetInfo.Upc;
                        }
                        return "N/A";
                    }
                    return "N/A";
                }
            }

            public int Id { get; private set; }
        }

        public class CustomAdapterForItems : Java.Lang.Object, GoogleMap.IInfoWindowAdapter
        {
            /// <summary>
            /// One inflated view is reused for every info window, and only its UPC text is updated
            /// each time.
            /// </summary>
            private readonly View contentsView;
            private readonly AssetsMapView mapView;

            public CustomAdapterForItems(AssetsMapView root)
            {
                this.mapView = root;

                this.contentsView = root.LayoutInflater.Inflate(Resource.Layout.asset_tags_map_info, null);
            }


            public View GetInfoContents(Marker marker)
            {
                var text = contentsView.FindViewById<TextView>(Resource.Id.txtAssetUpc);
                // The text comes from ClickedMarker, not from the marker argument. The text is
                // left as it was when no item click has been recorded.
                if (text != null && this.mapView.ClickedMarker != null)
                {
                    text.Text = this.mapView.ClickedMarker.Title;
                }

                return contentsView;
            }

            public View GetInfoWindow(Marker marker)
            {
                // Returning null keeps the default window frame and fills it from GetInfoContents.
                return null;
            }
        }

        public class CustomRenderer : DefaultClusterRenderer
        {
            public CustomRenderer(Context context, GoogleMap map, ClusterManager manager) : base(context, map, manager)
            {
            }

            /// <summary>
            /// The JNI handle constructor lets Xamarin wrap a renderer instance created from the
            /// Java side.
            /// </summary>
            protected CustomRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
        #endregion
    }
}
