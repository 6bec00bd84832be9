namespace DrabeLix.Common.Configuration.Enums
{
  /// <summary>
  /// Implicit values 0 and 1.
  /// </summary>
  public enum AssetsLoadMode
  {
    FastWithoutSorting,
    NormalWithSorting,
  }
}
