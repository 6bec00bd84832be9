using DrabeLix.Common;
using Log = DrabeLix.Common.LogManager;
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Configuration;
using DrabeLix.Core.ViewModels;
using DrabeLix.Common.Managers;

namespace DrabeLix.Core.Devices
{
    // Inside the namespace, so the alias does not clash with the root namespace CytaNo.
    using CytaNo = CytaNo.Components.TagReader;
    /// <summary>
    /// Represent common reader factory.
    /// It's uses to control concrete reader factories.
    /// </summary>
    public sealed class ReaderFactory : IReaderFactory
    {
        #region Private static fields

        /// <summary>
        /// Guards the factories list and active-reader selection; it is a separate object from the
        /// lock inside each device factory.
        /// </summary>
        private static readonly object locker = new object();
        private static ReaderFactory instance;

        #endregion // Private static fields

        #region Private fields

        /// <summary>
        /// Null when no supported reader is connected; every forwarding member falls back to a
        /// default in that case.
        /// </summary>
        private IReaderFactory activeReader;
        private readonly List<IReaderFactory> factories = new List<IReaderFactory>();

        #endregion // Private fields

        #region Constructors

        /// <summary>
        /// Initialize common reader factory.
        /// </summary>
        private ReaderFactory()
        {
            // Initialize uses both device singletons, which may connect to the hardware, the first
            // time Instance is read.
            this.Initialize();
        }
        #endregion // Constructos

        #region Public properties

        /// <summary>
        /// Gets the instance of <see cref="ReaderFactory">ReaderFactory</see>
        /// </summary>
        public static ReaderFactory Instance
        {
            get 
            {
                if (ReaderFactory.instance == null)
                {
                    lock (locker)
                    {
                        if (ReaderFactory.instance == null)
                        {
                            ReaderFactory.instance = new ReaderFactory();
                        }
                    }
                }

                return ReaderFactory.instance; 
            }
        }

        /// <summary>
        /// Gets or sets an action wich will be called when read operation is occurring.
        /// </summary>
        public Action<object, CytaNo.TagsReadEventArgs> OnReaderTagsRead { get; set; }

        /// <summary>
        /// Gets or sets an action wich will be called when read operation start.
        /// </summary>
        public Action<object, EventArgs> OnReaderTagsReadStarted { get; set; }

        /// <summary>
        /// Gets or sets an action wich will be called when read operation completed.
        /// </summary>
        public Action<object, EventArgs> OnReaderTagsReadCompleted { get; set; }

        /// <summary>
        /// Gets or sets an action wich will be called when connection with the reader state was changed (connected/disconnect).
        /// </summary>
        public Action OnConnectionStatusChanged { get; set; }

        /// <summary>
        /// Indicates is tag reader was connected or not.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                bool result;

                lock (locker)
                {
                    // Connected means at least one registered factory reports a connection, even
                    // when activeReader has not yet been switched to it.
                    result = this.factories.Any(reader => reader.IsConnected);
                }

                return result;
            }
        }

        /// <summary>
        /// Indicates can we start tag reading or not. 
        /// </summary>
        public bool CanStartTagReading
        {
            get
            {
                bool result;

                lock (locker)
                {
                    result = this.factories.Any(reader => reader.CanStartTagReading);
                }

                return result;
            }
        }

        /// <summary>
        /// Indicates reader supports single trigger pull for barcode scanning or not.
        /// </summary>
        public bool CanScanBarcodeOnSingleTriggerPull
        {
            // Nested conditional: false unless some reader is connected and an active reader
            // exists, otherwise the active reader decides.
            get { return this.IsConnected ? this.activeReader == null ? false : this.activeReader.CanScanBarcodeOnSingleTriggerPull : false; }
        }

        /// <summary>
        /// Type of the reader.
        /// </summary>
        public ReaderType ReaderType
        {
            get
            {
                return this.activeReader == null ? ReaderType.Unknown : this.activeReader.ReaderType;
            }
        }

        /// <summary>
        /// A name of reader.
        /// </summary>
        public string ReaderName
        {
            get
            {
                return this.activeReader == null ? "Reader" : this.activeReader.ReaderName;
            }
        }
        
        /// <summary>
        /// Minimum transmit power.
        /// </summary>
        public int MinTransmitPower
        {
            // With no active reader, the CYNENIA range 11 to 29 is the default.
            get { return this.activeReader == null ? Cynenia1128ReaderFactory.MinTmPower : this.activeReader.MinTransmitPower; }
        }

        /// <summary>
        /// Maximum transmit power.
        /// </summary>
        public int MaxTransmitPower
        {
            get { return this.activeReader == null ? Cynenia1128ReaderFactory.MaxTmPower : this.activeReader.MaxTransmitPower; }
        }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Set active reader.
        /// </summary>
        public void SetActiveReader()
        {
            lock (locker)
            {
                var oldActiveReader = this.activeReader;

                IReaderFactory newActiveReader = null;

                // AsReader comes first: when both readers are connected, the AsReader becomes the
                // active one.
                if (AsReaderFactory.Instance.IsConnected)
                {
                    newActiveReader = AsReaderFactory.Instance;
                }
                else if (Cynenia1128ReaderFactory.Instance.IsConnected)
                {
                    newActiveReader = Cynenia1128ReaderFactory.Instance;
                }

                // Callbacks are rewired only when the choice changes, so += below cannot add a
                // second copy of the same relay.
                if (oldActiveReader != newActiveReader)
                {
                    if (oldActiveReader != null)
                    {
                        // The old reader's callbacks are set to null rather than unsubscribed one
                        // by one, which also drops any handlers other code attached to it.
                        oldActiveReader.OnReaderTagsRead = null;
                        oldActiveReader.OnReaderTagsReadStarted = null;
                        oldActiveReader.OnReaderTagsReadCompleted = null;
                    }

                    if (newActiveReader != null)
                    {
                        // These relays read this.OnReaderTagsRead and its siblings on every event,
                        // so handlers changed later still receive events without rewiring.
                        newActiveReader.OnReaderTagsRead += (object o, CytaNo.TagsReadEventArgs args) =>
                            {
                                if (this.OnReaderTagsRead != null)
                                {
                                    this.OnReaderTagsRead(o, args);
                                }
                            };
                        newActiveReader.OnReaderTagsReadStarted += (object o, EventArgs args) =>
                            {
                                if (this.OnReaderTagsReadStarted != null)
                                {
                                    this.OnReaderTagsReadStarted(o, args);
                                }
                            };
                        newActiveReader.OnReaderTagsReadCompleted += (object o, EventArgs args) =>
                            {
                                if (this.OnReaderTagsReadCompleted != null)
                                {
                                    this.OnReaderTagsReadCompleted(o, args);
                                }
                            };
                    }

                    this.activeReader = newActiveReader;
                }
            }
        }

        /// <summary>
        /// Begin read.
        /// </summary>
        /// <param name="upc">Indicates should we read upc.</param>
        /// <param name="epc">Indicates should we read epc.</param>
        /// <param name="scanBarcodeOnSingleTriggerPull">Indicates should we scan barcode on single trigger pull or not.</param>
        /// <param name="settings">A settings for tag reader.</param>
        public void BeginReading(bool upc, bool epc, bool scanBarcodeOnSingleTriggerPull, ReaderSettings settings)
        {
            if (this.activeReader == null)
            {
                return;
            }

            this.activeReader.BeginReading(upc, epc, scanBarcodeOnSingleTriggerPull, settings);
        }

        /// <summary>
        /// Begin find.
        /// </summary>
        /// <param name="findParameters">Parameters for find operation.</param>
        public void BeginFinding(CytaNo.FindParameters findParameters)
        {
            if (this.activeReader == null)
            {
                return;
            }

            this.activeReader.BeginFinding(findParameters);
        }

        /// <summary>
        /// Start tag reading.
        /// </summary>
        public void StartTagReading()
        {
            if (this.activeReader == null)
            {
                return;
            }

            this.activeReader.StartTagReading();
        }

        /// <summary>
        /// Stop tag reading.
        /// </summary>
        /// <param name="shouldRethrowException">Indicates should we rethrow exception or not.</param>
        public void StopTagReading(bool shouldRethrowException = false)
        {
            if (this.activeReader == null)
            {
                return;
            }

            this.activeReader.StopTagReading(shouldRethrowException);
        }

        /// <summary>
        /// Set trigger pull mode for reader.
        /// </summary>
        /// <param name="scanBarcodeOnTheSingleTriggerPool"> Indicates should we use sigle pull mode to scanning barcode or not</param>
        /// <returns>Indicates was trigger pull mode was chaneg or not.</returns>
        public bool SetTriggerPullMode(bool scanBarcodeOnTheSingleTriggerPool)
        {
            return this.activeReader == null ? false : this.activeReader.SetTriggerPullMode(scanBarcodeOnTheSingleTriggerPool);
        }

        /// <summary>
        /// Get battery level of the reader.
        /// </summary>
        public int GetBatteryLevel()
        {
            // Reports 0 when there is no reader, while a device factory reports -1 when its query
            // fails.
            return this.activeReader == null ? 0 : this.activeReader.GetBatteryLevel();
        }

        /// <summary>
        /// Connect to reader.
        /// </summary>
        public void Connect(string address)
        {
            IEnumerable<IReaderFactory> readers;

            lock (locker)
            {
                // A copy of the list is made under the lock, so device calls that may block, or
                // callbacks that re-enter SetActiveReader, run outside it.
                readers = this.factories.ToList();
            }

            foreach (var reader in readers)
            {
                reader.Connect(address);
            }
        }

        /// <summary>
        /// Disconnect from reader.
        /// </summary>
        public void Disconnect()
        {
            IEnumerable<IReaderFactory> readers;

            lock (locker)
            {
                readers = this.factories.ToList();
            }

            foreach (var reader in readers)
            {
                reader.Disconnect();
            }
        }

        /// <summary>
        /// Current transmit power
        /// </summary>
        public int CurrentTransmitPower
        {
            get
            {
                var settingsManager = new ReaderSettingsManager();

                var current = settingsManager.Get(ReaderType);

                // With no stored settings the power is taken as the maximum of the current range.
                return current == null ? this.MaxTransmitPower : (int)current.TransmitPower;
            }
        }

        /// <summary>
        /// Convert transmit power to percentage.
        /// </summary>
        public float TransmtPowerToPercentage(int transmitPower)
        {
            // Returns a fraction from 0 to 1 rather than a percentage. With the CYNENIA range 11 to
            // 29, power 20 gives (20-11)/18 = 0.5. Powers outside the range give values below 0 or
            // above 1.
            return (((float)transmitPower - this.MinTransmitPower) / ((float)this.MaxTransmitPower - this.MinTransmitPower));
        }

        /// <summary>
        /// Convert percentage to transmit power.
        /// </summary>
        public int PercentageToTransmtPower(float percentage)
        {
            // The inverse of the conversion above, truncated toward zero. With the AsReader range
            // 6 to 30, 0.5 gives 24*0.5+6 = 18.
            return (int)(((this.MaxTransmitPower - this.MinTransmitPower) * percentage) + (float)this.MinTransmitPower);
        }

        /// <summary>
        /// Convert transmit power to <see cref="DrabeLix.Common.TransmitPower">TransmitPower</see>
        /// </summary>
        public Common.TransmitPower ToTransmitPowerEnum(int transmitPower)
        {
            // Bands: above 23 is level 3, 19 to 23 is level 2, 12 to 18 is level 1, 11 and below
            // is level 0. The last return can never be reached.
            if (transmitPower > 23)
            {
                return Common.TransmitPower.TransmitPower3;
            }

            if (transmitPower <= 23 && transmitPower > 18)
            {
                return Common.TransmitPower.TransmitPower2;
            }

            if (transmitPower <= 18 && transmitPower > 11)
            {
                return Common.TransmitPower.TransmitPower1;
            }
            if (transmitPower <= 11)
            {
                return Common.TransmitPower.TransmitPower0;
            }

            return Common.TransmitPower.TransmitPower3;
        }

        /// <summary>
        /// Convert <see cref="DrabeLix.Common.TransmitPower">TransmitPower</see> to power.
        /// </summary>
        public int ToTransmitPower(Common.TransmitPower transmitPower)
        {
            if (transmitPower == Common.TransmitPower.TransmitPower3)
            {
                return this.MaxTransmitPower;
            }

            if (transmitPower == Common.TransmitPower.TransmitPower2)
            {
                // Levels 2 and 1 map to fixed 23 and 18, the upper edge of each band; levels 3 and
                // 0 follow the active reader's range.
                return 23;
            }

            if (transmitPower == Common.TransmitPower.TransmitPower1)
            {
                return 18;
            }

            if (transmitPower == Common.TransmitPower.TransmitPower0)
            {
                return this.MinTransmitPower;
            }

            return this.MaxTransmitPower;
        }

        /// <summary>
        /// Save transmit power.
        /// </summary>
        public void SaveTransmitPower(float value, BaseViewModel viewModel)
        {
            var settingsManager = new ReaderSettingsManager();

            var current = settingsManager.Get(ReaderType);

            // Cast truncates toward zero: 17.9 becomes 17. The result is then clamped to the
            // active range, for example 40 becomes 30 on an AsReader.
            var newPower = (int)value;

            if (newPower > this.MaxTransmitPower)
            {
                newPower = this.MaxTransmitPower;
            }

            if (newPower < this.MinTransmitPower)
            {
                newPower = this.MinTransmitPower;
            }

            // current is used without a null check, unlike CurrentTransmitPower; an unchanged
            // value is not saved and the view model is not told.
            if (current.TransmitPower == newPower)
            {
                return;
            }

            current.TransmitPower = newPower;

            settingsManager.Save(current);

            if (viewModel != null)
            {
                lock (locker)
                {
                    viewModel.UpdateTransmitPower();
                }
            }
        }

        /// <summary>
        /// Change trigger pull mode for assiciation.
        /// </summary>
        /// <param name="scanBarcodeOnTheSingleTriggerPool">Indicates should we scan barcode on the single trigger pull.</param>
        public void ChangeTriggerPullModeForAssociation(bool scanBarcodeOnTheSingleTriggerPool)
        {
            var settingsManager = new ReaderSettingsManager();

            var current = settingsManager.Get(ReaderType);

            // The setting is saved only when the reader accepted the mode; with no active reader
            // SetTriggerPullMode returns false and nothing is saved.
            var isSuccess = this.SetTriggerPullMode(scanBarcodeOnTheSingleTriggerPool);

            if (isSuccess)
            {
                current.BarcodeOnlyModeForAssociation = scanBarcodeOnTheSingleTriggerPool;
                settingsManager.Save(current);
            }
        }

        /// <summary>
        /// Change trigger pull mode for inventory.
        /// </summary>
        /// <param name="scanBarcodeOnTheSingleTriggerPool">Indicates should we scan barcode on the single trigger pull.</param>
        public void ChangeTriggerPullModeForInventory(bool scanBarcodeOnTheSingleTriggerPool)
        {
            var settingsManager = new ReaderSettingsManager();

            var current = settingsManager.Get(ReaderType);

            var isSuccess = this.SetTriggerPullMode(scanBarcodeOnTheSingleTriggerPool);

            if (isSuccess)
            {
                current.BarcodeOnlyModeForInventory = scanBarcodeOnTheSingleTriggerPool;
                settingsManager.Save(current);
            }
        }

        /// <summary>
        /// Convert RSSI to percentage.
        /// </summary>
        /// <param name="rssi">A signal strength.</param>
        /// <returns>A signal strength as a fraction from 0 to 1.</returns>
        public float RssiToPercentage(double? rssi)
        {
            // null and exactly 0 both count as no signal and return 0.
            if (rssi == null || rssi == 0)
            {
                return 0;
            }
            var min = -85d;
            var max = -35d;

            // Clamped to the range -85 to -35 dBm and scaled linearly: -60 gives (25*100)/50 = 50,
            // returned as 0.5. Anything at or below -85 gives 0, anything at or above -35 gives 1.
            rssi = rssi < min ? min : rssi;
            rssi = rssi > max ? max : rssi;

            if (rssi >= min && rssi <= max)
            {
                rssi = ((rssi - min) * 100) / (max - min);
            }

            return (float) rssi / 100;
        }

        /// <summary>
        /// Indicates should we ignore tag or not.
        /// </summary>
        public static bool IgnoreTag(CytaNo.ITag tag)
        {
            // Tags without an ID are always ignored.
            if (tag == null || tag.ID == null)
            {
                return true;
            }

            // RFID tags other than beacons are ignored only when their ID is longer than 24
            // characters; the text checks below apply only to other tags.
            if (tag is CytaNo.RfidTag && !(tag is BeaconReaderFactory.BeaconTag))
            {
                return tag.ID.Length > Constants.EpxMaxLength;
            }

            return tag.ID.Contains("off") || tag.ID.Contains(";");
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Initialize reader factory.
        /// </summary>
        private void Initialize()
        {
            // The AsReader is registered before the CYNENIA one, so the factories list is in the same
            // priority order as SetActiveReader.
            if (AsReaderFactory.Instance.IsSupported)
            {
                var asReader = AsReaderFactory.Instance;
                asReader.OnConnectionStatusChanged = this.ConnectionStatusChanged;
                lock (locker)
                {
                    this.factories.Add(asReader);
                }
            }

            // The feature flag is checked first, so when it is off the CYNENIA singleton is never
            // created.
            if (FeatureConfiguration.IsCyneniaReaderSupportEnabled && Cynenia1128ReaderFactory.Instance.IsSupported)
            {
                var cyneniaReader = Cynenia1128ReaderFactory.Instance;
                cyneniaReader.OnConnectionStatusChanged = this.ConnectionStatusChanged;
                lock (locker)
                {
                    this.factories.Add(cyneniaReader);
                }
            }

            // The first active reader is picked here, since Connect may already have run inside
            // the device constructors.
            this.SetActiveReader();
        }

        /// <summary>
        /// Connection status changed handler.
        /// </summary>
        private void ConnectionStatusChanged()
        {
            // The active reader is reselected before subscribers are told, so they see the new
            // ReaderType and power range.
            this.SetActiveReader();

            if (this.OnConnectionStatusChanged != null)
            {
                this.OnConnectionStatusChanged();
            }
        }

        #endregion // Private methods
    }
}
