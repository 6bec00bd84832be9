namespace DrabeLix.Common.Entities
{
  /// <summary>
  /// Explicit values from 0 to 2.
  /// </summary>
  public enum ModificationType
  {
    Insert = 0,
    Update = 1,
    Delete = 2,
    // The names the core uses for the same values.
    Deleted = Delete,

  }
}
