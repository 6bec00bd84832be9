/*
 * Drives a Bluetooth RFID and barcode handheld through an ASCII command library and exposes it as
 * an IReader. Connect attaches a commander to a bonded device and waits up to five seconds for the
 * link. It then restores known device settings and registers this object for transponder, barcode
 * and trigger notifications. BeginRead and BeginFind record a mode and a parameter set under one
 * lock and start an inventory; the callbacks read that state, keep only what the trigger state and
 * parameters allow, and raise TagsRead one item at a time. EndCommand clears the mode so that
 * later notifications are dropped.
 */
using CytaNo.Components.TagReader;
using Com.UK.Cynenia.Rfid.Asciiprotocol;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Commands;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Responders;
using System;
using System.Collections.Generic;
using Java.Lang;
using Java.Util;
using Android.Content;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations;
using Android.Bluetooth;
using System.Linq;

namespace TagReader.Cynenia1128.Android
{
    /// <summary>
    /// Implements the notification interfaces itself, so the library delivers tag, barcode and
    /// switch callbacks directly to this object; the Java.Lang.Object base lets the object be
    /// handed to the Java-bound library as a delegate.
    /// </summary>
    public class Reader : Java.Lang.Object, IReader, ITransponderReceivedDelegate, IBarcodeReceivedDelegate, ISwitchStateReceivedDelegate
    {
        /// <summary>
        /// Selects the active operation: in None every callback ignores incoming data, Read reports
        /// all allowed items, and Find reports only matching ones.
        /// </summary>
        private enum Mode
        {
            None = 0,
            Read = 1,
            Find = 2
        }

        /// <summary>
        /// Guards the command flag, mode, active parameter sets, trigger state and event delegate
        /// fields, which callers write and device callbacks read.
        /// </summary>
        readonly object lockObject = new object();
        private readonly Context applicationContext;
        /// <summary>
        /// Set only once Connect has finished configuring the device, and cleared by Disconnect;
        /// the public command methods check it through EnsureIsConnected.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// True from a successful BeginRead or BeginFind until EndCommand; it makes a second Begin
        /// call throw, and it is rolled back if starting fails.
        /// </summary>
        private bool isCommandExecuting;
        /// <summary>
        /// Null until Connect and again after InternalDisconnect; WaitUntilConnected compares
        /// against this field to know when to stop polling.
        /// </summary>
        private AsciiCommander commander;
        private EventHandler connected;
        private EventHandler disconnected;
        private EventHandler actionBegan;
        private EventHandler actionEnded;
        private EventHandler<TagsReadEventArgs> tagsRead;
        /// <summary>
        /// Set by BeginRead or BeginFind and reset by EndCommand; it decides which parameter set
        /// the callbacks read.
        /// </summary>
        private Mode mode;
        /// <summary>
        /// Copies of the caller's parameters, made when a Read or Find starts; the callbacks read
        /// only the one that matches the current mode.
        /// </summary>
        private CustomReadParameters readParameters;
        private CustomFindParameters findParameters;
        /// <summary>
        /// Updated by SwitchStateReceived; while it is false, the tag and barcode callbacks report
        /// nothing in either mode.
        /// </summary>
        private bool isTriggerPressed;

        /// <summary>
        /// Only stores the context; no Bluetooth work happens until Connect, which passes the
        /// context to a new commander.
        /// </summary>
        public Reader(Context applicationContext)
        {
            this.applicationContext = applicationContext;
        }

        public bool IsConnected
        {
            get { return isConnected; }
        }

        /// <summary>
        /// Read under the lock because caller threads set the flag and EndCommand clears it.
        /// </summary>
        public bool IsCommandExecuting
        {
            get
            {
                lock (lockObject)
                {
                    return isCommandExecuting;
                }
            }
        }

        /// <summary>
        /// The custom accessors take the lock, so subscription changes cannot interleave with the
        /// On* methods, which copy the delegate under the same lock before invoking it.
        /// </summary>
        public event EventHandler Connected
        {
            add
            {
                lock (lockObject)
                {
                    connected += value;
                }
            }
            remove
            {
                lock (lockObject)
                {
                    connected -= value;
                }
            }
        }

        public event EventHandler Disconnected
        {
            add
            {
                lock (lockObject)
                {
                    disconnected += value;
                }
            }
            remove
            {
                lock (lockObject)
                {
                    disconnected -= value;
                }
            }
        }

        public event EventHandler ActionBegan
        {
            add
            {
                lock (lockObject)
                {
                    actionBegan += value;
                }
            }
            remove
            {
                lock (lockObject)
                {
                    actionBegan -= value;
                }
            }
        }

        public event EventHandler ActionEnded
        {
            add
            {
                lock (lockObject)
                {
                    actionEnded += value;
                }
            }
            remove
            {
                lock (lockObject)
                {
                    actionEnded -= value;
                }
            }
        }

        public event EventHandler<TagsReadEventArgs> TagsRead
        {
            add
            {
                lock (lockObject)
                {
                    tagsRead += value;
                }
            }
            remove
            {
                lock (lockObject)
                {
                    tagsRead -= value;
                }
            }
        }

        /// <summary>
        /// Returns fixed values without contacting the device, so it works before Connect; RFID,
        /// RSSI and barcode are all reported as supported.
        /// </summary>
        public ReaderCapabilities GetCapabilities()
        {
            ReaderCapabilities readerCapabilities = new ReaderCapabilities();

            RfidCapabilities rfidCapabilities = readerCapabilities.RfidCapabilities;
            rfidCapabilities.IsRfidSupported = true;
            rfidCapabilities.IsRssiSupported = true;

            BarcodeCapabilities barcodeCapabilities = readerCapabilities.BarcodeCapabilities;
            barcodeCapabilities.IsBarcodeSupported = true;

            return readerCapabilities;
        }

        /// <summary>
        /// The argument becomes a Bluetooth address through ToString; a null or empty value leaves
        /// the device null, and that null device is passed to the commander as is. The checks run
        /// in this order: already connected, adapter present, adapter enabled, at least one bonded
        /// device.
        /// </summary>
        public void Connect(object deviceAddressParamater)
        {
            if (isConnected)
            {
                throw new System.InvalidOperationException("Cannot connect to the reader: already connected.");
            }

            // Get the default Bluetooth adapters.
            BluetoothAdapter defaultAdapter = BluetoothAdapter.DefaultAdapter;
            if (defaultAdapter == null)
            {
                throw new System.Exception("No Bluetooth adapter found.");
            }

            if (!defaultAdapter.IsEnabled)
            {
                throw new System.Exception("Bluetooth adapter is not enabled.");
            }

            ICollection<BluetoothDevice> pairedDevices = defaultAdapter.BondedDevices;
            // A null bonded-device collection counts as empty.
            if ((pairedDevices == null ? 0 : pairedDevices.Count) == 0)
            {
                throw new CytaNo.Components.TagReader.ReaderException("Cannot connect to the reader: no external accessories are connected.");
            }

            try
            {
                // A new commander is created for each attempt; the polling thread keeps running
                // only while this instance is still the one held in the field.
                commander = new AsciiCommander(applicationContext);
                string deviceAddress = deviceAddressParamater == null ? null : deviceAddressParamater.ToString();
                BluetoothDevice bluetoothDevice = null;
                if (!string.IsNullOrEmpty(deviceAddress))
                {
                    // The address is resolved on the default adapter; an empty string is treated
                    // like null and skips this lookup.
                    bluetoothDevice = BluetoothAdapter.DefaultAdapter.GetRemoteDevice(deviceAddress);
                    if (bluetoothDevice == null)
                    {
                        throw new System.Exception("Device was not found.");
                    }
                }

                commander.Connect(bluetoothDevice);

                // The helper thread polls every 100 ms, so the 5000 ms join allows about 50 checks
                // before the connection test below runs.
                Thread thread = new Thread(() => { WaitUntilConnected(commander); });

                thread.Start();
                // If the join times out, the polling thread keeps running until the commander
                // reports connected or is torn down.
                thread.Join(5000);

                // Success is judged only by the commander's own state, not by whether the join
                // returned early; throwing here leads to the catch block, which tears the
                // commander down.
                if (!commander.IsConnected)
                {
                    throw new CytaNo.Components.TagReader.ReaderConnectionException("Cannot connect to the reader. No device found:" + (bluetoothDevice == null ? "null" : bluetoothDevice.Address));
                }

                // Add the synchronous responder.
                commander.AddSynchronousResponder();

                // Runs after the synchronous responder is attached, because it issues synchronous
                // commands; a failure here also goes to the catch block and disconnects.
                ResetToDefaults();

                // Configure the device inventory notifications
                InventoryCommand inventoryCommand = new InventoryCommand();
                inventoryCommand.TransponderReceivedDelegate = this;
                // Lets the responder also handle inventory responses that were not started by a
                // command sent through this library.
                inventoryCommand.SetCaptureNonLibraryResponses(true);
                // Add the command responder
                commander.AddResponder(inventoryCommand);

                // Add barcode responder.
                BarcodeCommand barcodeCommand = new BarcodeCommand();
                barcodeCommand.BarcodeReceivedDelegate = this;
                barcodeCommand.SetCaptureNonLibraryResponses(true);
                commander.AddResponder(barcodeCommand);

                // Add a switch responder.
                SwitchResponder switchResponder = new SwitchResponder();
                // Trigger state reports set isTriggerPressed, and every tag and barcode report
                // depends on that flag.
                switchResponder.SwitchStateReceivedDelegate = this;
                commander.AddResponder(switchResponder);

                // Set last, so a failure anywhere above leaves the reader marked as disconnected.
                isConnected = true;
            }
            catch (System.Exception)
            {
                // Disconnects and nulls the commander before rethrowing; nulling the field also
                // ends any polling thread still waiting on that commander.
                InternalDisconnect();
                throw;
            }
        }

        /// <summary>
        /// Throws when the reader is not connected; otherwise the flag is cleared only after the
        /// commander has been released.
        /// </summary>
        public void Disconnect()
        {
            EnsureIsConnected();
            InternalDisconnect();
            this.isConnected = false;
        }

        /// <summary>
        /// Starts a synchronous inventory with the caller's RFID settings and keeps the reader in
        /// Read mode until EndCommand. The flag and mode are set first, inside the lock; if copying
        /// the parameters, resetting the device or sending the command throws, both revert so that
        /// a later Begin call is accepted.
        /// </summary>
        public void BeginRead(ReadParameters parameters)
        {
            EnsureIsConnected();
            EnsureCommandIsNotExecuting();

            lock (lockObject)
            {
                isCommandExecuting = true;
                mode = Mode.Read;
                try
                {
                readParameters = new CustomReadParameters();
                parameters.AssignTo(readParameters);

                // Resets the device for every read, so settings from a previous operation do not
                // carry into this inventory.
                ResetToDefaults();

                CustomRfidParameters rfidParameters = readParameters.CustomRfidParameters;

                InventoryCommand command = InventoryCommand.SynchronousCommand();

                // true applies the caller's select bank, data, length and offset.
                SetInventoryCommandParameters(command, rfidParameters, true);

                ExecuteCommand(command);
                }
                catch (System.Exception)
                {
                    isCommandExecuting = false;
                    mode = Mode.None;
                    throw;
                }
            }
        }

        /// <summary>
        /// Works like BeginRead but in Find mode, where only items that match the requested EPCs or
        /// UPC are reported. If RFID is not allowed, no inventory is sent, but the reader still
        /// stays in Find mode, so matching barcodes are reported until EndCommand.
        /// </summary>
        public void BeginFind(FindParameters parameters)
        {
            EnsureIsConnected();
            EnsureCommandIsNotExecuting();

            lock (lockObject)
            {
                isCommandExecuting = true;
                mode = Mode.Find;
                try
                {
                findParameters = new CustomFindParameters();
                parameters.AssignTo(findParameters);

                ResetToDefaults();

                RfidFindParameters rfidParameters = findParameters.RfidParameters;
                if (rfidParameters.AllowRfidTags)
                {
                    InventoryCommand command = InventoryCommand.SynchronousCommand();
                    // With exactly one EPC, the device filters tags itself through a Select on the
                    // EPC bank, which replaces any select data from the parameters;
                    // TransponderReceived still checks the list afterwards.
                    if (rfidParameters.EpcList.Length == 1)
                    {
                        SetInventoryCommandParameters(command, findParameters.CustomRfidParameters, false);
                        command.SelectBank = Databank.ElectronicProductCode;
                        command.SelectData = rfidParameters.Epc;
                        // Each EPC character counts as four bits, so a 24-character EPC gives a
                        // select length of 96 bits.
                        command.SelectLength = rfidParameters.Epc.Length * 4;
                        // The match starts 32 bits into the EPC bank, past the CRC and
                        // protocol-control words that come before the EPC in the Gen2 layout.
                        command.SelectOffset = 32;
                    }
                    else
                    {
                        // As we're searching for multiple EPCs, we can't rely on the Select operation.
                        // We must filter manually when the transponders are received.
                        SetInventoryCommandParameters(command, findParameters.CustomRfidParameters, true);
                    }

                    ExecuteCommand(command);
                }
                }
                catch (System.Exception)
                {
                    isCommandExecuting = false;
                    mode = Mode.None;
                    throw;
                }
            }
        }

        /// <summary>
        /// Sends the single-press command synchronously; unlike the Begin methods, it neither
        /// checks nor changes the command flag or the mode.
        /// </summary>
        public void SwitchSinglePressCommand()
        {
            EnsureIsConnected();

            lock (lockObject)
            {
                SwitchSinglePressCommand switchSinglePressCommand = Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.SwitchSinglePressCommand.SynchronousCommand();
                ExecuteCommand(switchSinglePressCommand);
            }
        }

        /// <summary>
        /// Sends an abort to the device but leaves the command flag and mode unchanged; only
        /// EndCommand clears them.
        /// </summary>
        public void AbortCommand()
        {
            EnsureIsConnected();

            lock (lockObject)
            {
                AbortCommand abortCommand = Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.AbortCommand.SynchronousCommand();
                ExecuteCommand(abortCommand);
            }
        }

        /// <summary>
        /// Needs no connection and sends nothing to the device; it only resets state, so later tag
        /// and barcode callbacks are dropped and trigger changes raise no events.
        /// </summary>
        public void EndCommand()
        {
            lock (lockObject)
            {
                isCommandExecuting = false;
                mode = Mode.None;
            }
        }

        /// <summary>
        /// The level is read only after ExecuteCommandEnsureSuccess has checked that the reply
        /// finished; otherwise a ReaderException is thrown.
        /// </summary>
        public int GetBatteryLevelCommand()
        {
            EnsureIsConnected();

            int batteryLevel;

            lock (lockObject)
            {
                BatteryStatusCommand batteryStatusCommand = BatteryStatusCommand.SynchronousCommand();
                ExecuteCommandEnsureSuccess(batteryStatusCommand);

                batteryLevel = batteryStatusCommand.BatteryLevel;
            }

            return batteryLevel;
        }

        /// <summary>
        /// Maps the abstract mode to single-press and double-press actions; for example,
        /// BarcodeThenOff makes a single press scan a barcode and a double press do nothing. The
        /// command is sent without the lock and without a success check.
        /// </summary>
        public void SetSwitchMode(SwitchMode mode)
        {
            EnsureIsConnected();

            SwitchActionCommand switchActionCommand = SwitchActionCommand.SynchronousCommand();

            switch (mode)
            {
                case SwitchMode.BarcodeThenInventory:
                    switchActionCommand.SinglePressAction = SwitchAction.Barcode;
                    switchActionCommand.DoublePressAction = SwitchAction.Inventory;
                    break;

                case SwitchMode.InventoryThenOff:
                    switchActionCommand.SinglePressAction = SwitchAction.Inventory;
                    switchActionCommand.DoublePressAction = SwitchAction.Off;
                    break;

                case SwitchMode.BarcodeThenOff:
                    switchActionCommand.SinglePressAction = SwitchAction.Barcode;
                    switchActionCommand.DoublePressAction = SwitchAction.Off;
                    break;

                case SwitchMode.InventoryThenBarCode:
                // Unknown modes fall back to the same actions as InventoryThenBarCode.
                default:
                    switchActionCommand.SinglePressAction = SwitchAction.Inventory;
                    switchActionCommand.DoublePressAction = SwitchAction.Barcode;
                    break;
            }

            ExecuteCommand(switchActionCommand);
        }

        /// <summary>
        /// All three auto-reconnect members return false whatever is passed, so callers see the
        /// feature as unsupported and off.
        /// </summary>
        public bool AutoReconnectModeSupported()
        {
            return false; // Disable Auto Reconnect.
        }

        public bool AutoReconnectModeEnabled()
        {
            return false; // Disable Auto Reconnect.
        }

        public bool EnableAutoReconnectMode(bool enable)
        {
            return false;  // Disable Auto Reconnect.
        }

        // ITransponderReceivedDelegate
        public void TransponderReceived(TransponderData data, bool moreAvailable)
        {
            // Copies the mode, the matching parameter set and the trigger state under the lock,
            // then decides and raises events outside it, so handlers run without holding the lock.
            // Each transponder becomes its own one-tag TagsRead event, and moreAvailable is not
            // used.
            Mode mode;
            RfidReadParameters readParameters = null;
            RfidFindParameters findParameters = null;
            bool isTriggerPressed;
            lock (lockObject)
            {
                mode = this.mode;
                switch (mode)
                {
                    case Mode.Read:
                        readParameters = this.readParameters.RfidParameters;
                        break;
                    case Mode.Find:
                        findParameters = this.findParameters.RfidParameters;
                        break;
                }

                isTriggerPressed = this.isTriggerPressed;
            }

            switch (mode)
            {
                case Mode.Read:
                    // Read mode reports every transponder received while the trigger is down,
                    // provided RFID is allowed.
                    if (isTriggerPressed && readParameters.AllowRfidTags)
                    {
                        // When RSSI is present it is taken as an int and widened to a nullable
                        // double; when it is absent the tag gets null.
                        OnTagsRead(data.Epc, data.Rssi == null ? (double?)null : data.Rssi.IntValue());
                    }
                    break;

                case Mode.Find:
                    // If the trigger is not pressed we don't notify the records.
                    if (isTriggerPressed && findParameters.AllowRfidTags && IsTagInFindList(findParameters, data.Epc ))
                    {
                        // The EPC list check applies even when a single-EPC Select already
                        // filtered the tags on the device.
                        OnTagsRead(data.Epc, data.Rssi == null ? (double?)null : data.Rssi.IntValue());
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Uses the same snapshot-then-raise pattern as TransponderReceived. In Find mode the
        /// scanned string must equal the requested UPC exactly, so a value that differs only in
        /// letter case or surrounding spaces is not reported.
        /// </summary>
        public void BarcodeReceived(string data)
        {
            Mode mode;
            BarcodeReadParameters barcodeReadParameters = null;
            BarcodeFindParameters barcodeFindParameters = null;
            bool isTriggerPressed;
            lock (lockObject)
            {
                mode = this.mode;
                switch (mode)
                {
                    case Mode.Read:
                        barcodeReadParameters = readParameters.BarcodeParameters;
                        break;
                    case Mode.Find:
                        barcodeFindParameters = findParameters.BarcodeParameters;
                        break;
                }

                isTriggerPressed = this.isTriggerPressed;
            }

            switch (mode)
            {
                case Mode.Read:
                    if (isTriggerPressed && barcodeReadParameters.AllowBarcodeTags)
                    {
                        OnBarcodeTagRead(data);
                    }
                    break;

                case Mode.Find:
                    if (isTriggerPressed && barcodeFindParameters.AllowBarcodeTags && barcodeFindParameters.Upc == data)
                    {
                        OnBarcodeTagRead(data);
                    }
                    break;

                default:
                    break;
            }

        }

        // ISwitchStateReceivedDelegate
        public void SwitchStateReceived(SwitchState state)
        {
            // The trigger state is recorded in every mode, including None, so a press made before
            // a Begin call still counts once a mode is set; events are raised only in Read or
            // Find.
            Mode mode;
            lock (lockObject)
            {
                mode = this.mode;

                // Single and Double both mean pressed; any other state, such as Off, marks the
                // trigger as released.
                this.isTriggerPressed = state == SwitchState.Single || state == SwitchState.Double;
            }

            switch (mode)
            {
                case Mode.Read:
                    //READ MODE trigger released: SwitchState.Off
                    //READ MODE trigger long pressed: SwitchState.Single or SwitchState.Double
                    OnTriggerStateChangedInReadMode(state);
                    break;
                case Mode.Find:
                    //FIND MODE: SwitchState.Single or SwitchState.Double
                    OnTriggerStateChangedInReadMode(state);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Releases the commander when the object is disposed; if the commander is already null,
        /// InternalDisconnect does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            InternalDisconnect();
            base.Dispose(disposing);
        }

        private void EnsureIsConnected()
        {
            if (!isConnected)
            {
                throw new System.InvalidOperationException("Cannot execute command: the reader is not connected.");
            }
        }

        /// <summary>
        /// Checks the flag under the lock; the Begin methods then take the lock again, separately,
        /// to set it.
        /// </summary>
        private void EnsureCommandIsNotExecuting()
        {
            lock (lockObject)
            {
                if (isCommandExecuting)
                {
                    throw new System.InvalidOperationException("Cannot execute command: the reader is already executing another command.");
                }
            }
        }

        /// <summary>
        /// Runs on the helper thread started by Connect. It stops when the commander connects or
        /// when the field no longer refers to this instance, for example after InternalDisconnect
        /// sets the field to null.
        /// </summary>
        private void WaitUntilConnected(AsciiCommander asciiCommander)
        {
            while (asciiCommander == commander && !asciiCommander.IsConnected)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// A second call finds the field null and does nothing.
        /// </summary>
        private void InternalDisconnect()
        {
            if (commander != null)
            {
                commander.Disconnect();
                commander = null;
            }
        }

        /// <summary>
        /// Generates a TagsRead event.
        /// </summary>
        /// <param name="tags">The list of new tags that have been discovered.</param>
        private void OnTagsRead(List<ITag> tags)
        {
            // Copies the delegate under the lock and invokes it outside, so a handler that
            // unsubscribes or blocks neither changes this copy nor holds the lock.
            EventHandler<TagsReadEventArgs> handler;
            lock (lockObject)
            {
                handler = tagsRead;
            };

            if (handler != null)
            {
                TagsReadEventArgs e = new TagsReadEventArgs(tags);
                handler(this, e);
            }
        }

        /// <summary>
        /// Wraps one EPC and its optional RSSI in a one-element list; the barcode variant below
        /// does the same with a BarcodeTag, so both kinds of tag share the TagsRead event.
        /// </summary>
        private void OnTagsRead(string epc, double? rssi)
        {
            RfidTag rfidTag = new RfidTag(epc, rssi);
            List<ITag> list = new List<ITag> { rfidTag };
            OnTagsRead(list);
        }

        private void OnBarcodeTagRead(string upc)
        {
            BarcodeTag barcodeTag = new BarcodeTag(upc);
            List<ITag> list = new List<ITag> { barcodeTag };
            OnTagsRead(list);
        }

        /// <summary>
        /// Off ends an action, and Single and Double both begin one; any other state raises
        /// nothing. Find mode is routed through this method too, so both modes produce the same
        /// began and ended events.
        /// </summary>
        private void OnTriggerStateChangedInReadMode(SwitchState state)
        {
            if (state == SwitchState.Off)
            {
                OnActionEnded();
            }
            else if (state == SwitchState.Single)
            {
                OnActionBegan();
            }
            else if (state == SwitchState.Double)
            {
                OnActionBegan();
            }
        }

        /// <summary>
        /// Uses the same copy-then-invoke pattern as OnTagsRead, with empty event args.
        /// </summary>
        private void OnActionBegan()
        {
            EventHandler handler;
            lock (lockObject)
            {
                handler = actionBegan;
            };

            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        private void OnActionEnded()
        {
            EventHandler handler;
            lock (lockObject)
            {
                handler = actionEnded;
            };

            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// A failed factory reset throws a ReaderException before any other setting is sent.
        /// </summary>
        private void ResetToFactoryDefaults()
        {
            FactoryDefaultsCommand factoryDefaultsCommand = FactoryDefaultsCommand.SynchronousCommand();
            ExecuteCommandEnsureSuccess(factoryDefaultsCommand);
        }

        /// <summary>
        /// The factory reset runs first, so the alert and switch settings that follow are applied
        /// on top of it. Buzzer and vibrator are turned off without a success check. Asynchronous
        /// switch reporting is then enabled with a success check, since trigger reports feed
        /// SwitchStateReceived.
        /// </summary>
        private void ResetToDefaults()
        {
            ResetToFactoryDefaults();

            AlertCommand alertCommand = new AlertCommand();
            alertCommand.EnableBuzzer = TriState.No;
            alertCommand.EnableVibrator = TriState.No;
            alertCommand.TakeNoAction = TriState.Yes;
            ExecuteCommand(alertCommand);

            SwitchActionCommand switchActionCommand = SwitchActionCommand.SynchronousCommand();
            switchActionCommand.AsynchronousReportingEnabled = TriState.Yes;
            ExecuteCommandEnsureSuccess(switchActionCommand);
        }

        /// <summary>
        /// Sends the command without checking whether its reply finished, so a failed reply goes
        /// unnoticed here.
        /// </summary>
        private void ExecuteCommand(IAsciiCommand command)
        {
            commander.ExecuteCommand(command);
        }

        /// <summary>
        /// After the synchronous call, a command that is also a responder and reports its response
        /// as unfinished counts as failed; for example, a battery query would throw "Cannot execute
        /// command: BatteryStatusCommand.". Commands that are not responders pass unchecked.
        /// </summary>
        private void ExecuteCommandEnsureSuccess(IAsciiCommand command)
        {
            commander.ExecuteCommand(command);

            IAsciiCommandResponder responder = command as IAsciiCommandResponder;
            if (responder != null && responder.IsResponseFinished == false) // the command execution failed
            {
                throw new CytaNo.Components.TagReader.ReaderException(string.Format("Cannot execute command: {0}.", command.GetType().Name));
            }
        }

        // Configure the parameters for the inventory command
        private void SetInventoryCommandParameters(InventoryCommand command, CustomRfidParameters rfidParameters, bool setSelectData)
        {
            // Prevent the return of RSSI if not required
            command.IncludeTransponderRssi = rfidParameters.MustIncludeRssi ? TriState.Yes : TriState.No;

            // Set the output power in dBm
            command.OutputPower = rfidParameters.OutputPowerdBm;

            // When inventory-only is requested, the whole select block below is skipped.
            // Otherwise, a false setSelectData lets the caller set bank, data, length and offset
            // itself, while action and target still come from the parameters.
            command.InventoryOnly = rfidParameters.MustInventoryOnly ? TriState.Yes : TriState.No;

            if (rfidParameters.MustInventoryOnly == false)
            {
                if (setSelectData)
                {
                    command.SelectBank = GetDataBank(rfidParameters.SelectBank);
                    command.SelectData = rfidParameters.SelectData;
                    command.SelectLength = rfidParameters.SelectLength;
                    command.SelectOffset = rfidParameters.SelectOffset;
                }

                command.SelectAction = GetSelectAction(rfidParameters.SelectAction);
                command.SelectTarget = GetSelectTarget(rfidParameters.SelectTarget);
            }

            // Each enum is translated by a helper that throws ArgumentException for values it does
            // not map; QValue is sent only when it is supplied, cast to int.
            command.QAlgorithm = GetQAlgorithm(rfidParameters.QAlgorithm);
            if (rfidParameters.QValue.HasValue)
            {
                command.QValue = (int)rfidParameters.QValue.Value;
            }

            command.QuerySelect = GetQuerySelect(rfidParameters.QuerySelect);
            command.QuerySession = GetQuerySession(rfidParameters.QuerySession);
            command.QueryTarget = GetQueryTarget(rfidParameters.QueryTarget);

            // Every inventory built here asks the device to take no action and not to alert,
            // whatever the parameters say.
            command.TakeNoAction = TriState.Yes;
            command.UseAlert = TriState.No;
        }

        /// <summary>
        /// Maps the component's DataBank to the library's Databank one-to-one; any value outside
        /// the five listed cases throws.
        /// </summary>
        private Databank GetDataBank(DataBank selectBank)
        {
            switch (selectBank)
            {
                case DataBank.ElectronicProductCode:
                    return Databank.ElectronicProductCode;

                case DataBank.NotSpecified:
                    return Databank.NotSpecified;

                case DataBank.Reserved:
                    return Databank.Reserved;

                case DataBank.TransponderIdentifier:
                    return Databank.TransponderIdentifier;

                case DataBank.User:
                    return Databank.User;

                default:
                    throw new ArgumentException("DataBank is not supported.", "selectBank");
            }
        }

        /// <summary>
        /// Maps the three Q algorithm values one-to-one; anything else throws.
        /// </summary>
        private Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm GetQAlgorithm(QAlgorithm qAlgorithm)
        {
            switch (qAlgorithm)
            {
                case QAlgorithm.NotSpecified:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm.NotSpecified;

                case QAlgorithm.Dynamic:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm.Dynamic;

                case QAlgorithm.Fixed:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm.Fixed;

                default:
                    throw new ArgumentException("QAlgorithm is not supported.", "qAlgorithm");
            }
        }

        /// <summary>
        /// NSL and SL become the library's NotSelected and Selected; All and NotSpecified keep
        /// their names.
        /// </summary>
        private Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect GetQuerySelect(QuerySelect querySelect)
        {
            switch (querySelect)
            {
                case QuerySelect.NotSpecified:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect.NotSpecified;

                case QuerySelect.All:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect.All;

                case QuerySelect.NSL:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect.NotSelected;

                case QuerySelect.SL:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect.Selected;

                default:
                    throw new ArgumentException("QuerySelect is not supported.", "querySelect");
            }
        }

        /// <summary>
        /// S0 to S3 map to Session0 to Session3.
        /// </summary>
        private Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession GetQuerySession(QuerySession querySession)
        {
            switch (querySession)
            {
                case QuerySession.NotSpecified:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession.NotSpecified;

                case QuerySession.S0:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession.Session0;

                case QuerySession.S1:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession.Session1;

                case QuerySession.S2:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession.Session2;

                case QuerySession.S3:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession.Session3;

                default:
                    throw new ArgumentException("QuerySession is not supported.", "querySession");
            }
        }

        /// <summary>
        /// A and B map to TargetA and TargetB.
        /// </summary>
        private  Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget GetQueryTarget(QueryTarget queryTarget)
        {
            switch (queryTarget)
            {
                case QueryTarget.NotSpecified:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget.NotSpecified;

                case QueryTarget.A:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget.TargetA;

                case QueryTarget.B:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget.TargetB;

                default:
                    throw new ArgumentException("QueryTarget is not supported.", "queryTarget");
            }
        }

        /// <summary>
        /// Each value maps to the library value with the same pair of actions, with the underscore
        /// replaced by Not; for example, AssertSetA_DeassertSetB becomes AssertSetANotDeassertSetB.
        /// </summary>
        private Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction GetSelectAction(SelectAction selectAction)
        {
            switch (selectAction)
            {
                case SelectAction.AssertSetA_DeassertSetB:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction.AssertSetANotDeassertSetB;

                case SelectAction.AssertSetA_NothingNothing:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction.AssertSetANotNothingNothing;

                case SelectAction.DeassertSetB_AssertSetA:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction.DeassertSetBNotAssertSetA;

                case SelectAction.DeassertSetB_NothingNothing:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction.DeassertSetBNotNothingNothing;

                case SelectAction.NothingNothing_AssertSetA:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction.NothingNothingNotAssertSetA;

                case SelectAction.NothingNothing_DeassertSetB:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction.NothingNothingNotDeassertSetB;

                case SelectAction.NothingNothing_ToggleToggle:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction.NothingNothingNotToggleToggle;

                case SelectAction.NotSpecified:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction.NotSpecified;

                case SelectAction.ToggleToggle_NothingNothing:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction.ToggleToggleNotNothingNothing;

                default:
                    throw new ArgumentException("SelectAction is not supported.", "selectAction");
            }
        }

        /// <summary>
        /// S0 to S3 map to Session0 to Session3 and SL maps to Selected; unmapped values throw, as
        /// in the other helpers.
        /// </summary>
        public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget GetSelectTarget(SelectTarget selectTarget)
        {
            switch (selectTarget)
            {
                case SelectTarget.NotSpecified:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget.NotSpecified;

                case SelectTarget.S0:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget.Session0;

                case SelectTarget.S1:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget.Session1;

                case SelectTarget.S2:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget.Session2;

                case SelectTarget.S3:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget.Session3;

                case SelectTarget.SL:
                    return Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget.Selected;

                default:
                    throw new ArgumentException("SelectTarget is not supported.", "selectTarget");
            }
        }

        /// <summary>
        /// A null list matches nothing. Otherwise the EPC must equal an entry under default string
        /// equality, so "ab12" does not match "AB12".
        /// </summary>
        private bool IsTagInFindList(RfidFindParameters parameters, string epc)
        {
            string[] epcList = parameters.EpcList;
            if (epcList == null)
            {
                return false;
            }

            return epcList.Contains(epc);
        }
    }
}
