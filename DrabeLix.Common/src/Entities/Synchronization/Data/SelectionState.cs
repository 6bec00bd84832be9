namespace DrabeLix.Common.Entities.Synchronization.Data
{
  /// <summary>
  /// Only NotSelected is fixed at 0. The rest follow as 1 and 2.
  /// </summary>
  public enum SelectionState
  {
    NotSelected = 0,
    PartiallySelected,
    Selected,
    // The names the core uses for the same values.
    None = NotSelected,
    Partially = PartiallySelected,
  }
}
