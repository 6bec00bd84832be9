/*
 * A single signal-strength reading paired with its UTC read time.
 */
using System;

namespace DrabeLix.Common.Entities
{
  public class RssiItem
  {
    public double Rssi { get; set; }
    public DateTime ReadTimeUtc { get; set; }
  }
}
