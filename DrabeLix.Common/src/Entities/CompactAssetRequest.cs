/*
 * Request carrying only the integer Id of one compact asset.
 */
namespace DrabeLix.Common.Entities
{
  public class CompactAssetRequest
  {
    public int Id { get; set; }
  }
}
