namespace DrabeLix.Common.Entities
{
  /// <summary>
  /// DrabeLix is the fixed identifier 28; SupportAccount follows it as 29.
  /// </summary>
  public enum ManageableModuleType
  {
    DrabeLix = 28,
    SupportAccount,
  }
}
