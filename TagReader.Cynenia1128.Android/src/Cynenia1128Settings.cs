using System;

namespace TagReader.Cynenia1128.Android
{
    /// <summary>Query parameter for selecting which type of tag will participate in the query.</summary>
    public enum QuerySelect
    {
        /// <summary>No value specified.</summary>
        NotSpecified = 0,
        /// <summary>The SEL flag is ignored. The tag shall respond regardless of its SL flag status.</summary>
        All = 1,
        /// <summary>The tag shall respond only if its SEL flag is de-asserted, i.e. it is set to NOT_SELECTED.</summary>
        NSL = 2,
        /// <summary>The tag shall respond only if its SEL flag is asserted, i.e. it is set to SELECTED.</summary>
        SL = 3
    }
    /// <summary>Enumerates the Query sessions available.</summary>
    public enum QuerySession
    {
        /// <summary>No value specified.</summary>
        NotSpecified = 0,
        /// <summary>Session 0.</summary>
        S0 = 1,
        /// <summary>Session 1.</summary>
        S1 = 2,
        /// <summary>Session 2.</summary>
        S2 = 3,
        /// <summary>Session 3.</summary>
        S3 = 4
    }
    /// <summary>Query parameter for indicating which session flag (inventoried flag A or inventoried flag B) should the tag match in order to participate in the query.</summary>
    public enum QueryTarget
    {
        /// <summary>No value specified.</summary>
        NotSpecified = 0,
        /// <summary>Inventoried flag A.</summary>
        A = 1,
        /// <summary>Inventoried flag B.</summary>
        B = 2
    }
    /// <summary>Enumerates strategies to encode/select Q variables during inventory rounds.</summary>
    public enum QAlgorithm
    {
        /// <summary>No value specified.</summary>
        NotSpecified = 0,
        /// <summary>The Q values are fixed to the version indicated when initiating the inventory round.</summary>
        Fixed = 1,
        /// <summary>The Q values are selected dynamically by the reader.</summary>
        Dynamic = 2
    }
    /// <summary>Enumerates the data banks available on standard tags as defined by the EPC C1 G2 protocol.</summary>
    public enum DataBank
    {
        /// <summary>No value specified.</summary>
        NotSpecified = 0,
        /// <summary>Memory bank where Kill, Access, and EPC code are stored.</summary>
        ElectronicProductCode = 1,
        /// <summary>
        /// Memory bank where unique tag identifier is stored.
        /// This is the identifier that does NOT change after IC is manufactured and is unique for each tag.
        /// Typically it is an ASCII string.
        /// </summary>
        TransponderIdentifier = 2,
        /// <summary>User-defined memory bank.</summary>
        User = 3,
        /// <summary>Memory bank that stores access passwords and Kill password.</summary>
        Reserved = 4
    }
    /// <summary>Indicates which of a tag's inventory flags are involved in a Select command.</summary>
    public enum SelectTarget
    {
        /// <summary>No value specified.</summary>
        NotSpecified = 0,
        /// <summary>Inventory flag S0.</summary>
        S0 = 1,
        /// <summary>Inventory flag S1.</summary>
        S1 = 2,
        /// <summary>Inventory flag S2.</summary>
        S2 = 3,
        /// <summary>Inventory flag S3.</summary>
        S3 = 4,
        /// <summary>The SL flag.</summary>
        SL = 5
    }
    /// <summary>Identifies the actions a tag shall perform for each query parameter.</summary>
    public enum SelectAction
    {
        /// <summary>No value specified.</summary>
        NotSpecified = 0,
        /// <summary>Assert SL or inventory set A flag</summary>
        AssertSetA_DeassertSetB = 1,
        /// <summary>Assert SL or inventory set A flag</summary>
        AssertSetA_NothingNothing = 2,
        /// <summary>Do nothing</summary>
        NothingNothing_DeassertSetB = 3,
        /// <summary>Negate SL or (A → B, B → A)</summary>
        ToggleToggle_NothingNothing = 4,
        /// <summary>Deassert SL or inventory set B flag</summary>
        DeassertSetB_AssertSetA = 5,
        /// <summary>Deassert SL or inventory set B flag</summary>
        DeassertSetB_NothingNothing = 6,
        /// <summary>Do nothing</summary>
        NothingNothing_AssertSetA = 7,
        /// <summary>Do nothing</summary>
        NothingNothing_ToggleToggle = 8
    }
}
