/*
 * Lookup outcome: success flag, message, the compact asset found and whether it was already
 * replaced.
 */
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Entities
{
  public class FindAssetForReplacementResult
  {
    #region Public Properties

    public bool Success { get; set; }

    public string Message { get; set; }

    public CompactAsset Asset { get; set; }

    public bool AssetAlreadyReplaced { get; set; }

    #endregion
  }
}
