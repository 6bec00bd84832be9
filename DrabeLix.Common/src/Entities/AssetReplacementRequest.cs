/*
 * Describes one asset being swapped for another: both UPCs, both incoming compact asset records,
 * and where it happened as accuracy, latitude and longitude.
 */
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Entities
{
  public class AssetReplacementRequest
  {
    #region Public Properties

    public string ReplacedUpc { get; set; }

    public string ReplacementUpc { get; set; }

    public IncomingCompactAsset ReplacedAsset { get; set; }

    public IncomingCompactAsset ReplacementAsset { get; set; }

    public int Accuracy { get; set; }

    public double Latitude { get; set; }

    public double Longitude { get; set; }

    #endregion
  }
}
