namespace DrabeLix.Core.Synchronization.Activities
{
    using DrabeLix.Client;
    using DrabeLix.Common.Entities.Synchronization.Data;
    using DrabeLix.Core.Synchronization.EventArgs;

    /// <summary>
    /// Activity that download server variables and saves it local.
    /// </summary>
    internal class DownloadServerVariablesActivity : SyncActivity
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
                return Resources.DownloadServerSettings;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when this instance is executed.
        /// </summary>
        protected override void OnExecute()
        {
            this.DownloadNumberOfLocations();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Downloads the number of locations.
        /// </summary>
        private void DownloadNumberOfLocations()
        {
            AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetItemsCount(this.GetItemsCountResultHandler);
        }


        /// <summary>
        /// Gets the items count result handler.
        /// </summary>
        /// <param name="result">
        /// The result.
        /// </param>
        private void GetItemsCountResultHandler(ItemsCountResult result)
        {
            if (result != null && result.Success)
            {
                // Only the total location count is downloaded; it is kept in the shared state for
                // later steps.
                this.State.TotalLocationsCountOnServer = result.ItemsCount;
                this.InvokeOnExecuted();
            }
            else
            {
                var error = result == null
                                ? "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                                : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(error));
            }
        }

        #endregion
    }
}
