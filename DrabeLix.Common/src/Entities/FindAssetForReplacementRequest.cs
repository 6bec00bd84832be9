/*
 * Lookup request for a replacement: a UPC, the replaced and replacement UPCs with optional IDs,
 * and an optional edit-during-replacement flag.
 */
namespace DrabeLix.Common.Entities
{
  public class FindAssetForReplacementRequest
  {
    #region Public Properties

    public string Upc { get; set; }

    public string ReplacedUpc { get; set; }

    public string ReplacementUpc { get; set; }

    public bool? EditAssetDuringReplacement { get; set; }

    public int? Id { get; set; }

    public int? ReplacedId { get; set; }

    public int? ReplacementId { get; set; }

    #endregion
  }
}
