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
  }
}
