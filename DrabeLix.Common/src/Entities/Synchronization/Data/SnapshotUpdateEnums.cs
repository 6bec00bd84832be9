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
    AssetsLimitExceeded,
    // The names the core uses for the same values.
    Queued = None,
    Processing = Building,
    Waiting = Building,
    Completed = Successful,
    LimitExceeded = AssetsLimitExceeded,
    // States only the core names.
    Ready,
    NoSchemaForCountryCode,
  }

  public enum UpdateServerDatabaseStatus
  {
    None,
    Updating,
    Successful,
    Failed,
    // The names the core uses for the same values.
    Notstarted = None,
    InProgress = Updating,
    Completed = Successful,
    PrimaryInitFailed = Failed,
    // A state only the core names.
    PartiallySuccessful,
  }
}
