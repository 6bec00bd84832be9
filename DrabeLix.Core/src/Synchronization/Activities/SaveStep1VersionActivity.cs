/*
 * Writes the current MaxVersion as the step-1 version through SyncVersionManager and reports
 * success at once; LoadStep1VersionActivity reads that stored value back into CurrentVersion.
 */
using DrabeLix.Core.Synchronization.Managers;

namespace DrabeLix.Core.Synchronization.Activities
{
    internal class SaveStep1VersionActivity : SyncActivity
    {
        public override string Title
        {
            get { return Resources.SaveSettings; }
        }

        protected override void OnExecute()
        {
            var manager = new SyncVersionManager();
            manager.SetStep1Version(MaxVersion);
            InvokeOnExecuted();
        }
    }
}
