/*
 * Plain data holder for a named list: ID, name, active flag, optional modification time.
 */
using System;

namespace DrabeLix.Common.Entities
{
  public class AssetList
  {
    public int ID { get; set; }

    public string Name { get; set; }

    public bool IsActive { get; set; }

    public DateTime? ModificationTime { get; set; }
  }
}
