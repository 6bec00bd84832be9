namespace DrabeLix.Common.Entities.Synchronization
{
  /// <summary>
  /// Explicit values from 0 to 4.
  /// </summary>
  public enum SyncMode
  {
    None = 0,
    Upload = 1,
    UploadAndDownload = 2,
    UploadAndFreshDownload = 3,
    SearchList = 4,
    // The names the core uses for the same modes; a menu choice is the flow it runs.
    OfflineUploadOnly = Upload,
    Inventory = Upload,
    IncrementalSyncAllVacuumed = Upload,
    OfflineUploadAndDownload = UploadAndDownload,
    StandardSync = UploadAndDownload,
    IncrementalSync = UploadAndDownload,
    IncrementalSyncVacuumed = UploadAndFreshDownload,
    OfflineUseMode = SearchList,
    AssetsListsSync = SearchList,
    // Download only: the local database is replaced by the server's.
    FreshDownload = 5,
    OnlineDownloadOnly = FreshDownload,
    FreshSync = FreshDownload,
  }
}
