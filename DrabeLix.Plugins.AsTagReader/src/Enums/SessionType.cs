/*
 * Session choices S0 to S3, numbered 1 to 4, after NotSpecified.
 */
namespace DrabeLix.Plugins.AsTagReader.Enums
{
    public enum SessionType
    {
        NotSpecified = 0,
        S0,
        S1,
        S2,
        S3
    }
}
