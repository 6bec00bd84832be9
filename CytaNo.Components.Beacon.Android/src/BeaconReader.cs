/*
 * Scans for Bluetooth beacons through the AltBeacon BeaconManager and turns its callbacks into
 * TagsRead and RegionEntered events. Connect binds the manager with this object as consumer, and
 * the manager's OnBeaconServiceConnect callback is what marks the reader connected, so commands
 * must wait for it. InitializeForRead or InitializeForFind fills the shared region list and claims
 * the single command slot. StartReading ranges those regions, StartRegionsMonitoring monitors
 * them, and EndCommand stops both and clears the list. Event handlers, the command flag and the
 * two ignore flags are guarded by lockObject, and handlers are invoked outside it.
 */
using System;
using System.Collections.Generic;
using AltBeaconOrg.BoundBeacon;
using Android.Content;
using Android.Util;
using Exception = System.Exception;


namespace CytaNo.Components.Beacon.Android
{
    public class BeaconReader : Java.Lang.Object, IBeaconReader, IBeaconConsumer, IRangeNotifier, IMonitorNotifier
	{

		private const int ForegroundScanPeriod = 2000;
	    private const int ForegroundBetweenScanPeriod = 2000;
		private const int BackgroundScanPeriod = 200;
		private const int BackgroundBetweenScanPeriod = 200;

		private readonly Context applicationContext;
		/// <summary>
		/// Set only by OnBeaconServiceConnect and cleared only by Disconnect; read without the
		/// lock.
		/// </summary>
		private bool isConnected;
		/// <summary>
		/// True from InitializeForRead or InitializeForFind until EndCommand; a second Initialize
		/// call throws while it is set.
		/// </summary>
		private bool isCommandExecuting;
		private bool isReadingStarted;
		private bool isMonitoringStarted;
		private BeaconManager beaconManager;
		private EventHandler actionBegan;
		private EventHandler actionEnded;
		private EventHandler<BeaconReadEventArgs> tagsRead;
		private EventHandler<BeaconReadEventArgs> regionEntered;
        private EventHandler<BeaconReadErrorEventArgs> tagsReadError;
		private CustomReadParameters readParameters;
        private CustomFindParameters findParameters;
		private IBackgroundJobImitator backgroundJobImitator;
		private readonly object lockObject = new object();
        /// <summary>
        /// Regions built by the current Initialize call. The Start and Stop methods iterate it and
        /// EndCommand clears it, so Start calls made without a preceding Initialize act on an empty
        /// list. Capacity 5 is only the initial size.
        /// </summary>
        private readonly List<AltBeaconOrg.BoundBeacon.Region> regions = new List<AltBeaconOrg.BoundBeacon.Region>(5);
        /// <summary>
        /// Scan periods in milliseconds: 500 ms of scanning plus a 500 ms pause makes a cycle of
        /// about 1000 ms.
        /// </summary>
        private const int ForegroundScanPeriodInFindMode = 500;
        private const int ForegroundBetweenScanPeriodInFindMode = 500;
        private const int BackgroundScanPeriodInFindMode = 500;
        private const int BackgroundBetweenScanPeriodInFindMode = 500;
	    /// <summary>
	    /// When set, ranging or entry callbacks that still arrive after StopReading or
	    /// StopRegionsMonitoring are dropped.
	    /// </summary>
	    private bool ignoreBeaconReading;
	    private bool ignoreRegionMonitoring;
        /// <summary>
        /// Written by both the ranging and the region-entry callbacks without the lock; null until
        /// a beacon is first seen.
        /// </summary>
        private DateTime? lastBeaconReadTime;

        public BeaconReader(Context applicationContext, IBackgroundJobImitator backgroundJobImitator)
		{
			this.applicationContext = applicationContext;
			this.backgroundJobImitator = backgroundJobImitator;
		}

		public bool IsConnected => this.isConnected;

		public bool IsPermissionAllowed => true;

		public bool IsCommandExecuting
		{
			get
			{
				lock (lockObject) { return this.isCommandExecuting; }
			}
		}

	    public DateTime? LastBeaconReadTime => lastBeaconReadTime;

	    public event EventHandler ActionBegan
		{
			add
			{
				lock (this.lockObject)
					this.actionBegan += value;
			}
			remove
			{
				lock (this.lockObject)
					this.actionBegan -= value;
			}
		}

		public event EventHandler ActionEnded
		{
			add
			{
				lock (this.lockObject)
					this.actionEnded += value;
			}
			remove
			{
				lock (this.lockObject)
					this.actionEnded -= value;
			}
		}

		public event EventHandler<BeaconReadEventArgs> TagsRead
		{
			add
			{
				lock (this.lockObject)
					this.tagsRead += value;
			}
			remove
			{
				lock (this.lockObject)
					this.tagsRead -= value;
			}
		}

		public event EventHandler<BeaconReadEventArgs> RegionEntered
		{
			add
			{
				lock (this.lockObject)
					this.regionEntered += value;
			}
			remove
			{
				lock (this.lockObject)
					this.regionEntered -= value;
			}
		}

	    public event EventHandler<BeaconReadErrorEventArgs> TagsReadError
	    {
	        add
	        {
	            lock (this.lockObject)
	                this.tagsReadError += value;
	        }
	        remove
	        {
	            lock (this.lockObject)
	                this.tagsReadError -= value;
	        }
	    }

        /// <summary>
        /// Required by IBeaconConsumer; the manager binds its service through the application-level
        /// context rather than the context passed in.
        /// </summary>
        public Context ApplicationContext
		{
			get
			{
				return this.applicationContext.ApplicationContext;
			}
			private set
			{
			}
		}

		/// <summary>
		/// Called by BeaconManager during Bind and Unbind to attach its scanning service to the
		/// application context.
		/// </summary>
		public bool BindService(Intent intent, IServiceConnection serviceConnection, Bind flags)
		{
			return this.applicationContext.ApplicationContext.BindService(intent, serviceConnection, flags);
		}

		public void UnbindService(IServiceConnection serviceConnection)
		{
			this.applicationContext.ApplicationContext.UnbindService(serviceConnection);
		}

		/// <summary>
		/// Invoked by BeaconManager once its service is bound. This is the only place isConnected
		/// becomes true, so commands issued before this callback throw from EnsureIsConnected.
		/// </summary>
		public void OnBeaconServiceConnect()
		{
			SetReadingPeriodForRedMode();
			this.isConnected = true;
		}

	    public void Connect(object parameter)
	    {
	        if (this.isConnected)
	        {
	            throw new InvalidOperationException("already connected.");
	        }

	        try
	        {
	            beaconManager = BeaconManager.GetInstanceForApplication(this.applicationContext.ApplicationContext);
                var formatParser = new BeaconParser();
	            // The layout declares three identifiers and a power byte: Id1 spans bytes 4-19 (16
	            // bytes), and Id2 and Id3 take 2 bytes each. This is why DidRangeBeaconsInRegion
	            // can convert Id2 and Id3 to ushort.
	            formatParser.SetBeaconLayout("m:2-3=0215,i:4-19,i:20-21,i:22-23,p:24-24");
                beaconManager.BeaconParsers.Add(formatParser);
	            // Bind returns before the service connects; the connection completes later in
	            // OnBeaconServiceConnect.
	            beaconManager.Bind(this);
            }
	        catch (Exception e)
	        {
	            // Any partial binding is undone before rethrowing, so isConnected stays false and
	            // Connect can be called again.
	            Log.Error(this.GetType().Name,e.Message);
	            this.InternalDisconnect();
	            throw;
	        }
	    }

		public void Disconnect()
		{
			// Throws if OnBeaconServiceConnect has not run yet. A running command is not ended
			// here; EndCommand stops scanning and removes the notifiers.
			this.EnsureIsConnected();
			this.InternalDisconnect();
			this.isConnected = false;
		}

		public void InitializeForRead(ReadParameters parameters)
		{
			this.EnsureIsConnected();
			this.EnsureCommandIsNotExecuting();
			// Switches the manager to background mode before taking the lock, using the
			// beaconManager created by Connect.
			SetReadingPeriodForRedMode();

			lock (this.lockObject)
			{
				this.isCommandExecuting = true;
				this.readParameters = new CustomReadParameters();
				// Copies the caller's parameters into a CustomReadParameters instance kept for the
				// command.
				parameters.AssignTo(readParameters);

			    foreach (var beaconRegion in readParameters.BeaconReadParameters.Regions)
			    {
			        try
			        {
			            // The UUID string serves as the region's unique id, and Id2 and Id3 are
			            // null, so the region matches every major and minor under that UUID. A
			            // UUID that Identifier.Parse rejects is logged and skipped, and the
			            // remaining regions are still added.
			            var region = new AltBeaconOrg.BoundBeacon.Region(beaconRegion.UUID, Identifier.Parse(beaconRegion.UUID), null, null);
			            this.regions.Add(region);
			        }
			        catch (Exception e)
			        {
			            Log.Error("Region is not valid", e.Message);
			        }
                }

			    // Both notifiers are registered because read mode supports both ranging and region
			    // entry.
			    this.beaconManager.SetMonitorNotifier(this);
			    this.beaconManager.SetRangeNotifier(this);
			}
		}

	    public void InitializeForFind(FindParameters parameters)
	    {
	        this.EnsureIsConnected();
	        this.EnsureCommandIsNotExecuting();
	        this.SetReadingPeriodForFindMode();

	        lock (this.lockObject)
	        {
	            this.isCommandExecuting = true;
	            this.findParameters = new CustomFindParameters();
	            parameters.AssignTo(findParameters);

	            foreach (var beaconRegion in findParameters.BeaconFindParameters.Regions)
	            {
	                try
	                {
	                    // Each region gets a fresh GUID as its unique id. With Minor set, the
	                    // region matches one exact beacon. Without it, the region matches every
	                    // minor under that UUID and major; for example, major 3 with no minor
	                    // matches minors 1, 2 and so on.
	                    var region = beaconRegion.Minor.HasValue
	                        ? new AltBeaconOrg.BoundBeacon.Region(Guid.NewGuid().ToString(), Identifier.Parse(beaconRegion.UUID),
	                            Identifier.FromInt(beaconRegion.Major), Identifier.FromInt(beaconRegion.Minor.Value))
	                        : new AltBeaconOrg.BoundBeacon.Region(Guid.NewGuid().ToString(), Identifier.Parse(beaconRegion.UUID),
	                            Identifier.FromInt(beaconRegion.Major), null);
	                    this.regions.Add(region);
	                }
	                catch (Exception e)
	                {
	                    Log.Error("Region is not valid", e.Message);
	                }
	            }

                // Only the range notifier is registered here, so find results arrive through
                // TagsRead.
                this.beaconManager.SetRangeNotifier(this);
	        }
	    }

	    public void StartRegionsMonitoring()
	    {
	        lock (this.lockObject)
	        {
	            // The ignore flag is cleared before the connection check, so it is reset even when
	            // the call then throws.
	            this.ignoreRegionMonitoring = false;
	        }

	        this.EnsureIsConnected();

	        // Repeated calls while monitoring is active only clear the ignore flag, and
	        // ActionBegan is raised once per start.
	        if (!isMonitoringStarted)
	        {
	            this.isMonitoringStarted = true;
	            // Each StartBackgroundJob here is paired with the StopBackgroundJob in
	            // StopRegionsMonitoring.
	            this.backgroundJobImitator?.StartBackgroundJob();
                foreach (var region in regions)
	            {
	                beaconManager.StartMonitoringBeaconsInRegion(region);
	            }

	            this.OnActionBegan();
	        }
	    }

	    public void StopRegionsMonitoring()
	    {
	        lock (this.lockObject)
	        {
	            // Set first so that entry callbacks arriving during or after the stop are dropped.
	            this.ignoreRegionMonitoring = true;
	        }

	        // Does nothing if monitoring was never started or if InternalDisconnect has cleared
	        // the manager.
	        if (this.isMonitoringStarted && this.beaconManager != null)
	        {
	            this.backgroundJobImitator?.StopBackgroundJob();
	            foreach (var region in regions)
	            {
	                beaconManager.StopMonitoringBeaconsInRegion(region);
	            }
                
	            this.isMonitoringStarted = false;

	            this.OnActionEnded();
	        }
	    }

		public void StartReading()
		{
			lock (this.lockObject)
			{
				this.ignoreBeaconReading = false;
			}

            this.EnsureIsConnected();

			// Ranges every region from the last Initialize call. With an empty list nothing is
			// ranged, but ActionBegan is still raised.
			if (!isReadingStarted)
			{
				this.isReadingStarted = true;
				this.backgroundJobImitator?.StartBackgroundJob();
                foreach (var region in regions)
                {
                    beaconManager.StartRangingBeaconsInRegion(region);
                }

                this.OnActionBegan();
			}
		}

		public void StopReading()
		{
			lock (this.lockObject)
			{
				// Set first so that range callbacks arriving during or after the stop are dropped.
				this.ignoreBeaconReading = true;
			}

            if (this.isReadingStarted && this.beaconManager != null)
			{
				this.backgroundJobImitator?.StopBackgroundJob();
                foreach (var region in regions)
			    {
			        beaconManager.StopRangingBeaconsInRegion(region);
			    }
				this.isReadingStarted = false;

				this.OnActionEnded();
			}
		}

	    public void EndCommand()
	    {
	        // Stops reading before monitoring; each call does nothing if its mode was not started,
	        // so EndCommand also works when only one mode ran.
	        this.StopReading();
	        this.StopRegionsMonitoring();
	        lock (this.lockObject)
	        {
	            if (this.isCommandExecuting)
	            {
	                this.isCommandExecuting = false;
	                // Regions and notifiers are cleared only while the manager exists; otherwise
	                // the list keeps its regions into the next Initialize call.
	                if (this.beaconManager != null)
	                {
                        regions.Clear();
	                    beaconManager.SetRangeNotifier(null);
                        beaconManager.SetMonitorNotifier(null);
	                }
	            }
	        }
	    }

	    public void DidRangeBeaconsInRegion(ICollection<AltBeaconOrg.BoundBeacon.Beacon> beacons, AltBeaconOrg.BoundBeacon.Region region)
	    {
	        // Only the ignore check runs under the lock; building devices and raising TagsRead
	        // happen outside it.
	        lock (this.lockObject)
	        {
	            if (this.ignoreBeaconReading)
	            {
	                return;
	            }
	        }

	        if (beacons != null)
	        {
	            var devices = new List<IBeaconDevice>();

	            // An empty range result still raises TagsRead with an empty list, but it leaves
	            // lastBeaconReadTime unchanged.
	            if (beacons.Count > 0)
	            {
	                this.lastBeaconReadTime = DateTime.Now;
	            }

	            foreach (var beacon in beacons)
	            {
	                // Id2 and Id3 are the 2-byte fields of the parser layout, so they fit in a
	                // ushort. Example: a beacon 3.2 m away becomes a device with its Id2 and Id3
	                // values, distance 3.2 and Proximity.Normal.
	                devices.Add(new BeaconDevice(Convert.ToUInt16(beacon.Id2.ToInt()), Convert.ToUInt16(beacon.Id3.ToInt()),
	                    beacon.Distance, beacon.Rssi, this.ConvertToProximity(beacon.Distance), beacon.Id1.ToUuidString()));
	            }

	            this.OnBeaconRead(devices);
	        }
	    }

	    /// <summary>
	    /// Required by IMonitorNotifier; region state changes are not reported.
	    /// </summary>
	    public void DidDetermineStateForRegion(int state, AltBeaconOrg.BoundBeacon.Region region)
	    {
	    }

	    public void DidEnterRegion(AltBeaconOrg.BoundBeacon.Region beacon)
	    {
	        // Updated before the ignore check, so the time advances even while monitoring is being
	        // ignored.
	        this.lastBeaconReadTime = DateTime.Now;

	        lock (this.lockObject)
	        {
	            if (this.ignoreRegionMonitoring)
	            {
	                return;
	            }
	        }

	        if (beacon != null)
	        {
	            var devices = new List<IBeaconDevice>();
	            // Regions from InitializeForRead have null Id2 and Id3, which are reported here as
	            // 0. Distance and RSSI are 0, and ConvertToProximity(0) yields Near.
	            devices.Add(new BeaconDevice(beacon.Id2 == null ? (ushort)0 : Convert.ToUInt16(beacon.Id2.ToInt()),
	                beacon.Id3 == null ? (ushort)0 : Convert.ToUInt16(beacon.Id3.ToInt()), 0, 0,
	                this.ConvertToProximity(0), beacon.Id1.ToUuidString()));
                
	            this.OnRegionEntered(devices);
	        }
	    }

	    /// <summary>
	    /// Required by IMonitorNotifier; region exits are not reported.
	    /// </summary>
	    public void DidExitRegion(AltBeaconOrg.BoundBeacon.Region region)
	    {
	    }

	    protected override void Dispose(bool disposing)
		{
			// Unbinds from the manager before the Java peer is released.
			this.InternalDisconnect();
			base.Dispose(disposing);
		}

		private void EnsureIsConnected()
		{
			if (!this.isConnected)
				throw new InvalidOperationException("Cannot execute command: the location manager is not configured.");
		}

		private void EnsureCommandIsNotExecuting()
		{
			lock (this.lockObject)
			{
				if (this.isCommandExecuting)
					throw new InvalidOperationException("Cannot execute command: the location manager is executing for another command.");
			}
		}

		private void InternalDisconnect()
		{
			// Unbinds and drops the manager only while it is still bound to this consumer.
			if (this.beaconManager != null && this.beaconManager.IsBound(this))
			{
				this.beaconManager.Unbind(this);
				this.beaconManager = null;
			}
		}

		private void OnBeaconRead(List<IBeaconDevice> devices)
		{
			// Copies the delegate under the lock and invokes it outside the lock, so a slow
			// handler does not hold up other threads waiting on lockObject.
			EventHandler<BeaconReadEventArgs> handler;
			lock (this.lockObject)
				handler = this.tagsRead;
			if (handler != null)
			{
				var eventArgs = new BeaconReadEventArgs(devices);
				handler(this, eventArgs);
			}
        }

	    private void OnRegionEntered(List<IBeaconDevice> devices)
	    {
	        EventHandler<BeaconReadEventArgs> handler;
	        lock (this.lockObject)
	            handler = this.regionEntered;
	        if (handler != null)
	        {
	            var eventArgs = new BeaconReadEventArgs(devices);
	            handler(this, eventArgs);
	        }
	    }

		private void OnActionBegan()
		{
			EventHandler handler;
			lock (this.lockObject)
				handler = this.actionBegan;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		private void OnActionEnded()
		{
			EventHandler handler;
			lock (this.lockObject)
				handler = this.actionEnded;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

	    private Proximity ConvertToProximity(double distance)
	    {
	        // Distances up to 0.5 m are Near, above 0.5 m up to 10 m are Normal, and above 10 m
	        // are Far; for example, 0.5 gives Near, 10 gives Normal and 10.01 gives Far. Negative
	        // values also fall in Near, and only NaN, which fails every comparison, reaches
	        // Unknown.
	        return distance <= 0.5 ? Proximity.Near :
	            distance > 0.5 && distance <= 10 ? Proximity.Normal :
	            distance > 10 ? Proximity.Far : Proximity.Unknown;
        }

        /// <summary>
        /// Sets 500 ms scan and between-scan periods for both foreground and background, then
        /// UpdateScanPeriods applies them to the running manager.
        /// </summary>
        private void SetReadingPeriodForFindMode()
	    {
	        lock (this.lockObject)
	        {
	            beaconManager.SetForegroundScanPeriod(ForegroundScanPeriodInFindMode);
	            beaconManager.SetForegroundBetweenScanPeriod(ForegroundBetweenScanPeriodInFindMode);

	            beaconManager.SetBackgroundScanPeriod(BackgroundScanPeriodInFindMode);
	            beaconManager.SetBackgroundBetweenScanPeriod(BackgroundBetweenScanPeriodInFindMode);
	            beaconManager.UpdateScanPeriods();
	        }
	    }

	    /// <summary>
	    /// Puts the manager in background mode with the same 500 ms background periods used in find
	    /// mode. It is called when the service connects and before each read initialization.
	    /// </summary>
	    private void SetReadingPeriodForRedMode()
	    {
	        lock (this.lockObject)
	        {
	            beaconManager.SetBackgroundScanPeriod(BackgroundScanPeriodInFindMode);
	            beaconManager.SetBackgroundBetweenScanPeriod(BackgroundBetweenScanPeriodInFindMode);
	            beaconManager.SetBackgroundMode(true);
	            beaconManager.UpdateScanPeriods();
            }
	    }
    }
}
