/*
 * Shows one asset tag taken from the navigation bag and helps the user locate it with the RFID,
 * barcode and beacon readers. The constructor builds the left-drawer actions: tag reading, an
 * optional beacon search, transmit power and an optional beacon range filter. It also creates the
 * find-me and geiger counter providers that later methods share. Reader setup is narrowed to this
 * one tag in find mode, and each batch of reads is handled on a pool thread, which either feeds
 * signal strength to the geiger counter or updates the distance, RSSI and proximity properties and
 * beeps on a match. The start and completion callbacks reset those properties, and
 * ReleaseResources disposes both providers.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using CytaNo.Components.TagReader;
using DrabeLix.Common;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Log;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Providers;
using DrabeLix.Core.ViewModels.Enums;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Core.Providers.Ble;
using DrabeLix.Common.Configuration;
using DrabeLix.Core.Utils;

namespace DrabeLix.Core.ViewModels
{
    public class AssetTagDetailsViewModel : BaseBagViewModel<AssetTagDetailsViewModel.ViewModelBag>, GeigerCounterProvider.ITagFindViewModel
    {
        /// <summary>
        /// Distance and ReadingStarted raise change notifications by these literal names, so any
        /// listener that compares property names must use the same strings.
        /// </summary>
        public const string DistancePropertyName = "Distance";
        public const string ReadingStartedPropertyName = "ReadingStarted";
        private static readonly ILog Log = LogManager.GetLogger(typeof(AssetTagDetailsViewModel));
        /// <summary>
        /// Maps the action requested in the bag to a routine run by InvokeOnViewLoadedAction; only
        /// FindBeacon has an entry, so any other requested type does nothing.
        /// </summary>
        private readonly Dictionary<ViewLoadedActionType, Func<AssetTagDetailsViewModel, Task>> actions = new Dictionary<ViewLoadedActionType, Func<AssetTagDetailsViewModel, Task>>
        {
            { ViewLoadedActionType.FindBeacon, FindByBeacon }
        };
        private readonly IFindMeProvider findMeProvider;
        private readonly GeigerCounterProvider geigerCounter;
        private string tag;
        private string tagTitle;
        private bool readingStarted;
        private float distance;
        private double rssi;
        private TagType tagType;
        private double accuracy;
        private string proximity;
        private string tagFormated;

        public AssetTagDetailsViewModel()
        {
            IsSupportInstanceState = true;
            readingStarted = false;
            // With a bag Title of "Asset" this gives "Asset:".
            TagTitle = string.Format("{0}:", Bag.Title);
            // TagType is set before Tag because the Tag setter formats TagFormated through
            // GetTagDisplayText using the current TagType; in the other order the text would be
            // formatted with the default TagType.
            TagType = Bag.TagType;
            Tag = Bag.Tag;

            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.StartTagReading, () => StartTagReading(), () => this.CanStartTagReading, "TagReadIcon.png", true));

            // The beacon drawer items are added only when the beacon reader is supported and the
            // asset configuration exists and enables beacon devices; a null configuration at
            // either level turns them off.
            bool findBeaconEnabled = (BeaconReaderFactory.Instance.Supported && ConfigurationManager.Instance.ApplicationConfiguration != null && ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null && ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport);

            // Created for every tag type, not just beacons; FindByBeacon, StopBeaconsReading and
            // TagSupportFindMe all use it.
            this.findMeProvider = FindMeProviderFactory.GetProvider(this, new string[] { Bag.Tag });

            if (findBeaconEnabled)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.FindBeaconTag, async () =>
                {
                    HidePanel();
                    await FindByBeacon(this);

                }, () => this.CanStartBeaconsReading, "BeaconIcon.png"));
            }

            // The slider reads its range and current value from the RFID reader, writes changes
            // through SaveTransmitPower, and is enabled only while the reader is connected.
            LeftDrawerItems.Add(new LeftDrawerSliderViewModel(Resources.TransmitPower,
                ReaderFactory.Instance.MinTransmitPower, ReaderFactory.Instance.MaxTransmitPower, ReaderFactory.Instance.CurrentTransmitPower, Resources.TransmitPowerDisplayFormat,
                () => ReaderFactory.Instance.CurrentTransmitPower,
                value => { ReaderFactory.Instance.SaveTransmitPower(value, this); },
                () => ReaderFactory.Instance.IsConnected));

            if (findBeaconEnabled)
            {
                // The two thumbs read and write the beacon reader's left and right filter values,
                // and their labels come from FloatValueToDbFormated.
                LeftDrawerItems.Add(new LeftDrawerRangeViewModel(Resources.BeaconRangeFilter,
                    BeaconReaderFactory.Instance.LeftBeaconRangeFilter, BeaconReaderFactory.Instance.RightBeaconRangeFilter,
                    left => BeaconReaderFactory.Instance.FloatValueToDbFormated(left),
                    right => BeaconReaderFactory.Instance.FloatValueToDbFormated(right),
                    () => BeaconReaderFactory.Instance.LeftBeaconRangeFilter, () => BeaconReaderFactory.Instance.RightBeaconRangeFilter,
                    (left, right) => { BeaconReaderFactory.Instance.UpdateFilterValue(left, right); }));
            }

            this.geigerCounter = new GeigerCounterProvider(this);

            // OnTagsRead checks the same support flag to choose between geiger counter updates and
            // the distance display.
            if (this.geigerCounter.GeigerCounterSupport)
            {
                this.geigerCounter.InitGeigerCounter();
            }

        }

        public bool GeigerCounterSupport
        {
            // Returns false while geigerCounter is still unassigned, that is, before the
            // constructor reaches its creation.
            get { return this.geigerCounter?.GeigerCounterSupport ?? false; }
        }

        /// <summary>
        /// The callback is stored on the geiger counter provider rather than in this view model.
        /// </summary>
        public Action OnTagsReadStartedAction
        {
            get { return this.geigerCounter.OnTagsReadStartedAction; }
            set { this.geigerCounter.OnTagsReadStartedAction = value; }
        }

        public Action OnTagsReadStopedAction
        {
            get { return this.geigerCounter.OnTagsReadStopedAction; }
            set { this.geigerCounter.OnTagsReadStopedAction = value; }
        }

        public string Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
                RaisePropertyChanged(() => this.Tag);
                this.TagFormated = this.tag;
            }
        }

        public string TagFormated
        {
            get
            {
                return this.tagFormated;
            }
            set
            {
                // The stored value is the display form, not the raw value passed in, so reading
                // TagFormated back gives GetTagDisplayText's result for the current TagType.
                this.tagFormated = DrabeLix.Common.Entities.DisplayTextProvider.GetTagDisplayText(value, TagType);
                RaisePropertyChanged(() => this.TagFormated);
            }
        }

        public string TagTitle
        {
            get
            {
                return this.tagTitle;
            }
            set
            {
                this.tagTitle = value;
                RaisePropertyChanged(() => this.TagTitle);
            }
        }

        public TagType TagType
        {
            get
            {
                return this.tagType;
            }
            set
            {
                this.tagType = value;
                RaisePropertyChanged(() => this.TagType);
            }
        }

        public float Distance
        {
            get
            {
                return this.distance;
            }
            set
            {
                this.distance = value;
                // Holds RssiToPercentage of the last beacon RSSI while the geiger counter is not
                // used; it is reset to 0 when reading starts and ends.
                RaisePropertyChanged(DistancePropertyName);
            }
        }

        public double Rssi
        {
            get
            {
                return this.rssi;
            }
            set
            {
                this.rssi = value;
                RaisePropertyChanged(() => this.Rssi);
                // RssiText is derived from Rssi, Accuracy and Proximity, so each of their setters
                // also announces it.
                RaisePropertyChanged(() => this.RssiText);
            }
        }

        public int FindMeUsingGatTimeoutSeconds
        {
            get
            {
                return FindMe.FindMeGapTimeoutSec;
            }
        }

        public bool TagSupportFindMe
        {
            get
            {
                return this.findMeProvider?.TagSupportFindMe ?? false;
            }
        }

        public double Accuracy
        {
            get
            {
                return this.accuracy;
            }
            set
            {
                this.accuracy = value;
                RaisePropertyChanged(() => this.Accuracy);
                RaisePropertyChanged(() => this.RssiText);
            }
        }

        public string Proximity
        {
            get
            {
                return this.proximity;
            }
            set
            {
                this.proximity = value;
                RaisePropertyChanged(() => this.Proximity);
                RaisePropertyChanged(() => this.RssiText);
            }
        }

        public string RssiText
        {
            get
            {
                // Accuracy -1 is the reset value written when reading starts or ends, so the short
                // form is used until a beacon reading arrives. With Proximity P, Accuracy 1.234
                // and Rssi -70, the long form reads "P (~1.23m); RSSI: -70db; " and the short form
                // reads "-70 dB".
                if (Accuracy > -1 && !string.IsNullOrEmpty(Proximity))
                {
                    return string.Format("{0} (~{1:N2}m); RSSI: {2}db; ", Proximity, Accuracy, Rssi);
                }

                return string.Format("{0} dB", Rssi);
            }
        }

        public bool ReadingStarted
        {
            get
            {
                return this.readingStarted;
            }

            set
            {
                this.readingStarted = value;
                RaisePropertyChanged(ReadingStartedPropertyName);
                // ReadingStopped is the negation of ReadingStarted, so it is announced together
                // with it.
                this.RaisePropertyChanged(() => this.ReadingStopped);
            }
        }

        public bool ReadingStopped
        {
            get
            {
                return !this.ReadingStarted;
            }
        }

        public async override Task StopBeaconsReading(bool timeoutElapsed)
        {
            // The base reading is stopped in both cases. The find-me scan is stopped as well only
            // when the stop was not caused by the timeout, and a failure there is logged and
            // swallowed so the caller still completes.
            await base.StopBeaconsReading(timeoutElapsed);

            if (!timeoutElapsed)
            {
                try
                {
                    await this.findMeProvider.StopScanningCommand();
                }
                catch (Exception ex)
                {
                    Log.Error("Cannot stop beacons reading.", ex);
                }
            }
        }

        public override void InitializeReaders(bool skeepBeaconInitializationWhenInUse = false, bool upc = true, bool epc = true, bool findMode = false, string[] upcs = null,
            string[] epcs = null, string[] beaconIDs = null, bool doNotOvrrideEventListeners = false, bool initRfidReaderSettings = true)
        {
            // The caller's find mode and tag lists are ignored: find mode is always on, and only
            // the list matching TagType carries this.Tag while the other two get a single empty
            // string. For TagType Epc and Tag "X" the lists are upcs {""}, epcs {"X"} and
            // beaconIDs {""}. The last two flags are not forwarded, so the base method's defaults
            // apply.
            base.InitializeReaders(skeepBeaconInitializationWhenInUse, upc, epc, true, this.TagType == TagType.Upc ? new string[] { this.Tag } : new string[] { string.Empty },
                this.TagType == TagType.Epc ? new string[] { this.Tag } : new string[] { string.Empty },
                this.TagType == TagType.BeaconID ? new string[] { this.Tag } : new string[] { string.Empty });
        }

        public override void InitializeRfidReader(bool findMode, bool upc = true, bool epc = true, string[] upcs = null, string[] epcs = null, bool doNotOvrrideEventListeners = false, bool initReaderSettings = true)
        {
            // Same narrowing for the RFID reader alone: find mode is forced on and only the UPC or
            // EPC list matching TagType holds this.Tag.
            base.InitializeRfidReader(true, upc, epc, this.TagType == TagType.Upc ? new string[] { this.Tag } : new string[] { string.Empty },
                this.TagType == TagType.Epc ? new string[] { this.Tag } : new string[] { string.Empty });
        }

        protected override void OnTagsRead(List<ITag> tags)
        {
            // The work runs on a thread-pool thread so the reader callback returns at once, which
            // means the property setters below raise change notifications from that thread.
            ThreadPool.QueueUserWorkItem(ignore =>
            {
                if (tags != null)
                {
                    foreach (var tag in tags)
                    {
                        bool checkIfReadingApproved = false;
                        // Tags with an empty ID are skipped entirely.
                        if (!string.IsNullOrEmpty(tag.ID))
                        {
                            // An ignored tag only stops the progress indicator; nothing else is
                            // recorded for it.
                            if (IgnoreTag(tag))
                            {
                                this.StopProgress();
                            }
                            else
                            {
                                // Any tag passing this test is also an RfidTag, so this branch
                                // must come before the general RFID branch or beacons would go
                                // straight to the geiger counter.
                                if ((tag as RfidTag) is BeaconReaderFactory.BeaconTag)
                                {
                                    var rssi = (tag as RfidTag).Rssi;

                                    if (!this.GeigerCounterSupport)
                                    {
                                        var beaconTag = tag as BeaconReaderFactory.BeaconTag;

                                        // Without the geiger counter, every beacon read updates
                                        // the display, even one whose ID differs from Tag, and a
                                        // null RSSI is shown as 0. Only the beep is limited to the
                                        // matching beacon with a known proximity.
                                        this.Accuracy = BeaconReaderFactory.Instance.CalculateDistance(rssi, this.iOS);
                                        this.Proximity = beaconTag.Device.Proximity.ToString();
                                        this.Distance = BeaconReaderFactory.Instance.RssiToPercentage(rssi);
                                        this.Rssi = rssi ?? 0;
                                        checkIfReadingApproved = string.Equals(tag.ID, this.Tag, StringComparison.OrdinalIgnoreCase)
                                            && beaconTag.Device.Proximity != BeaconProximity.Unknown;
                                    }
                                    else
                                    {
                                        // With the geiger counter, other beacons are skipped, and
                                        // a null or zero RSSI is not counted.
                                        if (!string.Equals(tag.ID, this.Tag, StringComparison.OrdinalIgnoreCase))
                                        {
                                            continue;
                                        }

                                        if (rssi.HasValue && rssi.Value != 0)
                                        {
                                            this.geigerCounter.AddTagRead(rssi);
                                        }
                                    }
                                }
                                else if ((tag as RfidTag) is RfidTag)
                                {
                                    // Reached for every non-beacon RFID tag, whatever its ID and
                                    // whether or not the geiger counter is supported. This branch
                                    // never sets checkIfReadingApproved, so it never beeps.
                                    var rssi = (tag as RfidTag).Rssi;
                                    this.geigerCounter.AddTagRead(rssi);
                                }
                                else if (tag is BarcodeTag)
                                {
                                    // Barcode matching is exact and case-sensitive, unlike the
                                    // case-insensitive beacon comparison.
                                    checkIfReadingApproved = tag.ID == this.Tag;
                                }

                                if (checkIfReadingApproved && !this.GeigerCounterSupport)
                                {
                                    AudioPlayer.Instance.RfIdTagBeep();
                                }
                            }
                        }
                    }
                }
            });
        }

        protected override void OnTagsReadStarted()
        {
            // Accuracy -1 and an empty Proximity make RssiText fall back to the plain dB form.
            // ReadingStarted becomes true only when there is a tag to look for.
            this.Distance = 0;
            this.Rssi = 0;
            this.Accuracy = -1;
            this.Proximity = string.Empty;
            this.ReadingStarted = !string.IsNullOrEmpty(this.Tag);
            this.geigerCounter.OnTagsReadStarted();
        }

        protected override void OnTagsReadCompleted()
        {
            // Same reset as at the start, after which the geiger counter is told that reading has
            // ended.
            this.Distance = 0;
            this.Rssi = 0;
            this.Accuracy = -1;
            this.Proximity = string.Empty;
            this.ReadingStarted = false;
            this.geigerCounter.OnTagsReadCompleted();
        }

        public override void ReleaseResources()
        {
            // Both providers created in the constructor are disposed before the base class
            // releases its own resources.
            this.findMeProvider.Dispose();
            this.geigerCounter.Dispose();
            base.ReleaseResources();
        }

        public async Task InvokeOnViewLoadedAction()
        {
            // StartNew with an async lambda yields a Task<Task>. Awaiting it finishes once the
            // lambda returns its inner task, so the caller resumes without waiting for the action
            // itself to complete.
            await Task.Factory.StartNew(async () =>
            {
                var actionType = this.Bag.OnViewLoadedActionType;

                Func<AssetTagDetailsViewModel, Task> action;
                // TryGetValue leaves action null when the type has no entry, which makes the call
                // a no-op.
                this.actions.TryGetValue(actionType, out action);

                if (action != null)
                {
                    await action(this);
                }
            });
        }

        public static async Task FindByBeacon(AssetTagDetailsViewModel viewModel)
        {
            // When beacon reading cannot start, nothing happens and no progress is shown.
            if (viewModel.CanStartBeaconsReading)
            {
                viewModel.StartProgress(null, false);

                //wait for the view beginning to disappear
                await Task.Delay(TimeSpan.FromSeconds(2));

                // Scanning uses the gap configuration for the current platform. When the callback
                // delivers the beacons found, progress is stopped and beacon reading starts with
                // them.
                await viewModel.findMeProvider.StartScanningCommand(FindMe.FindMeWithGapConfiguration(viewModel.iOS),
                   async readiBeacons =>
                    {
                        viewModel.StopProgress();
                        viewModel.StartBeaconsReading(readiBeacons);
                    });
            }
        }

        /// <summary>
        /// Navigation parameters read once in the constructor: Tag, Title and TagType fill the
        /// display, and OnViewLoadedActionType selects the entry from actions.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public string Tag { get; set; }

            public string Title { get; set; }

            public TagType TagType { get; set; }

            public ViewLoadedActionType OnViewLoadedActionType { get; set; }
        }
    }
}
