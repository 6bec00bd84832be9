/*
 * Request body holding a list of incoming compact assets, with no behavior.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Entities
{
  public class AddOrUpdateAssetsRequest
  {
    public List<IncomingCompactAsset> Items { get; set; }
  }
}
