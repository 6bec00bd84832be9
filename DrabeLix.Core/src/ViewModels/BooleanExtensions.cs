namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// Lets a nullable flag be negated inside a null-conditional chain, e.g. location?.ReadOnly?.Not().
    /// </summary>
    public static class BooleanExtensions
    {
        public static bool Not(this bool value)
        {
            return !value;
        }
    }
}
