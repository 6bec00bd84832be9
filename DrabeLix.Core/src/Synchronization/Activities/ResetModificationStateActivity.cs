namespace DrabeLix.Core.Synchronization.Activities
{
    using DrabeLix.Common.Managers;

    /// <summary>
    /// Resets the state of the modification on local database
    /// </summary>
    public class ResetModificationStateActivity : SyncActivity, ILongRunningActivity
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
                return Resources.ResetModificationStateActivityTitle;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when this instance is executed.
        /// </summary>
        protected override void OnExecute()
        {
            // The tables are reset in sequence without a try block, so an exception from one
            // manager skips the remaining tables and the completion signal.
            new AssetTagsManager().ResetModificationState();
            new AssetsManager().ResetModificationState();
            new LocationsManager().ResetModificationState();
            new TagsFoundManager().ResetModificationState();
            this.InvokeOnExecuted();
        }

        #endregion
    }
}
