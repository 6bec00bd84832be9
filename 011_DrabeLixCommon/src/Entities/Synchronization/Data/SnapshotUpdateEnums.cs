namespace DrabeLix.Common.Entities.Synchronization.Data
{
  /// <summary>
  /// Implicit values, with None as 0.
  /// </summary>
  public enum SnapshotStatus
  {
    None,
    Building,
    Successful,
    Failed,
    AssetsLimitExceeded
  }

  public enum UpdateServerDatabaseStatus
  {
    None,
    Updating,
    Successful,
    Failed
  }
}
