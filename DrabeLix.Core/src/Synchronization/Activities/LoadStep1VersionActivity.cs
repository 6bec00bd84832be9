/*
 * Reads the saved step-1 version through SyncVersionManager into CurrentVersion and reports
 * success synchronously, without any server call.
 */
using DrabeLix.Core.Synchronization.Managers;

namespace DrabeLix.Core.Synchronization.Activities
{
    internal class LoadStep1VersionActivity : SyncActivity
    {
        public override string Title
        {
            get { return Resources.LoadingMaxVersionTitle; }
        }

        protected override void OnExecute()
        {
            var manager = new SyncVersionManager();
            CurrentVersion = manager.GetStep1Version();
            InvokeOnExecuted();
        }
    }
}
