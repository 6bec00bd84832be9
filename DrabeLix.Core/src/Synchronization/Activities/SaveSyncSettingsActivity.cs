namespace DrabeLix.Core.Synchronization.Activities
{
    using DrabeLix.Common.Entities.Synchronization;
    using DrabeLix.Core.Synchronization.Managers;

    /// <summary>
    /// The save sync settings activity.
    /// </summary>
    public class SaveSyncSettingsActivity : SyncActivity
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveSyncSettingsActivity"/> class.
        /// </summary>
        /// <param name="syncMode">The sync mode.</param>
        /// <param name="isBackgroundSync">is background sync</param>
        public SaveSyncSettingsActivity(SyncMode syncMode, bool isBackgroundSync)
        {
            this.mode = syncMode;
            this.isBackground = isBackgroundSync;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public override string Title
        {
            get
            {
                return Resources.SaveSettings;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when this instance is executed.
        /// </summary>
        protected override void OnExecute()
        {
            // A background sync records only its completion time and keeps the saved sync mode and
            // start time unchanged.
            if (this.isBackground)
            {
                this.SaveLastSyncDate();
            }
            else
            {
                this.SaveSyncMode();
                this.SaveLastSyncDate();

                // Inventory syncs do not overwrite the last start time, so it keeps the start of
                // the most recent sync of another mode.
                if (this.mode != SyncMode.Inventory)
                {
                    this.SaveLastStartSyncDateTime();
                }
            }

            this.InvokeOnExecuted();
        }

        #endregion

        #region Fields

        /// <summary>
        /// The sync mode.
        /// </summary>
        private readonly SyncMode mode;

        private readonly bool isBackground;

        #endregion

        #region Private Methods

        /// <summary>
        /// Saves the sync mode.
        /// </summary>
        private void SaveSyncMode()
        {
            var manager = new SyncModeManager();
            manager.SetSyncMode(this.mode);
        }

        /// <summary>
        /// Saves the last sync date.
        /// </summary>
        private void SaveLastSyncDate()
        {
            var manager = new SyncDateManager();
            // Stored in UTC, unlike the start time, which is taken as it is from
            // State.SyncStartDate.
            manager.SetLastSyncDateTime(System.DateTime.UtcNow);
        }

        private void SaveLastStartSyncDateTime()
        {
            var manager = new SyncDateManager();
            manager.SetLastStartSyncDateTime(this.State.SyncStartDate);
        }

        #endregion
    }
}
