/*
 * Outcome holder pairing a success flag and message with the compact asset it concerns.
 */
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Entities
{
  public class AssetResult
  {
    #region Public Properties

    public bool Success { get; set; }

    public string Message { get; set; }

    public CompactAsset Asset { get; set; }

    #endregion
  }
}
