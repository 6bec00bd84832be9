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
    // Search list: no upload, the local database is replaced by the chosen asset lists' assets.
    FreshDownload = SearchList,
    // Upload, then a fresh download of the chosen profile's locations.
    OnlineDownloadOnly = UploadAndFreshDownload,
    FreshSync = UploadAndFreshDownload,
  }
}
