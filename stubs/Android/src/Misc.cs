// Stand-in for smaller parts of Mono.Android: Android.Runtime attributes, Android.Util (Log to the
// console, attribute sets, metrics), Android.Graphics values, Android.Text events, preferences,
// telephony (none: the host has no phone) and MediaStore names.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }

        public bool Conditional { get; set; }
    }
}

namespace Android.Util
{
    /// <summary>Android's log, written to standard error as "level/tag: message".</summary>
    public static class Log
    {
        private static int Write(string level, string tag, string msg)
        {
            Console.Error.WriteLine(level + "/" + tag + ": " + msg);
            // Always returns 0, unlike Android's Log, which returns the number of bytes written.
            return 0;
        }

        public static int Verbose(string tag, string msg) => Write("V", tag, msg);

        public static int Debug(string tag, string msg) => Write("D", tag, msg);

        public static int Info(string tag, string msg) => Write("I", tag, msg);

        public static int Warn(string tag, string msg) => Write("W", tag, msg);

        public static int Error(string tag, string msg) => Write("E", tag, msg);

        public static int Wtf(string tag, string msg) => Write("F", tag, msg);

        public static int Debug(string tag, string format, params object[] args) => Debug(tag, string.Format(format, args));

        public static int Info(string tag, string format, params object[] args) => Info(tag, string.Format(format, args));

        public static int Warn(string tag, string format, params object[] args) => Warn(tag, string.Format(format, args));

        public static int Error(string tag, string format, params object[] args) => Error(tag, string.Format(format, args));
    }

    /// <summary>The attributes of a layout element.</summary>
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        /// <summary>The namespace uri of the attribute at index (android, res-auto, ...).</summary>
        string GetAttributeNamespace(int index);

        string GetAttributeValue(string namespaceUri, string name);

        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);

        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);

        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Fixed values of a 720 by 1280 screen at density 2 (320 dpi), where Android reads them
        /// from the display.
        /// </summary>
        public float Density = 2f;
        public float ScaledDensity = 2f;
        public int DensityDpi = 320;
        public int WidthPixels = 720;
        public int HeightPixels = 1280;
        public float Xdpi = 320;
        public float Ydpi = 320;
    }

    public enum DisplayMetricsDensity
    {
        Low = 120,
        Medium = 160,
        Default = 160,
        High = 240,
        Xhigh = 320,
        Xxhigh = 480
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5
    }

    public class TypedValue : Java.Lang.Object
    {
        /// <summary>
        /// Pt, In and Mm return the value unchanged, unlike Android, which scales them by Xdpi: 10
        /// pt at Xdpi 320 is about 44.4 px there, but stays 10 here.
        /// </summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
            => unit switch
            {
                ComplexUnitType.Dip => value * metrics.Density,
                ComplexUnitType.Sp => value * metrics.ScaledDensity,
                _ => value
            };
    }

    public class SparseArray : Java.Lang.Object
    {
        private readonly SortedDictionary<int, Java.Lang.Object> values = new SortedDictionary<int, Java.Lang.Object>();

        public int Size() => values.Count;

        public void Put(int key, Java.Lang.Object value) => values[key] = value;

        public Java.Lang.Object Get(int key) => values.TryGetValue(key, out var value) ? value : null;

        public int KeyAt(int index) => values.Keys.ElementAt(index);

        public Java.Lang.Object ValueAt(int index) => values.Values.ElementAt(index);
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public Color(byte r, byte g, byte b)
            : this(r, g, b, 255)
        {
        }

        public Color(byte r, byte g, byte b, byte a)
        {
            argb = (a << 24) | (r << 16) | (g << 8) | b;
        }

        public byte A => (byte)(argb >> 24);

        public byte R => (byte)(argb >> 16);

        public byte G => (byte)(argb >> 8);

        public byte B => (byte)argb;

        public int ToArgb() => argb;

        public static Color ParseColor(string colorString)
        {
            // Works with or without '#'. A color name such as "red" reaches Convert.ToUInt32 and
            // throws FormatException, unlike Android, which accepts a set of names.
            var hex = colorString.TrimStart('#');
            if (hex.Length == 6)
            {
                hex = "FF" + hex;
            }

            return new Color(unchecked((int)Convert.ToUInt32(hex, 16)));
        }

        public static Color Argb(int alpha, int red, int green, int blue) => new Color((byte)red, (byte)green, (byte)blue, (byte)alpha);

        public static Color Rgb(int red, int green, int blue) => new Color((byte)red, (byte)green, (byte)blue);

        public static implicit operator int(Color color) => color.argb;

        public static Color Transparent => new Color(0);
        public static Color Silver => new Color(192, 192, 192);
        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Red => new Color(255, 0, 0);
        public static Color Green => new Color(0, 255, 0);
        public static Color Blue => new Color(0, 0, 255);
        public static Color Gray => new Color(136, 136, 136);
        public static Color LightGray => new Color(204, 204, 204);
        public static Color DarkGray => new Color(68, 68, 68);
        public static Color Yellow => new Color(255, 255, 0);
        public static Color Orange => new Color(255, 165, 0);
    }

    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;

        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public class Rect : Java.Lang.Object
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;

        public float ExactCenterX() => (Left + Right) * 0.5f;

        public float ExactCenterY() => (Top + Bottom) * 0.5f;
    }

    public class RectF : Java.Lang.Object
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public RectF()
        {
        }

        public RectF(float left, float top, float right, float bottom)
        {
            Set(left, top, right, bottom);
        }

        public void Set(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public enum Format
    {
        Unknown = 0,
        Translucent = -3,
        Transparent = -2,
        Opaque = -1
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        DevKernText = 256,
        EmbeddedBitmapText = 1024,
        LinearText = 64,
        UnderlineText = 8,
        StrikeThruText = 16
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface Default { get; } = new Typeface();

        public static Typeface DefaultBold { get; } = new Typeface();

        /// <summary>
        /// Both ignore their arguments and give a plain Typeface, where Android returns one with
        /// the requested style or the asset's font.
        /// </summary>
        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface();

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) => new Typeface();
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            Flags = flags;
        }

        /// <summary>
        /// Flags, AntiAlias, Color and Alpha are stored apart, unlike Android, where AntiAlias is
        /// the anti-alias bit of Flags and Alpha is the alpha byte of Color.
        /// </summary>
        public PaintFlags Flags { get; set; }

        public Color Color { get; set; }

        public float TextSize { get; set; }

        public float StrokeWidth { get; set; }

        public float StrokeMiter { get; set; }

        public Join StrokeJoin { get; set; }

        public bool AntiAlias { get; set; }

        public int Alpha { get; set; } = 255;

        /// <summary>
        /// The style, typeface, shader and color filter are not kept; these setters only return
        /// their argument.
        /// </summary>
        public void SetStyle(Style style)
        {
        }

        public Typeface SetTypeface(Typeface typeface) => typeface;

        public Shader SetShader(Shader shader) => shader;

        public ColorFilter SetColorFilter(ColorFilter filter) => filter;

        public void SetDither(bool dither)
        {
        }

        /// <summary>Text measured as TextSize/2 wide per character and TextSize high.</summary>
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            bounds.Left = 0;
            bounds.Top = (int)-TextSize;
            bounds.Right = (int)((end - start) * TextSize / 2);
            bounds.Bottom = 0;
        }

        public sealed class Style : Java.Lang.Object
        {
            public static Style Fill { get; } = new Style();

            public static Style Stroke { get; } = new Style();

            public static Style FillAndStroke { get; } = new Style();
        }

        public sealed class Join : Java.Lang.Object
        {
            public static Join Miter { get; } = new Join();

            public static Join Round { get; } = new Join();

            public static Join Bevel { get; } = new Join();
        }
    }

    public class Path : Java.Lang.Object
    {
        public void MoveTo(float x, float y)
        {
        }

        public void LineTo(float x, float y)
        {
        }

        public void Close()
        {
        }

        public void Reset()
        {
        }
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas()
        {
        }

        public Canvas(Bitmap bitmap)
        {
        }

        public void DrawColor(Color color)
        {
        }

        public void DrawRect(Rect rect, Paint paint)
        {
        }

        public void DrawRect(RectF rect, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        /// <summary>
        /// These are never set, so they stay 0 even for a canvas made from a Bitmap, whose size
        /// Android uses; every draw call does nothing.
        /// </summary>
        public int Width { get; }

        public int Height { get; }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }
    }

    public class Bitmap : Java.Lang.Object
    {
        public int Width { get; internal set; }

        public int Height { get; internal set; }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap { Width = width, Height = height };

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap { Width = dstWidth, Height = dstHeight };

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter) => new Bitmap { Width = width, Height = height };

        /// <summary>
        /// Writes nothing to the stream yet returns true.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, System.IO.Stream stream) => true;

        public void Recycle()
        {
        }

        public sealed class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();

            public static Config Rgb565 { get; } = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static CompressFormat Jpeg { get; } = new CompressFormat();

            public static CompressFormat Png { get; } = new CompressFormat();
        }
    }

    /// <summary>Decodes nothing: a bitmap of the file's presence (there is no screen to show it on).</summary>
    public class BitmapFactory : Java.Lang.Object
    {
        /// <summary>
        /// Any existing file gives a bitmap of size 0 by 0.
        /// </summary>
        public static Bitmap DecodeFile(string pathName) => System.IO.File.Exists(pathName) ? new Bitmap() : null;

        /// <summary>
        /// Options are ignored: OutWidth and OutHeight stay 0 and InJustDecodeBounds still yields a
        /// bitmap, unlike Android, which fills the sizes and returns null in that mode.
        /// </summary>
        public static Bitmap DecodeFile(string pathName, Options opts) => DecodeFile(pathName);

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => new Bitmap();

        /// <summary>
        /// Gives an empty bitmap even for data that cannot be decoded, where Android returns null.
        /// </summary>
        public static Bitmap DecodeStream(System.IO.Stream stream) => new Bitmap();

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => new Bitmap();

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) => new Bitmap();

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds;
            public bool InMutable;
            public int InSampleSize;
            public int OutWidth;
            public int OutHeight;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public virtual int Opacity => (int)Format.Opaque;

        public Rect Bounds { get; private set; } = new Rect();

        public virtual void Draw(Canvas canvas)
        {
        }

        public virtual void SetAlpha(int alpha)
        {
        }

        public virtual void SetColorFilter(ColorFilter cf)
        {
        }

        public void SetDither(bool dither)
        {
        }

        /// <summary>
        /// Makes a new Rect and calls OnBoundsChange on every call, unlike Android, which updates
        /// its Rect in place and calls onBoundsChange only when the bounds differ.
        /// </summary>
        public void SetBounds(int left, int top, int right, int bottom)
        {
            Bounds = new Rect(left, top, right, bottom);
            OnBoundsChange(Bounds);
        }

        protected virtual void OnBoundsChange(Rect bounds)
        {
        }

        public void InvalidateSelf()
        {
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public class StateListDrawable : Drawable
    {
        public void AddState(int[] stateSet, Drawable drawable)
        {
        }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap)
            : this(bitmap)
        {
        }

        public Bitmap Bitmap { get; }
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        /// <summary>Opens a file of the app's Assets folder (beside its Resources folder).</summary>
        public System.IO.Stream Open(string fileName)
            => System.IO.File.OpenRead(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ResourceTable.Directory ?? "."), "Assets", fileName));

        public string[] List(string path)
        {
            var dir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ResourceTable.Directory ?? "."), "Assets", path);
            // Lists only files, not subfolders, unlike Android, which names both; a missing folder
            // gives an empty array.
            return System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir).Select(System.IO.Path.GetFileName).ToArray() : new string[0];
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        TextVariationEmailAddress = 32,
        TextFlagNoSuggestions = 524288,
        TextFlagCapCharacters = 4096,
        TextFlagMultiLine = 131072,
        NumberFlagDecimal = 8192,
        NumberFlagSigned = 4096
    }

    public interface IEditable : Java.Lang.ICharSequence
    {
    }

    internal sealed class Editable : Java.Lang.Object, IEditable
    {
        private readonly string text;

        public Editable(string text)
        {
            this.text = text ?? string.Empty;
        }

        public int Length() => text.Length;

        public char CharAt(int index) => text[index];

        public override string ToString() => text;
    }

    public interface ITextWatcher : Android.Runtime.IJavaObject
    {
        void AfterTextChanged(IEditable s);

        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);

        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(Java.Lang.ICharSequence text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public Java.Lang.ICharSequence Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);

        public sealed class TruncateAt : Java.Lang.Object
        {
            public static TruncateAt Start { get; } = new TruncateAt();

            public static TruncateAt Middle { get; } = new TruncateAt();

            public static TruncateAt End { get; } = new TruncateAt();

            public static TruncateAt Marquee { get; } = new TruncateAt();
        }
    }

    public class Html : Java.Lang.Object
    {
        /// <summary>
        /// Only strips tags: entities such as &amp;amp; stay as written and no styling spans are
        /// made, unlike Android.
        /// </summary>
        public static Java.Lang.ICharSequence FromHtml(string source) => new Java.Lang.String(System.Text.RegularExpressions.Regex.Replace(source ?? string.Empty, "<[^>]+>", string.Empty));
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
            => context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
    }
}

namespace Android.Telephony
{
    /// <summary>The host has no phone: no device id.</summary>
    public class TelephonyManager : Java.Lang.Object
    {
        public string DeviceId => null;

        public string Imei => null;

        public string Line1Number => null;
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class MediaColumns
        {
            public const string Data = "_data";
            public const string DisplayName = "_display_name";
        }

        public static class Images
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/images/media");
            }
        }
    }

    public static class Settings
    {
        public const string ActionBluetoothSettings = "android.settings.BLUETOOTH_SETTINGS";
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";

        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// AndroidId gives the host's machine name in lower case, not a hex string as on a
            /// device; any other name gives null.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name)
                => name == AndroidId ? System.Environment.MachineName.ToLowerInvariant() : null;
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
            public const string Bluetooth = "android.permission.BLUETOOTH";
            public const string BluetoothAdmin = "android.permission.BLUETOOTH_ADMIN";
            public const string Camera = "android.permission.CAMERA";
            public const string Internet = "android.permission.INTERNET";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string Vibrate = "android.permission.VIBRATE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
        }
    }
}

namespace Android
{
    /// <summary>The platform's own resource ids (android.R).</summary>
    public static class Resource
    {
        public static class Attribute
        {
            public const int StateEnabled = 16842910;
            public const int StateChecked = 16842912;
            public const int StatePressed = 16842919;
        }

        public static class Id
        {
            public const int Edit = 16908291;
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Media
{
    /// <summary>Reads no EXIF data: every attribute has its default.</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        public ExifInterface(string filename)
        {
        }

        public int GetAttributeInt(string tag, int defaultValue) => defaultValue;

        public string GetAttribute(string tag) => null;
    }
}
