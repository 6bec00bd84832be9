/*
 * Describes a beacon device: UUID, advertising protocol, two sensor column names and an optional
 * critical value for sensor 1.
 */
using System;
using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Entities
{
  public class BeaconDevice
  {
    public int ID { get; set; }

    public String UUID { get; set; }

    public BleAdvertisingProtocols BleAdvertisingProtocol { get; set; }

    public string Sensor1ColumnName { get; set; }

    public string Sensor2ColumnName { get; set; }

    public int? Sensor1CriticalValue { get; set; }

    /// <summary>
    /// True only when a critical value exists and is positive; null, 0 or a negative value give
    /// false.
    /// </summary>
    public bool DispalyWarningForSensor1
    {
      get {
        if (Sensor1CriticalValue.HasValue)
        {
          return Sensor1CriticalValue.Value > 0;
        }
        return false; } 
    }
  }
}
