namespace DrabeLix.Core.Synchronization.Activities
{
    using DrabeLix.Common.Managers;

    /// <summary>
    /// Activity that cleans previously downloaded 
    /// locations and prepares Database before loading
    /// new location data.
    /// </summary>
    internal class LoadingLocationsActivity : SyncActivity
    {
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
                return Resources.LoadingLocationsTitle;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when this instance is executed.
        /// </summary>
        protected override void OnExecute()
        {
            try
            {
                // Failures while clearing are swallowed, so this step always reports success even
                // when the tables were not emptied.
                var manager = new DiagnosticManager();
                manager.ClearTable();

                AssociatedAttachmentManager attachmentManager = new AssociatedAttachmentManager();
                attachmentManager.ClearTable();
            }
            catch
            {
            }
            this.InvokeOnExecuted();
        }

        #endregion
    }
}
