/*
 * Holds a list of compact assets alongside a total record count.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Entities
{
  public class CompactAssetListResult
  {
    public int TotalRecords { get; set; }

    public List<CompactAsset> Assets { get; set; }
  }
}
