// Stand-in for the RFID sled (the device behind the ascii protocol). It sees what the file named
// by the setting DRABELIX_SLED_FILE lists, read again at each trigger pull:
//   E2801160600002040000A1B2 -55     a tag: EPC (hex) and optional RSSI
//   barcode 5012345678900           a barcode
//   battery 80                      the battery level (default 100)
// Lines starting with # are comments. Without the setting no sled is paired. A held trigger repeats
// its press action every 100 ms (the app sets no repeat interval), reading the file again each pass.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CyneniaSled
{
    public sealed class SledDevice
    {
        public const string FileSetting = "DRABELIX_SLED_FILE";
        static readonly TimeSpan RepeatDelay = TimeSpan.FromMilliseconds(100);

        readonly Action<string> output;
        readonly string file;
        Dictionary<string, string> inventory = new Dictionary<string, string>();
        Dictionary<string, string> switchAction = new Dictionary<string, string>();

        SledDevice(string file, Action<string> output)
        {
            this.file = file;
            this.output = output;
            Name = "Sled " + Path.GetFileNameWithoutExtension(file);
        }

        /// <summary>The sled connected last; its trigger can be pulled from outside.</summary>
        public static SledDevice Current { get; private set; }

        /// <summary>Whether a sled is paired (the setting names a file).</summary>
        public static bool IsPaired => !string.IsNullOrEmpty(Environment.GetEnvironmentVariable(FileSetting));

        public string Name { get; }

        internal static SledDevice Open(Action<string> output)
        {
            if (!IsPaired)
                return null;
            SledDevice device = new SledDevice(Environment.GetEnvironmentVariable(FileSetting), output);
            device.FactoryDefaults();
            Current = device;
            return device;
        }

        internal void Close()
        {
            if (Current == this)
                Current = null;
        }

        void FactoryDefaults()
        {
            inventory = new Dictionary<string, string>();
            switchAction = new Dictionary<string, string> { ["s"] = "iv", ["d"] = "bc", ["a"] = "off" };
        }

        static Dictionary<string, string> Parameters(string[] words)
        {
            var parameters = new Dictionary<string, string>();
            for (int i = 1; i < words.Length; i++)
            {
                if (words[i].StartsWith("-"))
                    parameters[words[i].Substring(1)] = i + 1 < words.Length && !words[i + 1].StartsWith("-") ? words[++i] : "";
            }
            return parameters;
        }

        /// <summary>Runs one command line and answers it.</summary>
        internal void Send(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> parameters = Parameters(words);
            output("CS: " + line);
            switch (words[0])
            {
                case ".fd":
                    FactoryDefaults();
                    break;
                case ".iv":
                    foreach (var p in parameters.Where(p => p.Key != "n" && p.Key != "lib"))
                        inventory[p.Key] = p.Value;
                    if (!parameters.ContainsKey("n") || parameters["n"] != "on")
                        Inventory();
                    break;
                case ".sa":
                    foreach (var p in parameters.Where(p => p.Key != "n" && p.Key != "lib"))
                        switchAction[p.Key] = p.Value;
                    break;
                case ".bs":
                    output("BP: " + Read().Battery + "%");
                    break;
                case ".ps":
                    output("OK:");
                    Task.Run(() => PullTrigger(false));
                    return;
                case ".al":
                case ".ab":
                case ".bc":
                    break;
                default:
                    output("ER: 001");
                    return;
            }
            output("OK:");
        }

        /// <summary>
        /// A trigger pull: the switch is reported (when asynchronous reporting is on), the press
        /// action runs over what the file lists, again every 100 ms while the trigger is held,
        /// and the release is reported.
        /// </summary>
        public void PullTrigger(bool doublePress, TimeSpan hold = default)
        {
            bool report = switchAction.TryGetValue("a", out string a) && a == "on";
            if (report)
                output("SW: " + (doublePress ? "double" : "single"));
            string action = switchAction.TryGetValue(doublePress ? "d" : "s", out string act) ? act : "off";
            DateTime release = DateTime.UtcNow + hold;
            while (true)
            {
                if (action == "iv")
                {
                    output("CS: .iv");
                    Inventory();
                    output("OK:");
                }
                else if (action == "bc")
                {
                    output("CS: .bc");
                    foreach (string barcode in Read().Barcodes)
                        output("BC: " + barcode);
                    output("OK:");
                }
                TimeSpan left = release - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                    break;
                Thread.Sleep(left < RepeatDelay ? left : RepeatDelay);
            }
            if (report)
                output("SW: off");
        }

        void Inventory()
        {
            bool rssi = !inventory.TryGetValue("r", out string r) || r == "on";
            bool selecting = inventory.TryGetValue("io", out string io) && io == "off"
                && inventory.TryGetValue("sb", out string bank) && bank == "e" && inventory.ContainsKey("sd");
            foreach (var tag in Read().Tags)
            {
                if (selecting && !Matches(tag.Epc))
                    continue;
                output("EP: " + tag.Epc);
                if (rssi && tag.Rssi.HasValue)
                    output("RI: " + tag.Rssi.Value);
            }
        }

        /// <summary>The select mask over the EPC bank: bit offset 32 is the first EPC bit.</summary>
        bool Matches(string epc)
        {
            string data = inventory["sd"];
            int offset = int.TryParse(inventory.GetValueOrDefault("so"), out int o) ? o : 0;
            int length = int.TryParse(inventory.GetValueOrDefault("sl"), out int l) ? l : data.Length * 4;
            int start = (offset - 32) / 4, digits = Math.Min(length / 4, data.Length);
            return start >= 0 && epc.Length >= start + digits
                && string.Compare(epc, start, data, 0, digits, StringComparison.OrdinalIgnoreCase) == 0;
        }

        sealed class Seen
        {
            public readonly List<(string Epc, int? Rssi)> Tags = new List<(string, int?)>();
            public readonly List<string> Barcodes = new List<string>();
            public int Battery = 100;
        }

        Seen Read()
        {
            Seen seen = new Seen();
            if (!File.Exists(file))
                return seen;
            foreach (string raw in File.ReadAllLines(file))
            {
                string[] words = raw.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                    continue;
                if (words[0].Equals("barcode", StringComparison.OrdinalIgnoreCase) && words.Length > 1)
                    seen.Barcodes.Add(words[1]);
                else if (words[0].Equals("battery", StringComparison.OrdinalIgnoreCase) && words.Length > 1)
                    int.TryParse(words[1], out seen.Battery);
                else
                    seen.Tags.Add((words[0], words.Length > 1 && int.TryParse(words[1], out int rssi) ? rssi : (int?)null));
            }
            return seen;
        }
    }
}
