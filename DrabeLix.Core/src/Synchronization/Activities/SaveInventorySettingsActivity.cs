namespace DrabeLix.Core.Synchronization.Activities
{
    using DrabeLix.Core.Synchronization.Managers;

    /// <summary>
    ///     The activity to save inventory sync mode
    /// </summary>
    public class SaveInventorySettingsActivity : SyncActivity
    {
        /// <summary>
        ///     Gets the title.
        /// </summary>
        /// <value>
        ///     The title.
        /// </value>
        public override string Title
        {
            get
            {
                return Resources.SaveInventorySettings;
            }
        }

        #region Methods

        /// <summary>
        ///     Called when this instance is executed.
        /// </summary>
        protected override void OnExecute()
        {
            this.SaveInventoryMode();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Saves inventory mode.
        /// </summary>
        private void SaveInventoryMode()
        {
            var manager = new InventoryModeManager();
            // Saves the inventory mode from the shared state locally; nothing is sent to the
            // server.
            manager.SetInventoryMode(this.State.InventoryMode);
            this.InvokeOnExecuted();
        }

        #endregion
    }
}
