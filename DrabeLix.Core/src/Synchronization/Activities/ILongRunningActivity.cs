namespace DrabeLix.Core.Synchronization.Activities
{
    /// <summary>
    /// Marks an activity that takes long; SyncActivity.IsLongRunning checks for it.
    /// </summary>
    public interface ILongRunningActivity
    {
    }
}
