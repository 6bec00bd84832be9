// Stand-in for Mono.Android's Android.Content.Res: the app's resources. Ids come from the app's
// generated Resource class (Resource.Layout, Resource.Id, Resource.String, ...); files come from
// the app's Resources folder, found by the setting ANDROID_RESOURCES_DIR or the host's choice
// (Application.ResourcesDirectory), else a Resources folder next to the app's assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public Configuration Configuration { get; } = new Configuration();

        /// <summary>
        /// An id with no string value gives the resource's name, or null for an unknown id, where
        /// Android throws Resources.NotFoundException.
        /// </summary>
        public string GetString(int id) => ResourceTable.Value("string", id) ?? ResourceTable.Name("string", id);

        /// <summary>
        /// Only %s and %d, with or without an n$ index, are replaced, where Android uses the full
        /// Java formatter.
        /// </summary>
        public string GetString(int id, params object[] formatArgs) => ResourceTable.Format(GetString(id), formatArgs);

        public string GetText(int id) => GetString(id);

        public Java.Lang.ICharSequence GetTextFormatted(int id) => new Java.Lang.String(GetString(id));

        /// <summary>
        /// An unknown id gives an empty array, where Android throws Resources.NotFoundException.
        /// </summary>
        public string[] GetStringArray(int id) => ResourceTable.Array(id);

        /// <summary>
        /// defPackage is ignored and name is matched only as a plain entry name.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) => ResourceTable.Id(defType, name);

        /// <summary>
        /// A missing id or a value not starting with # gives 0 here, where Android throws for a
        /// missing id.
        /// </summary>
        public int GetColor(int id) => ResourceTable.Color(id);

        /// <summary>
        /// This and GetDimension always give 0, where Android converts the dimension resource to
        /// pixels.
        /// </summary>
        public int GetDimensionPixelSize(int id) => 0;

        public float GetDimension(int id) => 0;

        /// <summary>
        /// The id is ignored and an empty Drawable comes back, where Android loads the drawable
        /// resource.
        /// </summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => new Android.Graphics.Drawables.Drawable();
    }

    public class Configuration : Java.Lang.Object
    {
        public Android.Content.Res.Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2
    }

    public partial class TypedArray : Java.Lang.Object
    {
    }

    /// <summary>The app's resource ids and files.</summary>
    public static class ResourceTable
    {
        private static readonly Dictionary<string, Dictionary<string, string>> Values = new Dictionary<string, Dictionary<string, string>>();
        private static Assembly appAssembly;
        private static string directory;

        /// <summary>The assembly whose Resource class names the ids (the app's).</summary>
        public static Assembly AppAssembly
        {
            get => appAssembly;
            set
            {
                lock (Ids)
                {
                    Ids.Clear();
                }

                appAssembly = value;
                Android.Content.PM.PackageManager.AppAssembly = value;
            }
        }

        /// <summary>The app's Resources folder (holding layout/, values/, ...).</summary>
        public static string Directory
        {
            get
            {
                if (directory != null)
                {
                    return directory;
                }

                var setting = System.Environment.GetEnvironmentVariable("ANDROID_RESOURCES_DIR");
                if (!string.IsNullOrEmpty(setting))
                {
                    return setting;
                }

                var beside = appAssembly == null ? null : Path.Combine(Path.GetDirectoryName(appAssembly.Location), "Resources");
                return beside;
            }

            set => directory = value;
        }

        private static readonly Dictionary<string, Dictionary<string, int>> Ids = new Dictionary<string, Dictionary<string, int>>();

        /// <summary>The ids of one kind (nested class of the app's Resource class), by name.</summary>
        private static Dictionary<string, int> Kind(string kind)
        {
            lock (Ids)
            {
                var key = kind.ToLowerInvariant();
                if (!Ids.TryGetValue(key, out var ids))
                {
                    var type = appAssembly?.GetTypes().FirstOrDefault(t => t.DeclaringType != null && t.DeclaringType.Name == "Resource"
                        && string.Equals(t.Name, kind, StringComparison.OrdinalIgnoreCase));
                    ids = type == null
                        ? new Dictionary<string, int>()
                        : type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int))
                            .ToDictionary(f => f.Name, f => (int)f.GetValue(null));
                    if (appAssembly != null)
                    {
                        Ids[key] = ids;
                    }
                }

                return ids;
            }
        }

        /// <summary>The name of the resource of that kind ("layout", "id", ...) with that id.</summary>
        public static string Name(string kind, int id) => Kind(kind).FirstOrDefault(p => p.Value == id).Key;

        /// <summary>The id of the named resource of that kind, or 0.</summary>
        public static int Id(string kind, string name) => name != null && Kind(kind).TryGetValue(name, out var id) ? id : 0;

        /// <summary>Resolves "@+id/name", "@id/name", "@layout/name" to an id.</summary>
        public static int Reference(string reference)
        {
            var match = Regex.Match(reference ?? string.Empty, @"^@\+?(?:[\w.]+:)?(\w+)/(\w+)$");
            return match.Success ? Id(match.Groups[1].Value, match.Groups[2].Value) : 0;
        }

        /// <summary>The path of the layout file with that id.</summary>
        public static string LayoutFile(int id)
        {
            var name = Name("layout", id);
            if (name == null)
            {
                throw new InvalidOperationException("No layout with id " + id + " in the app's Resource class.");
            }

            foreach (var extension in new[] { ".axml", ".xml" })
            {
                var path = Path.Combine(Directory ?? string.Empty, "layout", name + extension);
                if (File.Exists(path))
                {
                    return path;
                }
            }

            throw new FileNotFoundException("Layout '" + name + "' not found under " + Path.Combine(Directory ?? "(no resources folder)", "layout"));
        }

        private static Dictionary<string, string> ValuesOf(string element)
        {
            lock (Values)
            {
                if (!Values.TryGetValue(element, out var map))
                {
                    map = new Dictionary<string, string>();
                    var dir = Directory == null ? null : Path.Combine(Directory, "values");
                    if (dir != null && System.IO.Directory.Exists(dir))
                    {
                        foreach (var file in System.IO.Directory.GetFiles(dir, "*.xml"))
                        {
                            foreach (var item in XDocument.Load(file).Root.Elements(element))
                            {
                                map[(string)item.Attribute("name")] = element == "string-array"
                                    ? string.Join("\n", item.Elements("item").Select(i => Resolve(i.Value)))
                                    : item.Value;
                            }
                        }
                    }

                    Values[element] = map;
                }

                return map;
            }
        }

        internal static string Value(string kind, int id)
        {
            var name = Name(kind, id);
            return name != null && ValuesOf(kind).TryGetValue(name, out var value) ? Unescape(value) : null;
        }

        internal static string[] Array(int id)
        {
            var name = Name("array", id);
            return name != null && ValuesOf("string-array").TryGetValue(name, out var value) ? value.Split('\n') : new string[0];
        }

        internal static int Color(int id)
        {
            var text = Value("color", id);
            if (text == null || !text.StartsWith("#"))
            {
                return 0;
            }

            var hex = text.Substring(1);
            if (hex.Length == 6)
            {
                hex = "FF" + hex;
            }

            return unchecked((int)Convert.ToUInt32(hex, 16));
        }

        /// <summary>A literal, or "@string/name" looked up in the values.</summary>
        public static string Resolve(string text)
        {
            var match = Regex.Match(text ?? string.Empty, @"^@string/(\w+)$");
            if (!match.Success)
            {
                return text;
            }

            return ValuesOf("string").TryGetValue(match.Groups[1].Value, out var value) ? Unescape(value) : match.Groups[1].Value;
        }

        private static string Unescape(string value) => value.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");

        /// <summary>Java format strings: %1$s, %d, %s.</summary>
        internal static string Format(string format, object[] args)
        {
            var next = 0;
            return Regex.Replace(format, @"%(?:(\d+)\$)?[sd]", m =>
            {
                var index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                return index < args.Length ? Convert.ToString(args[index]) : m.Value;
            });
        }
    }
}
