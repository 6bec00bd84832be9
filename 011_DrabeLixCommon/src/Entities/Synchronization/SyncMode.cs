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
    SearchList = 4
  }
}
