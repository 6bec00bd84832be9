namespace DrabeLix.Core.Providers
{
    using System;
    using System.Linq;

    using DrabeLix.Common.Entities;
    using DrabeLix.Core.Devices;
    using DrabeLix.Core.Synchronization.Threading;
    using DrabeLix.Core.Threading.Collections;

    /// <summary>
    /// The geiger provider.
    /// </summary>
    public class GeigerCounterProvider : IDisposable
    {
        /// <summary>
        /// The view model.
        /// </summary>
        private readonly ITagFindViewModel viewModel;

        /// <summary>
        /// The geiger counter action.
        /// </summary>
        private PeriodicAction geigerCounterAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeigerCounterProvider"/> class.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        public GeigerCounterProvider(ITagFindViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        /// <summary>
        /// The tag find view model.
        /// </summary>
        public interface ITagFindViewModel
        {
            /// <summary>
            /// Gets or sets a value indicating whether reading started.
            /// </summary>
            bool ReadingStarted { get; set; }

            /// <summary>
            /// Gets or sets the distance.
            /// </summary>
            float Distance { get; set; }

            /// <summary>
            /// Gets or sets the proximity.
            /// </summary>
            string Proximity { get; set; }

            /// <summary>
            /// Gets or sets the accuracy.
            /// </summary>
            double Accuracy { get; set; }

            /// <summary>
            /// Gets or sets the rssi.
            /// </summary>
            double Rssi { get; set; }

            /// <summary>
            /// Gets a value indicating whether operating system is iOS.
            /// </summary>
            bool iOS { get; }

            /// <summary>
            /// Gets the find me using gat timeout seconds.
            /// </summary>
            int FindMeUsingGatTimeoutSeconds { get; }

            /// <summary>
            /// Gets a value indicating whether tag support find mee.
            /// </summary>
            bool TagSupportFindMe { get; }
        }

        /// <summary>
        /// Gets a value indicating whether geiger counter support.
        /// </summary>
        public bool GeigerCounterSupport
        {
            get
            {
                // Support means the RFID reader is connected, or a beacon reader is connected and
                // the tag supports find-me.
                return ReaderFactory.Instance.IsConnected || (BeaconReaderFactory.Instance.IsConnected && this.viewModel.TagSupportFindMe);
            }
        }

        /// <summary>
        /// Gets or sets the on tags read started action.
        /// </summary>
        public Action OnTagsReadStartedAction { get; set; }

        /// <summary>
        /// Gets or sets the on tags read stoped action.
        /// </summary>
        public Action OnTagsReadStopedAction { get; set; }

        /// <summary>
        /// Gets or sets the read rssi collection.
        /// </summary>
        private ReadRssiCollection ReadRssiCollection { get; set; }

        /// <summary>
        /// The on tags read started.
        /// </summary>
        public void OnTagsReadStarted()
        {
            if (this.GeigerCounterSupport)
            {
                this.OnTagsReadStartedAction?.Invoke(); 
                // InitGeigerCounter must run first, or this dereferences a null periodic action.
                this.geigerCounterAction.Active = this.viewModel.ReadingStarted;
            }
        }

        /// <summary>
        /// The on tags read completed.
        /// </summary>
        public void OnTagsReadCompleted()
        {
            // Past readings are dropped at stop so that stale RSSI does not feed the next session.
            this.ReadRssiCollection?.Clear();

            if (this.GeigerCounterSupport)
            {
                this.OnTagsReadStopedAction?.Invoke(); 
                this.geigerCounterAction.Active = this.viewModel.ReadingStarted;
            }
        }

        /// <summary>
        /// The init geiger counter.
        /// </summary>
        public void InitGeigerCounter()
        {
            this.ReadRssiCollection = new ReadRssiCollection();
            // Ticks every 100 ms once activated, recalculating the view model from recent
            // readings.
            this.geigerCounterAction = new PeriodicAction(this.GeigerCounterAction)
                                           {
                                               Period = TimeSpan.FromMilliseconds(100)
                                           };
        }

        /// <summary>
        /// The add tag read.
        /// </summary>
        /// <param name="rssiLocal">
        /// The rssi local.
        /// </param>
        public void AddTagRead(double? rssiLocal)
        {
            // A missing RSSI is stored as 0, which lowers the average.
            this.ReadRssiCollection.Add(new RssiItem() { ReadTimeUtc = DateTime.UtcNow, Rssi = rssiLocal ?? 0 });
        }

        /// <summary>
        /// The update view geiger counter.
        /// </summary>
        private void GeigerCounterAction()
        {
            // Only readings from the recent window are averaged; the arguments 1 and 3 are passed
            // as they stand.
            var readingsLocal = this.ReadRssiCollection.GetItemsFromLastReadInSeconds(true, 1, 3);
            if (readingsLocal.Count == 0)
            {
                // No recent reads resets the display, with accuracy -1 meaning no distance
                // estimate.
                this.viewModel.Rssi = 0;
                this.viewModel.Distance = 0;
                this.viewModel.Accuracy = -1;
                return;
            }

            // Plain mean; for example readings of -60 and -70 give -65.
            double rssiLocal = readingsLocal.Sum(item => item.Rssi) / readingsLocal.Count;
            this.viewModel.Rssi = Math.Round(rssiLocal, 0);
            // Beacon reading gives a distance estimate plus a percentage; otherwise only the RFID
            // reader's percentage is set, leaving accuracy and proximity as they were.
            if (BeaconReaderFactory.Instance.ReadingIsStarted)
            {
                this.viewModel.Accuracy = (float)BeaconReaderFactory.Instance.CalculateDistance(rssiLocal, this.viewModel.iOS);
                this.viewModel.Proximity = string.Empty;
                this.viewModel.Distance = BeaconReaderFactory.Instance.RssiToPercentage(rssiLocal);
            }
            else
            {
                this.viewModel.Distance = ReaderFactory.Instance.RssiToPercentage(rssiLocal);
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                var local = this.geigerCounterAction;
                if (local != null)
                {
                    // Deactivated before the reference is dropped so the timer stops ticking
                    // against cleared state.
                    local.Active = false;
                }

                this.geigerCounterAction = null;
                this.OnTagsReadStartedAction = null;
                this.OnTagsReadStopedAction = null;
                this.ReadRssiCollection?.Clear();
                this.ReadRssiCollection = null;
            }
        }
    }
}
