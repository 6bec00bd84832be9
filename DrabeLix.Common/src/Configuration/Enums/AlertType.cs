using System;

namespace DrabeLix.Common.Configuration.Enums
{
  /// <summary>
  /// Flags, so alerts combine. For example, Beep | Vibrate is 5.
  /// </summary>
  [Flags]
  public enum AlertType
  {
    None = 0,
    Beep = 1,
    VisualAlert = 2,
    Vibrate = 4,
    // The names the core uses for the same values.
    Sound = Beep,
    Message = VisualAlert,
    Vibration = Vibrate,
  }
}
