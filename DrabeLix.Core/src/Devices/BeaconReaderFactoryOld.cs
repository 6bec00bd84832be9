/*
 * A process-wide singleton that wraps one beacon reader, configures it with regions built from the
 * cached beacon devices, and passes the reader's four events on to assignable callback properties.
 * The first access to Instance runs the constructor, which resolves the MvvmCross IBeaconFactory
 * service, creates the reader and subscribes to its events; every other member assumes this
 * succeeded. BeginReading, BeginFinding, Connect and Disconnect each call EndCommand first, so the
 * reader's current command ends before a new one is issued. Most failures are logged and swallowed
 * rather than thrown, while Connect reports them as false.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cirrious.MvvmCross;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using CytaNo.Components.Beacon;
using BeaconDevice = DrabeLix.Common.Entities.BeaconDevice;
using DrabeLix.Common;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.Beacon;

namespace DrabeLix.Core.Devices
{
    public sealed class BeaconReaderFactoryOld: IBleReaderFactory, IMvxServiceConsumer<IBeaconFactory>
    {
        public const int MaxBleRangingRadiusInMeeters = 30;

        private static readonly ILog Log = DrabeLix.Common.LogManager.GetLogger(typeof(BeaconReaderFactoryOld));
        private static readonly object Locker = new object();

        /// <summary>
        /// Created lazily by Instance and never reset, so one reader serves the whole process.
        /// </summary>
        private static BeaconReaderFactoryOld instance;

        private IBeaconFactory service;
        private IBeaconReader reader;
        /// <summary>
        /// Changed only by StartBeaconsReading and StopBeaconsReading, and only after the reader
        /// call returns without throwing.
        /// </summary>
        private bool readingIsStarted;
        
        private BeaconReaderFactoryOld()
        {           
            Initialize();
        }

        public static BeaconReaderFactoryOld Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each building one.
                // If the constructor throws, instance stays null and the next access tries again.
                if (instance == null)
                {
                    lock (Locker)
                    {
                        if (instance == null)
                        {
                            instance = new BeaconReaderFactoryOld();
                        }
                    }
                }

                return instance;
            }
        }

        public int FindMeTimeout
        {
            get { return FindMe.FindMeGapTimeoutSec; }
        }

        public Action<object, BeaconReadEventArgs> OnBeaconReaderTagsRead { get; set; }

        public Action<object, BeaconReadErrorEventArgs> OnBeaconReaderError { get; set; }

        public Action<object, EventArgs> OnBeaconReaderTagsReadStarted { get; set; }

        public Action<object, EventArgs> OnBeaconReaderTagsReadCompleted { get; set; }

        public IBeaconReader Reader
        {
            get { return reader; }
        }

        public bool Supported
        {
            // Reads the service directly, while IsConnected and CanStartBeaconsReading go through
            // the reader.
            get { return this.service.Supported; }
        }

        public bool IsConnected
        {
            get { return Reader.IsConnected; }
        }

        public bool CanStartBeaconsReading
        {
            // Same test as IsConnected, so starting is gated only on the reader being connected.
            get { return Reader.IsConnected; }
        }

        public bool ReadingIsStarted
        {
            get { return readingIsStarted; }
        }

        public async Task BeginReading()
        {
            try
            {
                // EndCommand catches its own exceptions, so the new command is set up even if
                // ending the previous one failed.
                await EndCommand();

                // The nested initializer has no new, so it sets Regions on the
                // BeaconReadParameters object that ReadParameters already holds; if that object
                // were null the exception would be caught and logged below.
                ReadParameters readParameters = new ReadParameters
                {
                    BeaconReadParameters =
                    {
                        Regions = new List<IBeaconRegion>()
                    }
                };

                BeaconDevice[] devices = BeaconsCache.Instance.Devices;

                if (devices != null)
                {
                    foreach (BeaconDevice device in devices)
                    {
                        // Passes null as the id. Devices for which ToBeaconRegion returns null are
                        // left out, so a null or empty cache gives the reader an empty region
                        // list.
                        IBeaconRegion region = BeaconReaderFactory.ToBeaconRegion(device, null);

                        if (region != null)
                        {
                            readParameters.BeaconReadParameters.Regions.Add(region);
                        }
                    }
                }

                reader.InitializeForRead(readParameters);                
            }            
            catch (Exception ex)
            {
                Log.Error("Unable to start reading data from Beacon devices.: " + ex.Message, ex);
            }
        }

        public async Task BeginFinding(string[] beaconIDs)
        {
            try
            {
                await EndCommand();

                FindParameters findParameters = new FindParameters
                {
                    BeaconFindParameters =
                    {
                        Regions = new List<IBeaconRegion>()
                    }
                };

                BeaconDevice[] devices = BeaconsCache.Instance.Devices;

                if (devices != null)
                {
                    foreach (BeaconDevice device in devices)
                    {
                        // Pairs each device with each non-empty id. For example, 3 devices and 2
                        // ids give up to 6 regions, and null or empty ids are skipped.
                        foreach (String beaconId in beaconIDs)
                        {
                            if (!string.IsNullOrEmpty(beaconId))
                            {
                                IBeaconRegion region = BeaconReaderFactory.ToBeaconRegion(device, beaconId);

                                if (region != null)
                                {
                                    findParameters.BeaconFindParameters.Regions.Add(region);
                                }
                            }
                        }
                    }
                }

                reader.InitializeForFind(findParameters);
            }
            catch (Exception ex)
            {
                Log.Error("Unable to start reading data from Beacon devices.: " + ex.Message, ex);
            }
        }

        public async Task EndCommand()
        {
            try
            {
                // The method has no await, so it runs synchronously and returns an already
                // completed task.
                reader.EndCommand();
            }
            catch (Exception ex)
            {
                Log.Error("Unable to stop reading data from Beacon devices.: " + ex.Message, ex);
            }
        }

        public async Task StartBeaconsReading()
        {
            try
            {
                // Runs before the connection check, so the range filter is updated even when
                // reading does not start.
                BeaconReaderFactory.Instance.UpdateBeaconRangeFilter();
                if (CanStartBeaconsReading)
                {
                    this.Reader.StartReading();
                    // Set only after StartReading returns. If it throws, the flag keeps its old
                    // value and the error is only logged.
                    readingIsStarted = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to start tag reading.: " + ex.Message, ex);
            }
        }

        public async Task StopBeaconsReading()
        {
            try
            {
                this.Reader.StopReading();
                // Cleared only when StopReading succeeds. On an exception the flag stays true.
                readingIsStarted = false;
            }
            catch (Exception ex)
            {
                Log.Error("Unable to stop tag reading.: " + ex.Message, ex);
            }
        }

        public async Task<bool> Connect(string address)
        {
            try
            {
                // Any exception, from EndCommand's caller side or from Connect, gives false
                // without logging. True only means the Connect call returned without throwing.
                await EndCommand();
                Reader.Connect(address);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task Disconnect()
        {
            try
            {
                await EndCommand();

                Reader.Disconnect();
            }
            catch (Exception ex)
            {
                Log.Error("Beacon. Error occured during disconnect process.: " + ex.Message, ex);
            }
        }

        private void Initialize()
        {
            service = this.GetService<IBeaconFactory>();

            // The reader is created once, with BackgroundJobImitator.Instance passed to
            // CreateReader.
            reader = service.GetFactory().CreateReader(BackgroundJobImitator.Instance);
            // These subscriptions are never removed, which matches the singleton living for the
            // whole process.
            reader.TagsRead += BeaconReaderTagsRead;
            reader.TagsReadError += BeaconReaderError;
            reader.ActionBegan += BeaconReaderTagsReadStarted;
            reader.ActionEnded += BeaconReaderTagsReadCompleted;
        }

        private void BeaconReaderTagsRead(object sender, BeaconReadEventArgs e)
        {
            Action<object, BeaconReadEventArgs> handler;

            // The delegate is copied under the lock and called outside it. Replacing the property
            // with null after the check cannot cause a null call, and the handler does not run
            // while holding Locker.
            lock (Locker)
            {
                handler = OnBeaconReaderTagsRead;
            }            

            if (handler != null)
            {            
                handler(sender, e);
            }
        }

        private void BeaconReaderError(object sender, BeaconReadErrorEventArgs e)
        {
            Action<object, BeaconReadErrorEventArgs> handler;

            // Same copy-then-invoke pattern as BeaconReaderTagsRead, here for error events.
            lock (Locker)
            {
                handler = OnBeaconReaderError;
            }

            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void BeaconReaderTagsReadStarted(object sender, EventArgs e)
        {
            Action<object, EventArgs> handler;

            // Same copy-then-invoke pattern, raised when the reader reports that an action began.
            lock (Locker)
            {
                handler = OnBeaconReaderTagsReadStarted;
            }  

            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void BeaconReaderTagsReadCompleted(object sender, EventArgs e)
        {
            Action<object, EventArgs> handler;

            // Same copy-then-invoke pattern, raised when the reader reports that an action ended.
            lock (Locker)
            {
                handler = OnBeaconReaderTagsReadCompleted;
            }                

            if (handler != null)
            {                
                handler(sender, e);
            }
        }
    }
}
