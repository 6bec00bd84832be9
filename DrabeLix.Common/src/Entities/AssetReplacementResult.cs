/*
 * Outcome of a replacement: a success flag and a message, with no behavior.
 */
namespace DrabeLix.Common.Entities
{
  public class AssetReplacementResult
  {
    #region Public Properties

    public bool Success { get; set; }

    public string Message { get; set; }

    #endregion
  }
}
