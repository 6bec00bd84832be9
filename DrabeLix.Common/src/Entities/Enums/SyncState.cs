namespace DrabeLix.Common.Entities.Enums
{
  /// <summary>
  /// 0 is the default, meaning no sync is needed.
  /// </summary>
  public enum SyncState
  {
    RowDoesNotRequireSynchronization = 0,
    RowShallBeTransferredToTheServer = 1,
    // The names the core uses for the same values.
    NoChange = RowDoesNotRequireSynchronization,
    Update = RowShallBeTransferredToTheServer,
  }
}
