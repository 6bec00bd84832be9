/*
 * Each test gets a new data folder, loads the SQLite, thread utils and device UID plugins, and
 * creates the Dictionary table. The sync mode and sync date managers read and write that table.
 * One test runs activities through OperationProcessor and waits on its completion or error events.
 * Another shows an activity's retries with a subclass that always throws. The BLE test points the
 * scanner at a text file through an environment variable and collects discovered devices through
 * BleEventReceiver. The remaining tests pass BeaconDevice values to BeaconReaderFactory's static
 * helpers and check tag IDs, regions, range filtering and sensor values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Devices.Ble;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.Synchronization.Activities;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Xunit;
using BeaconDevice = CytaNo.Components.Beacon.BeaconDevice;
using CachedBeaconDevice = DrabeLix.Common.Entities.BeaconDevice;
using Proximity = CytaNo.Components.Beacon.Proximity;

namespace DrabeLix.Tests
{
    /// <summary>
    /// Core: synchronisation steps run by the operation processor, beacons seen through the
    /// BLE stand-in, and the tag IDs and regions built from them.
    /// </summary>
    public class CoreSyncTests : IMvxServiceConsumer<ISQLiteConnectionFactory>
    {
        /// <summary>
        /// Tag IDs and the advertisement file use this UUID with its dashes removed.
        /// </summary>
        private const string Uuid = "E2C56DB5-DFFB-48D2-B060-D0F5A71096E0";

        public CoreSyncTests()
        {
            Environment.SetEnvironmentVariable("DRABELIX_DATA", Path.Combine(Path.GetTempPath(), "drabelix-core-" + Guid.NewGuid()));
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            Cirrious.MvvmCross.Plugins.Sqlite.PluginLoader.Instance.EnsureLoaded();
            Cirrious.MvvmCross.Plugins.ThreadUtils.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.DeviceUID.PluginLoader.Instance.EnsureLoaded();
            // The table is created here rather than in each test, because every test in this class
            // that saves sync settings needs it.
            using (var connection = this.GetService<ISQLiteConnectionFactory>().Create("vat.sdf"))
            {
                connection.CreateCommand("create table Dictionary (ID int primary key, EntryValue ntext)").ExecuteNonQuery();
            }
        }

        [Fact]
        public void SyncStepsRunInTurnAndABackgroundRunKeepsTheSavedMode()
        {
            var started = new DateTime(2024, 5, 6, 7, 8, 9);
            // The second activity's true argument makes it the background run that the later check
            // describes. The start date comes from the shared state, not the clock.
            var processor = new OperationProcessor(
                new List<SyncActivity> { new SaveSyncSettingsActivity(SyncMode.FreshDownload, false), new SaveSyncSettingsActivity(SyncMode.IncrementalSync, true) },
                new SyncSharedState { SyncStartDate = started },
                true);
            // Collects each executed activity's sender and any error message. A count of exactly 2
            // therefore means both activities ran and no error was raised.
            var executed = new List<object>();
            using (var done = new ManualResetEventSlim())
            {
                processor.OnActivityExecuted += (s, e) => executed.Add(s);
                processor.OnCompleted += (s, e) => done.Set();
                // An error also releases the wait, so a failure shows up as a wrong count instead
                // of a 20-second timeout.
                processor.OnError += (s, e) => { executed.Add(e.Message); done.Set(); };
                processor.Run();
                // The processor runs asynchronously. The bounded wait turns a stuck run into a
                // failed test.
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            }

            Assert.Equal(2, executed.Count);
            // The second run is a background one: it records only when it finished.
            Assert.Equal(SyncMode.FreshDownload, new SyncModeManager().GetSyncMode());
            // The saved start is the shared state's date, so the background run did not overwrite
            // it.
            Assert.Equal(started, new SyncDateManager().GetLastStartSyncDateTime());
            // The finish time is recorded in UTC at the end of the run, so it lies within the last
            // minute.
            Assert.True(new SyncDateManager().GetLastSyncDateTime() > DateTime.UtcNow.AddMinutes(-1));
        }

        /// <summary>
        /// Counts its runs and throws every time.
        /// </summary>
        private class FailingActivity : SyncActivity
        {
            public int Runs;
            public override string Title => "Failing";
            protected override void OnExecute() { Runs++; throw new InvalidOperationException("server down"); }
        }

        [Fact]
        public void AFailingActivityIsRetriedAndThenReportsItsError()
        {
            var activity = new FailingActivity();
            var errors = new List<string>();
            activity.OnError += (s, e) => errors.Add(e.Message);

            // The assertions follow directly, so Execute finishes all its attempts before it
            // returns.
            activity.Execute();

            // One run and two retries, then the error reaches the listeners once.
            Assert.Equal(3, activity.Runs);
            Assert.Equal(new[] { "server down" }, errors);
        }

        [Fact]
        public async Task BleReceiverHandsTheAdvertisementsOfTheFileToItsConsumers()
        {
            // A fresh temporary file per run. It is deleted in the finally block.
            var file = Path.GetTempFileName();
            // Flags, then manufacturer data holding an iBeacon frame: major 1, minor 42.
            File.WriteAllText(file, "# id;name;rssi;advertisement\nAA:BB:CC:DD:EE:01;tag;-61;0201061AFF4C000215"
                                    + Uuid.Replace("-", string.Empty) + "0001002AC5\n");
            // The scanner reads this variable to find its advertisement file.
            Environment.SetEnvironmentVariable(CrossBluetoothLE.FileVariable, file);
            var discovered = new List<IDevice>();
            var timedOut = false;
            // The consumers are discovery, nothing for the second slot, and scan timeout; each
            // returns a completed task.
            BleEventReceiver.Instance.SetEventConsumers(
                e => { discovered.Add(e.Device); return Task.CompletedTask; },
                null,
                e => { timedOut = true; return Task.CompletedTask; });
            // The consumers and the variable are reset even if scanning throws, so later scans in
            // the process do not reuse this file.
            try
            {
                var adapter = CrossBluetoothLE.Current.Adapter;
                // A 200 ms timeout lets the scan end quickly, which fires the timeout consumer
                // checked below.
                adapter.ScanTimeout = 200;
                await adapter.StartScanningForDevicesAsync(allowDuplicatesKey: true);
            }
            finally
            {
                BleEventReceiver.Instance.ReleaseEventConsumers();
                Environment.SetEnvironmentVariable(CrossBluetoothLE.FileVariable, null);
                File.Delete(file);
            }

            // One advertisement line yields one device.
            var device = Assert.Single(discovered);
            Assert.True(timedOut);
            Assert.Equal(-61, device.Rssi);
            // Single throws if the device has no manufacturer data record or has more than one.
            var frame = device.AdvertisementRecords.Single(r => r.Type == AdvertisementRecordType.ManufacturerSpecificData).Data;
            Assert.Equal(25, frame.Length);
            Assert.Equal(new byte[] { 0x02, 0x15 }, frame.Skip(2).Take(2));
        }

        [Fact]
        public void IBeaconTagIdIsUuidMajorMinorAndItsRegionMatchesTheDevice()
        {
            // Major 0x12, minor 0xAB, RSSI -50.
            var tag = BeaconReaderFactory.ToTag(new BeaconDevice(0x12, 0xAB, 0, -50, Proximity.Near, Uuid));

            // The ID is the dashless UUID followed by major and minor as four hex digits each:
            // 0x12 gives "0012" and 0xAB gives "00AB".
            Assert.Equal(Uuid.Replace("-", string.Empty) + "001200AB", tag.ID);
            // The cached device carries only the UUID and protocol, so major and minor must come
            // from the tag ID.
            var region = BeaconReaderFactory.ToBeaconRegion(
                new CachedBeaconDevice { UUID = Uuid, BleAdvertisingProtocol = BleAdvertisingProtocols.iBeaconProtocol }, tag.ID);
            Assert.Equal(Uuid, region.UUID);
            Assert.Equal((ushort)0x12, region.Major);
            Assert.Equal((ushort?)0xAB, region.Minor);
        }

        [Fact]
        public void RangeFilterDropsBeaconsOutsideItsBounds()
        {
            // 0.3 and 0.9 keep RSSI from -70 dB to -10 dB.
            Assert.Null(BeaconReaderFactory.ToTag(new BeaconDevice(1, 1, 0, -80, Proximity.Far, Uuid), 0.3f, 0.9f));
            // ToTag returns null for a beacon it filters out. At -50 this one is inside the range
            // and is kept.
            Assert.NotNull(BeaconReaderFactory.ToTag(new BeaconDevice(1, 1, 0, -50, Proximity.Near, Uuid), 0.3f, 0.9f));
        }

        [Fact]
        public void CytaNoTagReadsItsSensorsFromTheMinor()
        {
            // High byte 0xFF: sensor 1 raw 63 (shown as 100 %), top bits 3. Low byte 0x5E: sensor 2
            // raw 30 (30 * 2 - 40 = 20), top bits 1 (4 once shifted).
            var device = new BeaconDevice(5, 0xFF5E, 0, -50, Proximity.Near, Uuid);
            // The device is passed alongside its own major and minor.
            var tag = BeaconReaderFactory.BeaconTag.GetCytaNoTag(Uuid, device.Major, device.Minor, device);

            Assert.Equal(100, tag.Sensor1);
            Assert.Equal(20, tag.Sensor2);
            // The ID ends with minor 7 (top bits 3 plus the shifted 4) and then major 5, four hex
            // digits each.
            Assert.EndsWith("00070005", tag.ID);

            // A raw sensor 2 of 0 means no reading.
            Assert.Null(BeaconReaderFactory.BeaconTag.GetCytaNoTag(Uuid, 5, 0x3F00, device).Sensor2);
        }
    }
}
