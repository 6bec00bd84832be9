using System;

namespace DrabeLix.Common.Entities.Ble
{
  /// <summary>
  /// The byte storage allows eight flags. Five are used, so for example MainLed | Buzzer is 5.
  /// </summary>
  [Flags]
  public enum FindMeMode : byte
  {
    Off = 0,
    MainLed = 1 << 0,
    SeccondaryLed = 1 << 1,
    Buzzer = 1 << 2,
    Advertisiment = 1 << 3,
    ColoredLeds = 1 << 4,
    // The names the core uses for the same values.
    Deactivate = Off,
    NoFindMe = Off,
    off = Off,
  }
}
