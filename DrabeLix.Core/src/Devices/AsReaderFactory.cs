using System;
using System.Linq;
using DrabeLix.Plugins.AsTagReader;
using DrabeLix.Common.Entities;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Common.Managers;
using Cirrious.MvvmCross.ExtensionMethods;
using DrabeLix.Common;
using DrabeLix.Common.Log;

namespace DrabeLix.Core.Devices
{
    // Inside the namespace, so the alias does not clash with the root namespace CytaNo.
    using CytaNo = CytaNo.Components.TagReader;
    /// <summary>
    /// Represent as reader factory.
    /// </summary>
    public sealed class AsReaderFactory : IReaderFactory, IMvxServiceConsumer<IAsTagReaderFactory>
    {
        #region Public constants

        /// <summary>
        /// A minimum transmit power.
        /// </summary>
        public const int MinTmPower = 6;
        /// <summary>
        /// A maximum transmit power.
        /// </summary>
        public const int MaxTmPower = 30;

        #endregion // Public constants

        #region Private static fields

        /// <summary>
        /// Logger shared by every instance; reader failures are logged here and swallowed, not
        /// thrown, unless a caller asks otherwise.
        /// </summary>
        private static readonly ILog Log = DrabeLix.Common.LogManager.GetLogger(typeof(AsReaderFactory));
        /// <summary>
        /// Created lazily by Instance under the locker; the private constructor keeps it to a
        /// single instance.
        /// </summary>
        private static AsReaderFactory instance;
        /// <summary>
        /// One lock guards both singleton creation and the copies of the callback properties made
        /// by the event handlers.
        /// </summary>
        private static readonly object locker = new object();

        #endregion // Private static fields

        #region Private fields

        /// <summary>
        /// Resolved from the MvvmCross service provider in Initialize; IsSupported reads it, so it
        /// must be set before any other member is used.
        /// </summary>
        private IAsTagReaderFactory service;
        /// <summary>
        /// Stays null when the service reports the reader as unsupported; IsConnected checks
        /// IsSupported before touching it.
        /// </summary>
        private CytaNo.IReader reader;
        private ReaderSettings readingSettings;
        private ReaderSettings findingSettings;
        private bool readingScanBarcodeOnSingleTriggerPull;
        /// <summary>
        /// Set only after Connect succeeds; while false, EndCommand does nothing and Connect will
        /// try again.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Set once BeginRead or BeginFind succeeds and cleared by EndCommand, so the reader only
        /// gets EndCommand while a command is running.
        /// </summary>
        private bool isCommandStarted;
        private readonly ReaderSettingsManager readerSettingsManager = new ReaderSettingsManager();

        #endregion // Private fields

        #region Constructors

        /// <summary>
        /// Initailize the factory.
        /// </summary>
        private AsReaderFactory()
        {
            // Initialize may call Connect on a reader that has just been created, so construction
            // can reach the hardware.
            Initialize();
        }

        #endregion // Constructors

        #region Public properties

        /// <summary>
        /// Tag reader.
        /// </summary>
        public CytaNo.IReader Reader
        {
            get
            {
                return this.reader;
            }
        }

        /// <summary>
        /// Type of the reader.
        /// </summary>
        public ReaderType ReaderType
        {
            get
            {
                return ReaderType.Asreader;
            }
        }

        /// <summary>
        /// A name of reader.
        /// </summary>
        public string ReaderName
        {
            get
            {
                return "AsReader";
            }
        }


        /// <summary>
        /// Gets the instance of <see cref="AsReaderFactory">AsReaderFactory</see>
        /// </summary>
        public static AsReaderFactory Instance
        {
            get 
            {
                // Double-checked lazy creation: the outer test skips the lock on the common path,
                // and the inner test stops a second thread that also saw null from building
                // another instance.
                if (AsReaderFactory.instance == null)
                {
                    lock (locker)
                    {
                        if (AsReaderFactory.instance == null)
                        {
                            AsReaderFactory.instance = new AsReaderFactory();
                        }
                    }
                }

                return AsReaderFactory.instance; 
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
            // Short-circuits to false when unsupported, because in that case reader was never
            // created.
            get { return this.IsSupported ? this.Reader == null ? false : this.Reader.IsConnected : false; }
        }

        /// <summary>
        /// Indicates are the tag reader supportable or not.
        /// </summary>
        public bool IsSupported
        {
            get { return this.service.Supported; }
        }

        /// <summary>
        /// Indicates can we start tag reading or not. 
        /// </summary>
        public bool CanStartTagReading
        {
            // Always false, so StartTagReading never sends the single-press command to this
            // reader, and ReaderFactory.CanStartTagReading depends on the other readers alone.
            get { return false; }
        }

        /// <summary>
        /// Indicates reader supports single trigger pull for barcode scanning or not.
        /// </summary>
        public bool CanScanBarcodeOnSingleTriggerPull
        {
            // Always false, so ReaderFactory reports no single-pull barcode support while this
            // reader is active.
            get { return false;}
        }

        /// <summary>
        /// Minimum transmit power.
        /// </summary>
        public int MinTransmitPower
        {
            // Gives ReaderFactory the range 6 to 30 for its percentage conversions while this
            // reader is active.
            get { return AsReaderFactory.MinTmPower; }
        }

        /// <summary>
        /// Maximum transmit power.
        /// </summary>
        public int MaxTransmitPower
        {
            get { return AsReaderFactory.MaxTmPower; }
        }

        #endregion // Public properties

        #region Public methods

        /// <summary>
        /// Begin read.
        /// </summary>
        /// <param name="upc">Indicates should we read upc.</param>
        /// <param name="epc">Indicates should we read epc.</param>
        /// <param name="scanBarcodeOnSingleTriggerPull">Indicates should we scan barcode on single trigger pull or not.</param>
        /// <param name="settings">A settings for tag reader.</param>
        public void BeginReading(bool upc, bool epc, bool scanBarcodeOnSingleTriggerPull, ReaderSettings settings)
        {
            try
            {
                this.readingSettings = settings;
                this.readingScanBarcodeOnSingleTriggerPull = scanBarcodeOnSingleTriggerPull;
                // Any running command is ended before the new read begins; ReaderFactory does not
                // call EndCommand itself.
                this.EndCommand();
                // The cast throws InvalidCastException when settings is not an IAsReaderSettings;
                // the catch below logs it and no read is started.
                var beginReadParameters = service.GetDefaultReadParameters(upc, epc, (IAsReaderSettings)settings);

                this.reader.BeginRead(beginReadParameters);
                // The switch mode is set after BeginRead, so the trigger behaves as requested for
                // the command that just started.
                this.SetTriggerPullMode(scanBarcodeOnSingleTriggerPull);
                // Reached only when everything above succeeded; after a failure the flag keeps
                // whatever EndCommand left, normally false.
                this.isCommandStarted = true;
            }
            catch (Exception e)
            {
                Log.Error("Unable to start reading data from AsReader.: " + e.Message, e);
            }
        }

        /// <summary>
        /// Begin find.
        /// </summary>
        /// <param name="findParameters">Parameters for find operation.</param>
        public void BeginFinding(CytaNo.FindParameters findParameters)
        {
            try
            {
                // Finding always uses the stored settings for this reader type, not settings
                // passed in by the caller.
                var readerSettings = this.GetSettings();
                this.readingSettings = null;
                this.findingSettings = readerSettings;
                
                this.EndCommand();
                var beginFindParameters = service.GetDefaultFindParameters(findParameters, (IAsReaderSettings)readerSettings);
                this.reader.BeginFind(beginFindParameters);
                // Finding always turns off the barcode-only single-pull mode.
                this.SetTriggerPullMode(false);
                this.isCommandStarted = true;
            }
            catch (Exception e)
            {
                Log.Error("Unable to start find operation for AsReader.: " + e.Message, e);
            }
        }

        /// <summary>
        /// End read.
        /// </summary>
        public void EndCommand()
        {
            // With no connection or no running command this returns without contacting the reader.
            if (!this.isInitialized || !this.isCommandStarted)
            {
                return;
            }

            try
            {
                this.reader.EndCommand();
            }
            catch (Exception e)
            {
                Log.Error("Unable to stop reading data from AsReader.: " + e.Message, e);
            }

            // Cleared even when the reader call threw, so the next Begin call does not try to end
            // the same command again.
            this.isCommandStarted = false;
        }

        /// <summary>
        /// Start tag reading.
        /// </summary>
        public void StartTagReading()
        {
            try
            {
                if (this.CanStartTagReading)
                {
                    this.Reader.SwitchSinglePressCommand();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to start tag reading.: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Stop tag reading.
        /// </summary>
        /// <param name="shouldRethrowException">Indicates should we rethrow exception or not.</param>
        public void StopTagReading(bool shouldRethrowException = false)
        {
            try
            {
                // Aborts whatever is running without checking isCommandStarted, and leaves that
                // flag unchanged.
                this.Reader.AbortCommand();
            }
            catch (Exception ex)
            {
                Log.Error("Unable to stop tag reading.: " + ex.Message, ex);
                // Callers that need to know the stop failed pass true; by default the error is
                // only logged.
                if (shouldRethrowException)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Get battery level of the reader.
        /// </summary>
        public int GetBatteryLevel()
        {
            // -1 means the level could not be read; ReaderFactory returns 0 instead when no reader
            // is active.
            var result = -1;
            try
            {
                result = this.Reader.GetBatteryLevelCommand();
            }
            catch (Exception ex)
            {
                Log.Error("Unable to get battery level.: " + ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// Connect to reader.
        /// </summary>
        public void Connect(string address)
        {
            // Runs before the isInitialized check; it does nothing unless a connection exists and
            // a command is running.
            this.EndCommand();

            // Once a connection has succeeded, further Connect calls do nothing while the reader
            // still reports itself connected; a dropped link connects again.
            if (this.isInitialized && this.Reader.IsConnected)
            {
                return;
            }

            try
            {
                // Initialize passes null as the address.
                this.Reader.Connect(address);
                this.isInitialized = false;
            }
            catch (Exception e)
            {
                Log.Error("Cannot connect to AS reader: " + e.Message, e);
                // Returning here leaves isInitialized false, so a later Connect tries again.
                return;
            }

            // Set only after Connect returned without throwing; the same-named assignment inside
            // the try is always overwritten here.
            this.isInitialized = true;
            this.isCommandStarted = false;
        }

        /// <summary>
        /// Disconnect from reader.
        /// </summary>
        public void Disconnect()
        {
            if (!this.isInitialized)
            {
                return;
            }

            try
            {
                this.EndCommand();
                this.Reader.Disconnect();
                // isInitialized is cleared even when Disconnect throws, so a later Connect tries
                // again.
                this.isInitialized = false;
            }
            catch (Exception e)
            {

                Log.Error("TagReader. Error occured during disconnect process.: " + e.Message, e);
                this.isInitialized = false;
            }
        }

        /// <summary>
        /// Set trigger pull mode for reader.
        /// </summary>
        /// <param name="scanBarcodeOnTheSingleTriggerPool"> Indicates should we use sigle pull mode to scanning barcode or not</param>
        /// <returns>Indicates was trigger pull mode was chaneg or not.</returns>
        public bool SetTriggerPullMode(bool scanBarcodeOnTheSingleTriggerPool)
        {
            var result = false;

            try
            {
                // true selects the BarcodeOnlyOneSecond mode; false selects Other.
                this.reader.SetSwitchMode(scanBarcodeOnTheSingleTriggerPool ? CytaNo.SwitchMode.BarcodeOnlyOneSecond : CytaNo.SwitchMode.Other);
                result = true;
            }
            catch (Exception e)
            {
                Log.Error("Unable to change trigger pull mode.: " + e.Message, e);
            }

            return result;
        }

        /// <summary>
        /// Get settings for the reader.
        /// </summary>
        public ReaderSettings GetSettings()
        {
            // Values come from ReaderSettingsManager under ReaderType.Asreader, the same key that
            // ReaderFactory uses while this reader is active.
            var result = this.readerSettingsManager.Get(this.ReaderType);
            return result;
        }

        #endregion // Public methods

        #region Private methods

        /// <summary>
        /// Initialize reader factory.
        /// </summary>
        private void Initialize()
        {
            this.service = this.GetService<IAsTagReaderFactory>();

            // When unsupported, no reader is created and no events are hooked up, so every member
            // that touches the reader needs IsSupported to be true first.
            if (this.service.Supported)
            {
                this.reader = this.service.GetFactory().CreateReader();
                // Connection events are subscribed before Connect, so the status change raised by
                // this first connection reaches OnConnectionStatusChanged.
                this.reader.Connected += this.ReaderConnected;
                this.reader.Disconnected += this.ReaderDisconnected;
                this.reader.TagsRead += this.ReaderTagsRead;
                this.reader.ActionBegan += this.ReaderTagsReadStarted;
                this.reader.ActionEnded += this.ReaderTagsReadCompleted;
                this.Connect(null);
            }
        }

        /// <summary>
        /// Reader connection status was changed handler.
        /// </summary>
        private void ReaderOnConnectionStatusChanged()
        {
            Action connectionStatusChanged;

            // The callback is copied under the lock and called outside it, so a handler that runs
            // long or calls back in never holds the lock.
            lock (locker)
            {
                connectionStatusChanged = this.OnConnectionStatusChanged;
            }

            if (connectionStatusChanged != null)
            {
                connectionStatusChanged();
            }
        }

        /// <summary>
        /// Reader connected handler.
        /// </summary>
        private void ReaderConnected(object sender, EventArgs e)
        {
            this.ReaderOnConnectionStatusChanged();
        }

        /// <summary>
        /// Reader disconnected handler.
        /// </summary>
        private void ReaderDisconnected(object sender, EventArgs e)
        {
            this.ReaderOnConnectionStatusChanged();
        }

        /// <summary>
        /// Reader tags read handler.
        /// </summary>
        private void ReaderTagsRead(object sender, CytaNo.TagsReadEventArgs e)
        {
            Action<object, CytaNo.TagsReadEventArgs> readerTagsRead;

            lock (locker)
            {
                readerTagsRead = this.OnReaderTagsRead;
            }

            if (readerTagsRead != null)
            {
                readerTagsRead(sender, e);
            }
        }

        /// <summary>
        /// Reader started tags read handler.
        /// </summary>
        private void ReaderTagsReadStarted(object sender, EventArgs e)
        {
            // The local names are swapped between these two handlers, but each one reads and calls
            // the property that matches its own event.
            Action<object, EventArgs> readerTagsReadCompleted;

            lock (locker)
            {
                readerTagsReadCompleted = this.OnReaderTagsReadStarted;
            }

            if (readerTagsReadCompleted != null)
            {
                readerTagsReadCompleted(sender, e);
            }
        }

        /// <summary>
        /// Reader completed tags read handler.
        /// </summary>
        private void ReaderTagsReadCompleted(object sender, EventArgs e)
        {
            Action<object, EventArgs> readerTagsReadStarted;
            
            lock (locker)
            {
                readerTagsReadStarted = this.OnReaderTagsReadCompleted;
            }

            if (readerTagsReadStarted != null)
            {
                readerTagsReadStarted(sender, e);
            }
        }

        #endregion // Private methods
    }
}
