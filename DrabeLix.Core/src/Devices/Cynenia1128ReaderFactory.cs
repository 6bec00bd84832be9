using System;
using System.Linq;
using DrabeLix.Plugins.TagReader;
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
    /// Represent CYNENIA 1128 reader factory.
    /// </summary>
    public sealed class Cynenia1128ReaderFactory : IReaderFactory, IMvxServiceConsumer<ITagReaderFactory>
    {
        #region Public constants

        /// <summary>
        /// Minimum transmit power
        /// </summary>
        public const int MinTmPower = 11;

        /// <summary>
        /// Maximum transmit power
        /// </summary>
        public const int MaxTmPower = 29;

        #endregion // Public constants
        #region Private static fields

        private static readonly ILog Log = DrabeLix.Common.LogManager.GetLogger(typeof(Cynenia1128ReaderFactory));
        private static Cynenia1128ReaderFactory instance;
        /// <summary>
        /// One lock guards both singleton creation and the copies of the callback properties in the
        /// event handlers.
        /// </summary>
        private static readonly object locker = new object();

        #endregion // Private static fields

        #region Private fields

        /// <summary>
        /// Resolved from the MvvmCross service provider; unlike AsReaderFactory, the reader is
        /// created even when the service reports it unsupported.
        /// </summary>
        private ITagReaderFactory service;
        private CytaNo.IReader reader;
        private ReaderSettings readingSettings;
        private ReaderSettings findingSettings;
        /// <summary>
        /// Tracks whether Connect succeeded; IsConnected asks the reader itself, so the two can
        /// differ.
        /// </summary>
        private bool isConnected;
        private readonly ReaderSettingsManager readerSettingsManager = new ReaderSettingsManager();

        #endregion // Private fields

        #region Constructors

        /// <summary>
        /// Initailize the factory.
        /// </summary>
        private Cynenia1128ReaderFactory()
        {
            // Initialize only creates the reader and hooks up events; it does not connect.
            this.Initialize();
        }

        #endregion // Constructors

        #region Public properties
        
        /// <summary>
        /// Minimum transmit power.
        /// </summary>
        public int MinTransmitPower
        {
            get { return Cynenia1128ReaderFactory.MinTmPower; }
        }

        /// <summary>
        /// Maximum transmit power.
        /// </summary>
        public int MaxTransmitPower
        {
            get { return Cynenia1128ReaderFactory.MaxTmPower; }
        }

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
                return ReaderType.Cynenia;
            }
        }

        /// <summary>
        /// A name of reader.
        /// </summary>
        public string ReaderName
        {
            get
            {
                return "CYNENIA Reader";
            }
        }
        
        /// <summary>
        /// Gets the instance of <see cref="Cynenia1128ReaderFactory">Cynenia1128ReaderFactory</see>
        /// </summary>
        public static Cynenia1128ReaderFactory Instance
        {
            get 
            {
                // Double-checked lazy creation: the outer test skips the lock on the common path,
                // and the inner test stops a second thread that also saw null from building
                // another instance.
                if (Cynenia1128ReaderFactory.instance == null)
                {
                    lock (locker)
                    {
                        if (Cynenia1128ReaderFactory.instance == null)
                        {
                            Cynenia1128ReaderFactory.instance = new Cynenia1128ReaderFactory();
                        }
                    }
                }

                return Cynenia1128ReaderFactory.instance; 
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
            get
            {
                // Reads the stored ControlTagReaderThroughtProgram setting only while the reader
                // is connected; disconnected gives false.
                return this.Reader.IsConnected ? this.GetSettings().ControlTagReaderThroughtProgram : false;
            }
        }

        /// <summary>
        /// Indicates reader supports single trigger pull for barcode scanning or not.
        /// </summary>
        public bool CanScanBarcodeOnSingleTriggerPull
        {
            get { return true; }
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
                this.findingSettings = null;
                // The running command is aborted and then ended before starting a new one; every
                // call is tried, because each logs and swallows its own errors.
                this.AbortCommand();
                this.EndCommand();
                // The cast throws when settings is not an ICyneniaReaderSettings; the catch then
                // clears both stored settings.
                var beginReadParameters = service.GetDefaultReadParametersFor1128Reader(upc, epc, (ICyneniaReaderSettings)settings);

                this.reader.BeginRead(beginReadParameters);
                // The switch mode is set after BeginRead, so the requested trigger behavior
                // applies to the command that just started.
                this.SetTriggerPullMode(scanBarcodeOnSingleTriggerPull);
            }
            catch (Exception e)
            {
                this.readingSettings = null;
                this.findingSettings = null;

                Log.Error("Unable to start reading data from Sled.: " + e.Message, e);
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
                var readerSettings = this.GetSettings();
                this.readingSettings = null;
                this.findingSettings = readerSettings;
                
                this.AbortCommand();
                this.EndCommand();
                var beginFindParameters = service.GetDefaultFindParametersFor1128Reader(findParameters, (ICyneniaReaderSettings)readerSettings);
                this.reader.BeginFind(beginFindParameters);
                // Finding always turns off the barcode-only single-pull mode.
                this.SetTriggerPullMode(false);
            }
            catch (Exception e)
            {
                this.readingSettings = null;
                this.findingSettings = null;

                Log.Error("Unable to start reading data from Sled.: " + e.Message, e);
            }
        }

        /// <summary>
        /// Abort command.
        /// </summary>
        public void AbortCommand()
        {
            try
            {
                this.reader.AbortCommand();
            }
            catch (Exception e)
            {
                Log.Error("Unable to abort command Sled.: " + e.Message, e);
            }
        }

        /// <summary>
        /// End read.
        /// </summary>
        public void EndCommand()
        {
            try
            {
                this.reader.EndCommand();
            }
            catch (Exception e)
            {
                Log.Error("Unable to stop reading data from Sled.: " + e.Message, e);
            }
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
                this.Reader.AbortCommand();
            }
            catch (Exception ex)
            {
                Log.Error("Unable to stop tag reading.: " + ex.Message, ex);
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
        /// Get settings for the reader.
        /// </summary>
        public ReaderSettings GetSettings()
        {
            var result = this.readerSettingsManager.Get(this.ReaderType);
            return result;
        }

        /// <summary>
        /// Connect to reader.
        /// </summary>
        public void Connect(string address)
        {
            if (this.isConnected && this.Reader.IsConnected)
            {
                return;
            }

            // Stored settings are cleared before connecting, so nothing from an earlier session
            // stays behind.
            this.readingSettings = null;
            this.findingSettings = null;

            try
            {
                this.EndCommand();
                this.Reader.Connect(address);
                // Only a successful Connect sets the flag; after a failure no status change is
                // raised and the next call tries again.
                this.isConnected = true;
            }
            catch (Exception e)
            {
                Log.Error("Cannot connect to CYNENIA reader: " + e.Message, e);
                return;
            }

            // Raised directly here because, unlike the AsReader, this reader's Connected and
            // Disconnected events are never subscribed.
            if (this.OnConnectionStatusChanged != null)
            {
                this.OnConnectionStatusChanged();
            }
        }

        /// <summary>
        /// Disconnect from reader.
        /// </summary>
        public void Disconnect()
        {
            if (!this.isConnected)
            {
                return;
            }

            try
            {
                this.readingSettings = null;
                this.findingSettings = null;
                this.EndCommand();
                this.Reader.Disconnect();
                if (this.OnConnectionStatusChanged != null)
                {
                    this.OnConnectionStatusChanged();
                }
            }
            catch (Exception e)
            {
                Log.Error("TagReader. Error occured during disconnect process.: " + e.Message, e);
            }

            // Cleared even when Disconnect threw, so a later Connect always tries again.
            this.isConnected = false;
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
        #endregion // Public methods

        #region Private methods

        /// <summary>
        /// Initialize reader factory.
        /// </summary>
        private void Initialize()
        {
            this.service = this.GetService<ITagReaderFactory>();
            this.reader = this.service.GetFactory().CreateReader();
            this.reader.TagsRead += this.ReaderTagsRead;
            this.reader.ActionBegan += this.ReaderTagsReadStarted;
            this.reader.ActionEnded += this.ReaderTagsReadCompleted;
        }

        /// <summary>
        /// Reader tags read handler.
        /// </summary>
        private void ReaderTagsRead(object sender, CytaNo.TagsReadEventArgs e)
        {
            Action<object, CytaNo.TagsReadEventArgs> readerTagsRead;

            // The callback is copied under the lock and called outside it, so a handler that runs
            // long or calls back in never holds the lock.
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
            Action<object, EventArgs> readerTagsReadStarted;
            lock (locker)
            {
                readerTagsReadStarted = this.OnReaderTagsReadStarted;
            }

            if (readerTagsReadStarted != null)
            {
                readerTagsReadStarted(sender, e);
            }
        }

        /// <summary>
        /// Reader completed tags read handler.
        /// </summary>
        private void ReaderTagsReadCompleted(object sender, EventArgs e)
        {
            Action<object, EventArgs> readerTagsReadCompleted;

            lock (locker)
            {
                readerTagsReadCompleted = this.OnReaderTagsReadCompleted;
                
            }

            if (readerTagsReadCompleted != null)
            {
                readerTagsReadCompleted(sender, e);
            }
        }
        #endregion // Private methods
    }
}
