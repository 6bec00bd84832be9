/*
 * Select flag choices; NotUsed is zero, the default when unset.
 */
namespace DrabeLix.Plugins.AsTagReader.Enums
{
    public enum SelectFlag
    {
        NotUsed = 0,
        All,
        NotSl,
        Sl
    }
}
