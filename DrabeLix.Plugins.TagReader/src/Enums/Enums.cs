/*
 * Enumerations for tag memory banks and for query and select settings; each one reserves 0 as
 * NotSpecified, so an unassigned field of these types reads as NotSpecified.
 */
namespace DrabeLix.Plugins.TagReader.Enums
{
    public enum DataBank
    {
        /// <summary>
        /// The bare attribute uses the parameterless constructor, so its Description stays null.
        /// </summary>
        [Description] NotSpecified = 0,
        ElectronicProductCode,
        TransponderIdentifier,
        User,
        Reserved
    }

    public enum QAlgorithm
    {
        NotSpecified = 0,
        Fixed,
        Dynamic
    }

    public enum QuerySelect
    {
        NotSpecified = 0,
        All,
        NSL,
        SL
    }

    public enum QuerySession
    {
        NotSpecified = 0,
        S0,
        S1,
        S2,
        S3
    }

    public enum QueryTarget
    {
        NotSpecified = 0,
        A,
        B
    }

    /// <summary>
    /// After NotSpecified the members run from 1 to 8, and each name joins two actions with an
    /// underscore.
    /// </summary>
    public enum SelectAction
    {
        NotSpecified = 0,
        AssertSetA_DeassertSetB,
        AssertSetA_NothingNothing,
        NothingNothing_DeassertSetB,
        ToggleToggle_NothingNothing,
        DeassertSetB_AssertSetA,
        DeassertSetB_NothingNothing,
        NothingNothing_AssertSetA,
        NothingNothing_ToggleToggle
    }

    public enum SelectTarget
    {
        NotSpecified = 0,
        S0,
        S1,
        S2,
        S3,
        SL
    }
}
