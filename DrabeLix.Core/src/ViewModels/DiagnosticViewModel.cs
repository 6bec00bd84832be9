/*
 * Backs a diagnostics screen that shows the reader connection state, current GPS accuracy and
 * Bluetooth LE support. The constructor settles whether saved instance state is restored, gets the
 * geo-location watcher and routes reader status changes into this class, then calls DataBind for
 * the first values. DataBind and GpsProviderStatusChanges start the watcher at most once, guarded
 * by _isGpsStarted. The watcher callbacks then keep CurrentGpsAccuracyText current. BeforeClose
 * detaches the reader callback and stops the watcher, resetting the guard.
 */
using System;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Core.Devices;
using DrabeLix.Core.GoogleAnalytics;

namespace DrabeLix.Core.ViewModels
{
    public class DiagnosticViewModel : BaseBagViewModel<DiagnosticViewModel.ViewModelBag>
    {
        public class ViewModelBag : IViewModelBag
        {
            public bool RestoreState { get; set; }
        }

        public DiagnosticViewModel()
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = false;

            // The restore flag comes from the bag passed in by navigation.
            IsRestoreInstanceState = Bag.RestoreState;

            if (!IsRestoreInstanceState)
            {
                // On a fresh open, the shared InstanceStateContext singleton is cleared so state
                // saved by an earlier screen is not reused.
                Common.Configuration.InstanceStateContext.Instance.Clear();
            }

            // The watcher must be obtained before DataBind runs, because DataBind reads IsEnabled
            // and may start it.
            _geoWatcher = this.GetService<IMvxGeoLocationWatcher>();

            // Hands ReaderConnectionStatusChanged to the inherited
            // RfidReaderConnectionStatuChanged member, so connection changes reach
            // CYNENIAConnectionStatus.
            RfidReaderConnectionStatuChanged = ReaderConnectionStatusChanged;

            DataBind();
        }

        #region Properties

        readonly IMvxGeoLocationWatcher _geoWatcher;

        public string CYNENIAConnectionStatusText
        {
            // Derived display text; it has no setter, so it refreshes only through the change
            // notification raised by the CYNENIAConnectionStatus setter.
            get { return CYNENIAConnectionStatus ? "Connected" : "Disconnected"; }
        }

        private bool _cyneniaConnectionStatus;

        public bool CYNENIAConnectionStatus
        {
            get
            {
                return _cyneniaConnectionStatus;
            }
            set
            {
                _cyneniaConnectionStatus = value;
                RaisePropertyChanged(() => CYNENIAConnectionStatus);
                // Both the flag and its text are raised, because bindings to the text would
                // otherwise keep the old wording.
                RaisePropertyChanged(() => CYNENIAConnectionStatusText);
            }
        }

        private string _currentGpsAccuracy;

        public string CurrentGpsAccuracyText
        {
            get
            {
                return _currentGpsAccuracy;
            }
            set
            {
                _currentGpsAccuracy = value;
                RaisePropertyChanged(()=> CurrentGpsAccuracyText);
            }
        }

        public string BLESupportText
        {
            get { return BLESupport ? "Supported" : "Not Supported"; }
        }

        private bool _bleSupport;

        public bool BLESupport
        {
            get
            {
                return _bleSupport;
            }
            set
            {
                _bleSupport = value;
                RaisePropertyChanged(() => BLESupport);
                // As with the reader status, the derived text must be raised alongside the flag.
                RaisePropertyChanged(() => BLESupportText);
            }
        }

        public IMvxCommand OpenLogsCommand
        {
            get
            {
                // A new relay command is built on each get, and it can always execute.
                return new MvxRelayCommand(DoOpenLogsCommand,
                                           () => true);
            }
        }

        public void DoOpenLogsCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.OpenLogs);

            // Asks the logs screen to open without restoring saved state.
            RequestNavigate<LogsViewModel>(
                new LogsViewModel.ViewModelBag()
                    {
                        RestoreState = false
                    });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tracks whether Start has been called, so the watcher is never started twice while
        /// running. BeforeClose sets it back to false.
        /// </summary>
        private bool _isGpsStarted;

        public void DataBind()
        {
            if (_geoWatcher.IsEnabled && !_isGpsStarted)
            {
                _geoWatcher.Start(GetSettings(), OnGeoLocationUpdated, OnGeoLocationUpdateFailed);
                _isGpsStarted = true;
            }

            // "Finding..." stays shown until OnGeoLocationUpdated receives a valid fix.
            CurrentGpsAccuracyText = _geoWatcher.IsEnabled
                                         ? "Finding..."
                                         : "Disabled";

            CYNENIAConnectionStatus = ReaderFactory.Instance.IsConnected;
            BLESupport = BeaconReaderFactory.Instance.Supported;
        }

        public void ReaderConnectionStatusChanged(bool connected)
        {
            CYNENIAConnectionStatus = connected;
        }

        /// <summary>
        /// Re-checks the provider after an outside change. When the provider is enabled, this
        /// method reads the static LastGeoLocation to show accuracy at once instead of waiting for
        /// the next update.
        /// </summary>
        public void GpsProviderStatusChanges()
        {
            if (_geoWatcher.IsEnabled)
            {
                if (!_isGpsStarted)
                {
                    _geoWatcher.Start(GetSettings(), OnGeoLocationUpdated, OnGeoLocationUpdateFailed);
                    _isGpsStarted = true;
                }

                MvxGeoLocation lastGeoLocation = MvxBaseGeoLocationWatcher.LastGeoLocation;
                // Accuracy is cast to int, which truncates. For example, 12.7 becomes "12".
                CurrentGpsAccuracyText = lastGeoLocation != null && lastGeoLocation.IsValid()
                                             ? ((int) lastGeoLocation.Coordinates.Accuracy).ToString()
                                             : "Finding...";
            }
            else
            {
                _geoWatcher.StopMonotoringInBackground();
                CurrentGpsAccuracyText = "Disabled";
            }
        }

        /// <summary>
        /// A failure changes the text only when the provider is off. Otherwise the last shown
        /// accuracy or "Finding..." is kept.
        /// </summary>
        private void OnGeoLocationUpdateFailed(MvxLocationError mvxLocationError)
        {
            if (!_geoWatcher.IsEnabled)
            {
                CurrentGpsAccuracyText = "Disabled";
            }
        }

        private void OnGeoLocationUpdated(MvxGeoLocation mvxGeoLocation)
        {
            // Null or invalid fixes are ignored, so the previous text stays.
            if (mvxGeoLocation != null && mvxGeoLocation.IsValid())
            {
                CurrentGpsAccuracyText = ((int) mvxGeoLocation.Coordinates.Accuracy).ToString();
            }
        }

        protected override void BeforeClose()
        {
            // Clears the factory's connection callback, so status changes are no longer delivered
            // through it after the screen closes.
            ReaderFactory.Instance.OnConnectionStatusChanged = null;
            if (_isGpsStarted)
            {
                _geoWatcher.Stop();
                _isGpsStarted = false;
            }
            base.BeforeClose();
        }

        private MvxGeoLocationOptions GetSettings()
        {
            // Requests continuous, high-accuracy, foreground reading. A new options object is
            // built for each Start call.
            return new MvxGeoLocationOptions
                       {
                           EnableHighAccuracy = true,
                           MaximumAge = 0,
                           MinAccuracy = 0,
                           ContinueLocationReading = true,
                           BackgroundMode = false
                       };
        }

        #endregion
    }
}
