namespace DrabeLix.Common.Entities.Enums
{
  /// <summary>
  /// 0 is the default, meaning no sync is needed.
  /// </summary>
  public enum SyncState
  {
    RowDoesNotRequireSynchronization = 0,
    RowShallBeTransferredToTheServer = 1
  }
}
