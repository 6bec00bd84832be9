namespace DrabeLix.Common.Entities.Synchronization
{
  /// <summary>
  /// Implicit values from 0.
  /// </summary>
  public enum ReplicationMode
  {
    Initial,
    Full,
    Find,
    IncrementalChanges,
    // The names the core uses for the same values.
    FullSyncToRadiant = Full,
    FindToApp = Find,
    AppToRadiant = IncrementalChanges,
  }
}
