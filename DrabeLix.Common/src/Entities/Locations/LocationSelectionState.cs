using System;

namespace DrabeLix.Common.Entities.Locations
{
  /// <summary>
  /// Marked Flags, but the values are 0, 1 and 2. So combining them with OR gives 3, which has no
  /// name.
  /// </summary>
  [Flags]
  public enum LocationSelectionState
  {
    NotSelected = 0,
    PartiallySelected = 1,
    Selected = 2,
    // The names the core uses for the same values.
    None = NotSelected,
    All = Selected,
  }
}
