namespace DrabeLix.Common.Configuration.Enums
{
  /// <summary>
  /// Implicit values 0 and 1.
  /// </summary>
  public enum AssetsLoadMode
  {
    FastWithoutSorting,
    NormalWithSorting,
    // The names the core uses for the same values.
    Fast = FastWithoutSorting,
    OnDemand = FastWithoutSorting,
    OnReadTag = FastWithoutSorting,
    Normal = NormalWithSorting,
    Url = NormalWithSorting,
  }
}
