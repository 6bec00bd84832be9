/*
 * Session flag choices, with NotSpecified as the zero default value.
 */
namespace DrabeLix.Plugins.AsTagReader.Enums
{
    public enum SessionFlag
    {
        NotSpecified = 0,
        A,
        B,
        AB
    }
}
