// Stand-in for the commands of the sled's ascii-protocol Java library
// (com.uk.cynenia.rfid.asciiprotocol.commands): each builds its command line (".xx -flag value ...")
// from the parameters set on it and reads its own response. Only what the asciiprotocol binding's callers use.
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace CyneniaSled.Java
{
    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/IAsciiCommand")]
    public interface IAsciiCommand
    {
        string GetCommandLine();

        IAsciiCommandResponder GetSynchronousCommandResponder();
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiSelfResponderCommandBase")]
    public abstract class AsciiSelfResponderCommandBase : AsciiCommandLibraryResponderBase, IAsciiCommand
    {
        IAsciiCommandResponder synchronousCommandResponder;
        TriState takeNoAction;

        protected AsciiSelfResponderCommandBase(string commandName) : base(commandName)
        {
        }

        protected static T Synchronous<T>(T command) where T : AsciiSelfResponderCommandBase
        {
            command.synchronousCommandResponder = command;
            return command;
        }

        [Register("getSynchronousCommandResponder")]
        public IAsciiCommandResponder GetSynchronousCommandResponder() => synchronousCommandResponder;

        [Register("setSynchronousCommandResponder")]
        public void SetSynchronousCommandResponder(IAsciiCommandResponder value) => synchronousCommandResponder = value;

        [Register("setTakeNoAction")]
        public void SetTakeNoAction(TriState value) => takeNoAction = value;

        [Register("getCommandLine")]
        public string GetCommandLine()
        {
            StringBuilder line = new StringBuilder(CommandName);
            BuildCommandLine(line);
            Add(line, "n", takeNoAction);
            return line.ToString();
        }

        protected virtual void BuildCommandLine(StringBuilder line)
        {
        }

        protected static void Add(StringBuilder line, string flag, EnumerationBase value)
        {
            if (value != null && value.Argument.Length > 0)
                Add(line, flag, value.Argument);
        }

        protected static void Add(StringBuilder line, string flag, string value)
        {
            if (!string.IsNullOrEmpty(value))
                line.Append(" -").Append(flag).Append(' ').Append(value);
        }
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/InventoryCommand")]
    public sealed class InventoryCommand : AsciiSelfResponderCommandBase
    {
        readonly List<TransponderData> transponders = new List<TransponderData>();
        object transponderReceivedDelegate;
        TriState includeRssi, inventoryOnly, useAlert;
        int outputPower;
        int? qValue;
        Databank selectBank;
        string selectData;
        int selectLength, selectOffset;
        SelectAction selectAction;
        SelectTarget selectTarget;
        QAlgorithm qAlgorithm;
        QuerySelect querySelect;
        QuerySession querySession;
        QueryTarget queryTarget;

        [Register("<init>", "()V", "")]
        public InventoryCommand() : base(".iv")
        {
        }

        [Register("synchronousCommand")]
        public static InventoryCommand SynchronousCommand() => Synchronous(new InventoryCommand());

        [Register("setTransponderReceivedDelegate")] public void SetTransponderReceivedDelegate(object value) => transponderReceivedDelegate = value;
        [Register("setIncludeTransponderRssi")] public void SetIncludeTransponderRssi(TriState value) => includeRssi = value;
        [Register("setOutputPower")] public void SetOutputPower(int value) => outputPower = value;
        [Register("setInventoryOnly")] public void SetInventoryOnly(TriState value) => inventoryOnly = value;
        [Register("setSelectBank")] public void SetSelectBank(Databank value) => selectBank = value;
        [Register("setSelectData")] public void SetSelectData(string value) => selectData = value;
        [Register("setSelectLength")] public void SetSelectLength(int value) => selectLength = value;
        [Register("setSelectOffset")] public void SetSelectOffset(int value) => selectOffset = value;
        [Register("setSelectAction")] public void SetSelectAction(SelectAction value) => selectAction = value;
        [Register("setSelectTarget")] public void SetSelectTarget(SelectTarget value) => selectTarget = value;
        [Register("setQAlgorithm")] public void SetQAlgorithm(QAlgorithm value) => qAlgorithm = value;
        [Register("setQValue")] public void SetQValue(int value) => qValue = value;
        [Register("setQuerySelect")] public void SetQuerySelect(QuerySelect value) => querySelect = value;
        [Register("setQuerySession")] public void SetQuerySession(QuerySession value) => querySession = value;
        [Register("setQueryTarget")] public void SetQueryTarget(QueryTarget value) => queryTarget = value;
        [Register("setUseAlert")] public void SetUseAlert(TriState value) => useAlert = value;

        protected override void BuildCommandLine(StringBuilder line)
        {
            Add(line, "r", includeRssi);
            if (outputPower > 0)
                Add(line, "o", outputPower.ToString());
            Add(line, "io", inventoryOnly);
            Add(line, "sb", selectBank);
            if (!string.IsNullOrEmpty(selectData))
            {
                Add(line, "sd", selectData);
                Add(line, "sl", selectLength.ToString());
                Add(line, "so", selectOffset.ToString());
            }
            Add(line, "sa", selectAction);
            Add(line, "st", selectTarget);
            Add(line, "qa", qAlgorithm);
            Add(line, "qv", qValue?.ToString());
            Add(line, "ql", querySelect);
            Add(line, "qs", querySession);
            Add(line, "qt", queryTarget);
            Add(line, "al", useAlert);
        }

        protected override void ResponseDidStart() => transponders.Clear();

        protected override void ResponseDidReceiveParameter(string header, string value)
        {
            if (header == "EP")
                transponders.Add(new TransponderData(value));
            else if (header == "RI" && transponders.Count > 0 && int.TryParse(value, out int rssi))
                transponders[transponders.Count - 1].Rssi = rssi;
        }

        protected override void ResponseDidFinish(bool successful)
        {
            for (int i = 0; i < transponders.Count; i++)
            {
                if (transponderReceivedDelegate != null)
                    JavaVM.Call(transponderReceivedDelegate, "transponderReceived",
                        "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V", transponders[i], i < transponders.Count - 1);
            }
        }
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/BarcodeCommand")]
    public sealed class BarcodeCommand : AsciiSelfResponderCommandBase
    {
        object barcodeReceivedDelegate;

        [Register("<init>", "()V", "")]
        public BarcodeCommand() : base(".bc")
        {
        }

        public string Data { [Register("getData")] get; private set; }

        [Register("setBarcodeReceivedDelegate")]
        public void SetBarcodeReceivedDelegate(object value) => barcodeReceivedDelegate = value;

        protected override void ResponseDidReceiveParameter(string header, string value)
        {
            if (header != "BC")
                return;
            Data = value;
            if (barcodeReceivedDelegate != null)
                JavaVM.Call(barcodeReceivedDelegate, "barcodeReceived", "(Ljava/lang/String;)V", value);
        }
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/SwitchActionCommand")]
    public sealed class SwitchActionCommand : AsciiSelfResponderCommandBase
    {
        TriState asynchronousReportingEnabled;
        SwitchAction singlePressAction, doublePressAction;

        [Register("<init>", "()V", "")]
        public SwitchActionCommand() : base(".sa")
        {
        }

        [Register("synchronousCommand")]
        public static SwitchActionCommand SynchronousCommand() => Synchronous(new SwitchActionCommand());

        [Register("setAsynchronousReportingEnabled")] public void SetAsynchronousReportingEnabled(TriState value) => asynchronousReportingEnabled = value;
        [Register("setSinglePressAction")] public void SetSinglePressAction(SwitchAction value) => singlePressAction = value;
        [Register("setDoublePressAction")] public void SetDoublePressAction(SwitchAction value) => doublePressAction = value;

        protected override void BuildCommandLine(StringBuilder line)
        {
            Add(line, "a", asynchronousReportingEnabled);
            Add(line, "s", singlePressAction);
            Add(line, "d", doublePressAction);
        }
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/SwitchPressCommand")]
    public abstract class SwitchPressCommand : AsciiSelfResponderCommandBase
    {
        protected SwitchPressCommand(string commandName) : base(commandName)
        {
        }
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/SwitchSinglePressCommand")]
    public sealed class SwitchSinglePressCommand : SwitchPressCommand
    {
        SwitchSinglePressCommand() : base(".ps")
        {
        }

        [Register("synchronousCommand")]
        public static SwitchSinglePressCommand SynchronousCommand() => Synchronous(new SwitchSinglePressCommand());
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/AbortCommand")]
    public sealed class AbortCommand : AsciiSelfResponderCommandBase
    {
        [Register("<init>", "()V", "")]
        public AbortCommand() : base(".ab")
        {
        }

        [Register("synchronousCommand")]
        public static AbortCommand SynchronousCommand() => Synchronous(new AbortCommand());
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/FactoryDefaultsCommand")]
    public sealed class FactoryDefaultsCommand : AsciiSelfResponderCommandBase
    {
        [Register("<init>", "()V", "")]
        public FactoryDefaultsCommand() : base(".fd")
        {
        }

        [Register("synchronousCommand")]
        public static FactoryDefaultsCommand SynchronousCommand() => Synchronous(new FactoryDefaultsCommand());
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/AlertCommand")]
    public sealed class AlertCommand : AsciiSelfResponderCommandBase
    {
        TriState enableBuzzer, enableVibrator;

        [Register("<init>", "()V", "")]
        public AlertCommand() : base(".al")
        {
        }

        [Register("setEnableBuzzer")] public void SetEnableBuzzer(TriState value) => enableBuzzer = value;
        [Register("setEnableVibrator")] public void SetEnableVibrator(TriState value) => enableVibrator = value;

        protected override void BuildCommandLine(StringBuilder line)
        {
            Add(line, "b", enableBuzzer);
            Add(line, "v", enableVibrator);
        }
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/BatteryStatusCommand")]
    public sealed class BatteryStatusCommand : AsciiSelfResponderCommandBase
    {
        [Register("<init>", "()V", "")]
        public BatteryStatusCommand() : base(".bs")
        {
        }

        [Register("synchronousCommand")]
        public static BatteryStatusCommand SynchronousCommand() => Synchronous(new BatteryStatusCommand());

        public int BatteryLevel { [Register("getBatteryLevel")] get; private set; } = -1;

        protected override void ResponseDidReceiveParameter(string header, string value)
        {
            if (header == "BP" && int.TryParse(value.TrimEnd('%'), out int level))
                BatteryLevel = level;
        }
    }
}
