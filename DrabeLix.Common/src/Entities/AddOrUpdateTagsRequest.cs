/*
 * Request body pairing a device identifier with a list of found tags.
 */
using System.Collections.Generic;

namespace DrabeLix.Common.Entities
{
  public class AddOrUpdateTagsRequest
  {
    public string DeviceId { get; set; }

    public List<TagFound> Items { get; set; }
  }
}
