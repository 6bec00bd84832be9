// Stand-in for the enumerations of the sled's ascii-protocol Java library
// (com.uk.cynenia.rfid.asciiprotocol.enumerations): each value carries the argument it puts on a
// command line. Field names are the ones the asciiprotocol binding reads.
using Android.Runtime;

namespace CyneniaSled.Java
{
    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/EnumerationBase")]
    public abstract class EnumerationBase
    {
        protected EnumerationBase(string argument, string description)
        {
            Argument = argument;
            Description = description;
        }

        public string Argument { [Register("getArgument")] get; }

        public string Description { [Register("getDescription")] get; }

        public override string ToString() => Description;
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/TriState")]
    public sealed class TriState : EnumerationBase
    {
        TriState(string a, string d) : base(a, d) { }
        [Register("NOT_SPECIFIED")] public static TriState NotSpecified = new TriState("", "Not specified");
        [Register("YES")] public static TriState Yes = new TriState("on", "Yes");
        [Register("NO")] public static TriState No = new TriState("off", "No");
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/Databank")]
    public sealed class Databank : EnumerationBase
    {
        Databank(string a, string d) : base(a, d) { }
        [Register("NOT_SPECIFIED")] public static Databank NotSpecified = new Databank("", "Not specified");
        [Register("ELECTRONIC_PRODUCT_CODE")] public static Databank ElectronicProductCode = new Databank("e", "EPC");
        [Register("TRANSPONDER_IDENTIFIER")] public static Databank TransponderIdentifier = new Databank("t", "TID");
        [Register("USER")] public static Databank User = new Databank("u", "User");
        [Register("RESERVED")] public static Databank Reserved = new Databank("r", "Reserved");
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm")]
    public sealed class QAlgorithm : EnumerationBase
    {
        QAlgorithm(string a, string d) : base(a, d) { }
        [Register("NOT_SPECIFIED")] public static QAlgorithm NotSpecified = new QAlgorithm("", "Not specified");
        [Register("FIXED")] public static QAlgorithm Fixed = new QAlgorithm("fix", "Fixed");
        [Register("DYNAMIC")] public static QAlgorithm Dynamic = new QAlgorithm("dyn", "Dynamic");
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect")]
    public sealed class QuerySelect : EnumerationBase
    {
        QuerySelect(string a, string d) : base(a, d) { }
        [Register("NOT_SPECIFIED")] public static QuerySelect NotSpecified = new QuerySelect("", "Not specified");
        [Register("ALL")] public static QuerySelect All = new QuerySelect("all", "All");
        [Register("NOT_SELECTED")] public static QuerySelect NotSelected = new QuerySelect("nsl", "Not selected");
        [Register("SELECTED")] public static QuerySelect Selected = new QuerySelect("sl", "Selected");
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession")]
    public sealed class QuerySession : EnumerationBase
    {
        QuerySession(string a, string d) : base(a, d) { }
        [Register("NOT_SPECIFIED")] public static QuerySession NotSpecified = new QuerySession("", "Not specified");
        [Register("SESSION_0")] public static QuerySession Session0 = new QuerySession("s0", "Session 0");
        [Register("SESSION_1")] public static QuerySession Session1 = new QuerySession("s1", "Session 1");
        [Register("SESSION_2")] public static QuerySession Session2 = new QuerySession("s2", "Session 2");
        [Register("SESSION_3")] public static QuerySession Session3 = new QuerySession("s3", "Session 3");
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget")]
    public sealed class QueryTarget : EnumerationBase
    {
        QueryTarget(string a, string d) : base(a, d) { }
        [Register("NOT_SPECIFIED")] public static QueryTarget NotSpecified = new QueryTarget("", "Not specified");
        [Register("TARGET_A")] public static QueryTarget TargetA = new QueryTarget("a", "Target A");
        [Register("TARGET_B")] public static QueryTarget TargetB = new QueryTarget("b", "Target B");
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction")]
    public sealed class SelectAction : EnumerationBase
    {
        SelectAction(string a, string d) : base(a, d) { }
        [Register("NOT_SPECIFIED")] public static SelectAction NotSpecified = new SelectAction("", "Not specified");
        [Register("ASSERT_SET_A_NOT_DEASSERT_SET_B")] public static SelectAction A0 = new SelectAction("0", "Assert/deassert");
        [Register("ASSERT_SET_A_NOT_NOTHING_NOTHING")] public static SelectAction A1 = new SelectAction("1", "Assert/nothing");
        [Register("NOTHING_NOTHING_NOT_DEASSERT_SET_B")] public static SelectAction A2 = new SelectAction("2", "Nothing/deassert");
        [Register("TOGGLE_TOGGLE_NOT_NOTHING_NOTHING")] public static SelectAction A3 = new SelectAction("3", "Toggle/nothing");
        [Register("DEASSERT_SET_B_NOT_ASSERT_SET_A")] public static SelectAction A4 = new SelectAction("4", "Deassert/assert");
        [Register("DEASSERT_SET_B_NOT_NOTHING_NOTHING")] public static SelectAction A5 = new SelectAction("5", "Deassert/nothing");
        [Register("NOTHING_NOTHING_NOT_ASSERT_SET_A")] public static SelectAction A6 = new SelectAction("6", "Nothing/assert");
        [Register("NOTHING_NOTHING_NOT_TOGGLE_TOGGLE")] public static SelectAction A7 = new SelectAction("7", "Nothing/toggle");
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget")]
    public sealed class SelectTarget : EnumerationBase
    {
        SelectTarget(string a, string d) : base(a, d) { }
        [Register("NOT_SPECIFIED")] public static SelectTarget NotSpecified = new SelectTarget("", "Not specified");
        [Register("SESSION_0")] public static SelectTarget Session0 = new SelectTarget("s0", "Session 0");
        [Register("SESSION_1")] public static SelectTarget Session1 = new SelectTarget("s1", "Session 1");
        [Register("SESSION_2")] public static SelectTarget Session2 = new SelectTarget("s2", "Session 2");
        [Register("SESSION_3")] public static SelectTarget Session3 = new SelectTarget("s3", "Session 3");
        [Register("SELECTED")] public static SelectTarget Selected = new SelectTarget("sl", "Selected");
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction")]
    public sealed class SwitchAction : EnumerationBase
    {
        SwitchAction(string a, string d) : base(a, d) { }
        [Register("NO_CHANGE")] public static SwitchAction NoChange = new SwitchAction("", "No change");
        [Register("OFF")] public static SwitchAction Off = new SwitchAction("off", "Off");
        [Register("INVENTORY")] public static SwitchAction Inventory = new SwitchAction("iv", "Inventory");
        [Register("BARCODE")] public static SwitchAction Barcode = new SwitchAction("bc", "Barcode");
        [Register("READ")] public static SwitchAction Read = new SwitchAction("rd", "Read");
        [Register("WRITE")] public static SwitchAction Write = new SwitchAction("wr", "Write");
        [Register("USER")] public static SwitchAction User = new SwitchAction("usr", "User");
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState")]
    public sealed class SwitchState : EnumerationBase
    {
        SwitchState(string a, string d) : base(a, d) { }
        [Register("NOT_SPECIFIED")] public static SwitchState NotSpecified = new SwitchState("", "Not specified");
        [Register("OFF")] public static SwitchState Off = new SwitchState("off", "Off");
        [Register("SINGLE")] public static SwitchState Single = new SwitchState("single", "Single");
        [Register("DOUBLE")] public static SwitchState Double = new SwitchState("double", "Double");

        public static SwitchState Parse(string argument)
        {
            foreach (SwitchState s in new[] { Off, Single, Double })
            {
                if (s.Argument == argument)
                    return s;
            }
            return NotSpecified;
        }
    }
}
