/*
 * Algorithm choices, with NotSpecified as the zero default value.
 */
namespace DrabeLix.Plugins.AsTagReader.Enums
{
    public enum AlgorithmType
    {
        NotSpecified = 0,
        Fixed,
        Dynamic
    }
}
