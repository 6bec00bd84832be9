/*
 * Tests the tag-reader plug-in and the beacon reader against data read from files. The constructor
 * writes a sled file of three EPCs with RSSI values and a barcode line, then points
 * DRABELIX_SLED_FILE at it. RFID tests load the plug-in through a fresh plug-in manager, create
 * and connect a reader, set up a read or find, and pull the trigger once, collecting TagsRead
 * until ActionEnded. Beacon tests build their reader straight from the Android factory. Dispose
 * disconnects every reader still connected and deletes the sled file; the Devices collection keeps
 * these tests from running in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Plugins;
using CytaNo.Components.Beacon;
using CytaNo.Components.TagReader;
using DrabeLix.Plugins.TagReader;
using TagReader.Cynenia1128.Android;
using Xunit;
using BeaconReaderFactory = CytaNo.Components.Beacon.Android.BeaconReaderFactory;
using FindParameters = CytaNo.Components.TagReader.FindParameters;
using PluginEnums = DrabeLix.Plugins.TagReader.Enums;

namespace DrabeLix.Tests
{
    /// <summary>
    /// The RFID sled (binding Com.UK.Cynenia.Rfid.Asciiprotocol over the sled stand-in, reader TagReader.Cynenia1128.Android, plug-in DrabeLix.Plugins.TagReader.Droid) and the beacon
    /// reader (CytaNo.Components.Beacon.Android), fed from files.
    /// </summary>
    [Collection("Devices")]
    public class ReaderTests : IDisposable,
        IMvxServiceConsumer<ITagReaderFactory>, IMvxServiceProducer<IMvxPluginManager>, IMvxServiceProducer<IMvxAndroidCurrentTopActivity>
    {
        /// <summary>
        /// Written to the sled file in this order, which the inventory test expects back unchanged.
        /// </summary>
        private static readonly string[] Epcs = { "E2801160600002040000A1B2", "E2801160600002040000A1B3", "E2801160600002040000A1B4" };
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temporary sled
        /// file.
        /// </summary>
        private readonly string sledFile = Path.GetTempFileName();
        /// <summary>
        /// Readers are recorded as they are created, so Dispose can disconnect them even after a
        /// failed assertion.
        /// </summary>
        private readonly List<IReader> readers = new List<IReader>();

        public ReaderTests()
        {
            // Each tag line is an EPC and its RSSI separated by a space; the inventory test shows
            // that the header and barcode lines yield no RFID tags.
            File.WriteAllLines(sledFile, new[]
            {
                "# EPC RSSI",
                Epcs[0] + " -55",
                Epcs[1] + " -61",
                Epcs[2] + " -70",
                "barcode 5012345678900",
            });
            // Set per instance, so each test's reader reads that test's file.
            Environment.SetEnvironmentVariable("DRABELIX_SLED_FILE", sledFile);
        }

        public void Dispose()
        {
            // Only connected readers are disconnected, so a reader whose Connect failed is
            // skipped.
            foreach (var reader in readers.Where(r => r.IsConnected))
            {
                reader.Disconnect();
            }

            File.Delete(sledFile);
        }

        /// <summary>
        /// Gives the plug-in a current top activity; LoadPlugin registers it before the loader
        /// runs.
        /// </summary>
        private sealed class TopActivity : IMvxAndroidCurrentTopActivity
        {
            public Activity Activity { get; } = new Activity();
        }

        /// <summary>
        /// TransmitPower defaults to 25, and every other setting keeps its type's default unless a
        /// test sets it.
        /// </summary>
        private sealed class Settings : ICyneniaReaderSettings
        {
            public int TransmitPower { get; set; } = 25;
            public bool EnableFilter { get; set; }
            public PluginEnums.DataBank Bank { get; set; }
            public string Data { get; set; }
            public int Length { get; set; }
            public int Offset { get; set; }
            public PluginEnums.SelectAction Action { get; set; }
            public PluginEnums.SelectTarget Target { get; set; }
            public int QAlgorithm { get; set; }
            public int QValue { get; set; }
            public int QuerySelect { get; set; }
            public int QuerySession { get; set; }
            public int QueryTarget { get; set; }
            public bool ControlTagReaderThroughtProgram { get; set; }
            public bool ScanBarcodeOnSingleTriggerPull { get; set; }
            public bool BarcodeOnlyModeForAssociation { get; set; }
            public bool BarcodeOnlyModeForInventory { get; set; }
        }

        /// <summary>The plug-in as the app loads it: DrabeLix.Plugins.TagReader's loader through the plug-in manager.</summary>
        private ITagReaderFactory LoadPlugin()
        {
            // A fresh manager and top activity are registered before EnsureLoaded, which needs
            // both in the registry.
            this.RegisterServiceInstance<IMvxPluginManager>(new MvxPluginManager());
            this.RegisterServiceInstance<IMvxAndroidCurrentTopActivity>(new TopActivity());
            PluginLoader.Instance.EnsureLoaded();
            return this.GetService<ITagReaderFactory>();
        }

        private IReader Connect(ITagReaderFactory service)
        {
            var reader = service.GetFactory().CreateReader();
            // Added to the list before Connect, so a reader is tracked even if connecting throws.
            readers.Add(reader);
            reader.Connect(null);
            return reader;
        }

        /// <summary>Pulls the trigger once and returns what the reader reported until it was released.</summary>
        private static List<ITag> PullTrigger(IReader reader)
        {
            var tags = new List<ITag>();
            var released = new ManualResetEventSlim();
            // The list is locked because TagsRead may be raised on a thread other than the one
            // waiting.
            EventHandler<TagsReadEventArgs> read = (s, e) => { lock (tags) tags.AddRange(e.Tags); };
            EventHandler ended = (s, e) => released.Set();
            reader.TagsRead += read;
            reader.ActionEnded += ended;
            // One press starts an action that the reader ends by itself under the switch mode set
            // earlier; the wait gives up after 5000 ms with the message.
            reader.SwitchSinglePressCommand();
            Assert.True(released.Wait(5000), "the trigger was not released");
            // Handlers are removed so a later pull on the same reader does not add to this list.
            reader.TagsRead -= read;
            reader.ActionEnded -= ended;
            return tags;
        }

        [Fact]
        public void InventoryCountsTheTagsTheSledSees()
        {
            var service = LoadPlugin();
            var reader = Connect(service);

            reader.BeginRead(service.GetDefaultReadParametersFor1128Reader(false, true, new Settings()));
            reader.SetSwitchMode(SwitchMode.InventoryThenOff);
            var tags = PullTrigger(reader);

            // All three EPCs come back in file order, and the barcode line adds no tag.
            Assert.Equal(Epcs, tags.Select(t => t.ID).ToArray());
            // The second tag's RSSI is the -61 from its line in the sled file, read through the
            // RfidTag cast.
            Assert.Equal(-61, ((RfidTag)tags[1]).Rssi);
        }

        [Fact]
        public void BarcodeScanReadsTheBarcodeTheSledSees()
        {
            var service = LoadPlugin();
            var reader = Connect(service);

            reader.BeginRead(service.GetDefaultReadParametersFor1128Reader(true, false, new Settings()));
            reader.SetSwitchMode(SwitchMode.BarcodeThenOff);

            // In barcode mode the reported ID is the barcode line's number, and none of the EPCs
            // appear.
            Assert.Equal(new[] { "5012345678900" }, PullTrigger(reader).Select(t => t.ID).ToArray());
        }

        /// <summary>Starts finding the second tag, as the asset's find readout does.</summary>
        private IReader FindOneTag()
        {
            var service = LoadPlugin();
            var reader = Connect(service);
            var find = new FindParameters();
            // Only the second EPC is searched for, with filtering on through EnableFilter.
            find.RfidParameters.EpcList = new[] { Epcs[1] };
            find.RfidParameters.AllowRfidTags = true;
            reader.BeginFind(service.GetDefaultFindParametersFor1128Reader(find, new Settings { EnableFilter = true }));
            return reader;
        }

        [Fact]
        public void FindingOneTagSelectsItOnTheSled()
        {
            var reader = FindOneTag();

            // Of the three tags in the file, only the searched one is reported.
            Assert.Equal(new[] { Epcs[1] }, PullTrigger(reader).Select(t => t.ID).ToArray());
        }

        [Fact]
        public void AHeldTriggerReadsAgainUntilItIsReleased()
        {
            var reader = FindOneTag();
            var rssi = new List<double?>();
            var released = new ManualResetEventSlim();
            reader.TagsRead += (s, e) => { lock (rssi) rssi.AddRange(e.Tags.Select(t => ((RfidTag)t).Rssi)); };
            reader.ActionEnded += (s, e) => released.Set();

            // The trigger is held for one second on a pool thread; after 500 ms the file is
            // rewritten, so the first report carries -61 and a later report -48, which shows reads
            // repeat while the trigger is held.
            ThreadPool.QueueUserWorkItem(_ => CyneniaSled.SledDevice.Current.PullTrigger(false, TimeSpan.FromSeconds(1)));
            Thread.Sleep(500);
            File.WriteAllText(sledFile, Epcs[1] + " -48");

            Assert.True(released.Wait(5000), "the trigger was not released");
            Assert.Equal(-61, rssi.First());
            Assert.Equal(-48, rssi.Last());
        }

        [Fact]
        public void FilterSettingsBecomeTheSelect()
        {
            var service = LoadPlugin();
            var find = new FindParameters();
            find.RfidParameters.EpcList = new[] { Epcs[0] };
            var settings = new Settings
            {
                EnableFilter = true, Data = "E280", Length = 16, Offset = 32,
                Bank = PluginEnums.DataBank.User, Action = PluginEnums.SelectAction.DeassertSetB_AssertSetA, Target = PluginEnums.SelectTarget.S2,
            };

            // The cast reaches the reader-specific parameters, where each plug-in enum value
            // reappears as the reader enum value of the same name.
            var rfid = ((CustomFindParameters)service.GetDefaultFindParametersFor1128Reader(find, settings)).CustomRfidParameters;

            Assert.False(rfid.MustInventoryOnly);
            Assert.Equal(TagReader.Cynenia1128.Android.DataBank.User, rfid.SelectBank);
            Assert.Equal(TagReader.Cynenia1128.Android.SelectAction.DeassertSetB_AssertSetA, rfid.SelectAction);
            Assert.Equal(TagReader.Cynenia1128.Android.SelectTarget.S2, rfid.SelectTarget);
        }

        [Fact]
        public void ASecondReadWhileReadingIsRefused()
        {
            var service = LoadPlugin();
            var reader = Connect(service);
            var parameters = service.GetDefaultReadParametersFor1128Reader(false, true, new Settings());
            reader.BeginRead(parameters);

            // A second BeginRead while the first read is active throws instead of starting another
            // read.
            Assert.Throws<InvalidOperationException>(() => reader.BeginRead(parameters));
        }

        [Fact]
        public void RegionMonitoringStartsAgainAfterTheCommandEnds()
        {
            // Built directly from the Android factory with the application context, not through
            // the plug-in.
            var reader = new BeaconReaderFactory(Application.Context).CreateReader(null);
            var began = 0;
            reader.ActionBegan += (s, e) => began++;
            var parameters = new CytaNo.Components.Beacon.ReadParameters
            {
                BeaconReadParameters = new BeaconReadParameters(new List<IBeaconRegion> { new BeaconRegion { UUID = "2f234454-cf6d-4a0f-adf2-f4911ba9ffa6" } }),
            };
            try
            {
                reader.Connect(null);
                // Connecting can finish later, so this waits up to 5000 ms without checking
                // whether it succeeded.
                SpinWait.SpinUntil(() => reader.IsConnected, 5000);
                reader.InitializeForRead(parameters);
                reader.StartRegionsMonitoring();
                // Ending the command between the two starts is what lets the second start raise
                // ActionBegan again, making the count 2.
                reader.EndCommand();

                reader.InitializeForRead(parameters);
                reader.StartRegionsMonitoring();

                Assert.Equal(2, began);
            }
            finally
            {
                // Runs even after a failed assertion, so monitoring stops and the reader
                // disconnects.
                reader.EndCommand();
                reader.Disconnect();
            }
        }

        [Fact]
        public void BeaconReadingReportsTheBeaconsInTheFile()
        {
            var beacons = Path.GetTempFileName();
            // Only the first UUID matches the monitored region; its first two numbers come back as
            // Major 7 and Minor 12, and the second line's beacon must not be reported.
            File.WriteAllLines(beacons, new[] { "2f234454-cf6d-4a0f-adf2-f4911ba9ffa6,7,12,3,-64", "11111111-2222-3333-4444-555555555555,1,1,1,-50" });
            Environment.SetEnvironmentVariable("DRABELIX_BEACONS_FILE", beacons);
            var reader = new BeaconReaderFactory(Application.Context).CreateReader(null);
            var read = new List<IBeaconDevice>();
            var seen = new ManualResetEventSlim();
            // Reports with no beacons are ignored, so the event is set only once a beacon arrives.
            reader.TagsRead += (s, e) => { if (e.BeaconDevices.Count > 0) { read.AddRange(e.BeaconDevices); seen.Set(); } };
            try
            {
                reader.Connect(null);
                SpinWait.SpinUntil(() => reader.IsConnected, 5000);
                reader.InitializeForRead(new CytaNo.Components.Beacon.ReadParameters
                {
                    BeaconReadParameters = new BeaconReadParameters(new List<IBeaconRegion> { new BeaconRegion { UUID = "2f234454-cf6d-4a0f-adf2-f4911ba9ffa6" } }),
                });
                reader.StartReading();

                // Ranging gets up to 10 seconds before the test fails with the message.
                Assert.True(seen.Wait(10000), "no beacon was ranged");
                var beacon = read.First();
                Assert.Equal((ushort)7, beacon.Major);
                Assert.Equal((ushort)12, beacon.Minor);
                Assert.Equal(Proximity.Normal, beacon.Proximity);
                Assert.DoesNotContain(read, b => b.ProximityUUID.StartsWith("11111111"));
            }
            finally
            {
                reader.EndCommand();
                reader.Disconnect();
                // The beacon file is deleted in the same finally block, after the reader has
                // disconnected.
                File.Delete(beacons);
            }
        }
    }
}
