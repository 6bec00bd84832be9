// Stand-in for Mono.Android's LayoutInflater: reads the app's layout XML (Resources/layout/<name>,
// the name found from the id in the app's Resource.Layout), makes a view per element (Android
// widget names, or fully-qualified class names of the app's own views), applies id, text, hint,
// visibility, enabled, checked and orientation, and keeps the tree. A factory set on the
// inflater may make views first (as MvvmCross does).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        private static readonly ConditionalWeakTable<Context, LayoutInflater> Inflaters = new ConditionalWeakTable<Context, LayoutInflater>();
        private static readonly string[] WidgetNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };

        protected LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public IFactory Factory { get; set; }

        /// <summary>
        /// Unlike Android, which gets the inflater as a system service of the context, this stub
        /// keeps one inflater per context in a weak table and creates it on first use.
        /// </summary>
        public static LayoutInflater From(Context context) => Inflaters.GetValue(context, c => new LayoutInflater(c));

        public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext) { Factory = Factory };

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var file = ResourceTable.LayoutFile(resource);
            var element = XDocument.Load(file).Root;
            // A misused merge root throws InvalidOperationException here, where Android throws
            // InflateException.
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                }

                AddChildren(element, root);
                return root;
            }

            // Android builds the top view's layout params through root.generateLayoutParams
            // whenever root is given, and sets none without a root; this stub always takes them
            // from the element's own layout_width and layout_height and ignores root.
            var view = CreateViewTree(element);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }

            return view;
        }

        private View CreateViewTree(XElement element)
        {
            if (element.Name.LocalName == "include")
            {
                var layoutId = ResourceTable.Reference((string)element.Attribute("layout"));
                var included = Inflate(layoutId, null, false);
                var includeId = (string)element.Attribute(XName.Get("id", AndroidNamespace));
                // Only android:id on the include tag overrides the included root here; Android
                // also applies the tag's layout_width, layout_height and visibility.
                if (includeId != null)
                {
                    included.Id = ResourceTable.Reference(includeId);
                }

                return included;
            }

            var attrs = new XmlAttributeSet(element);
            var view = CreateView(element, attrs);
            view.LayoutParameters = new ViewGroup.LayoutParams(
                Dimension((string)element.Attribute(XName.Get("layout_width", AndroidNamespace))),
                Dimension((string)element.Attribute(XName.Get("layout_height", AndroidNamespace))));
            Apply(view, attrs);
            if (view is ViewGroup group)
            {
                AddChildren(element, group);
            }

            view.FinishInflate();
            return view;
        }

        private static int Dimension(string value)
        {
            switch (value)
            {
                case null:
                case "wrap_content":
                    return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent":
                    return ViewGroup.LayoutParams.MatchParent;
                default:
                    int size;
                    // Units are dropped without conversion. For example, "16dp" gives 16, while
                    // Android multiplies by the screen density.
                    return int.TryParse(new string(value.TakeWhile(char.IsDigit).ToArray()), out size) ? size : ViewGroup.LayoutParams.WrapContent;
            }
        }

        private void AddChildren(XElement element, ViewGroup parent)
        {
            foreach (var child in element.Elements())
            {
                // Android calls requestFocus on the parent for this tag; the stub skips it.
                if (child.Name.LocalName == "requestFocus")
                {
                    continue;
                }

                parent.AddView(CreateViewTree(child));
            }
        }

        private View CreateView(XElement element, IAttributeSet attrs)
        {
            var name = element.Name.LocalName;
            var isFragment = name == "fragment";
            if (isFragment || name == "view")
            {
                name = (string)element.Attribute("class") ?? (string)element.Attribute(XName.Get("name", AndroidNamespace)) ?? "View";
            }

            if (isFragment && FindType(name, typeof(Android.App.Fragment)) is Type fragmentType && Context is Android.App.Activity activity)
            {
                var fragment = (Android.App.Fragment)Activator.CreateInstance(fragmentType);
                var id = ResourceTable.Reference(attrs.GetAttributeValue(AndroidNamespace, "id"));
                return activity.FragmentManager.AddDeclared(fragment, id, null) ?? new Android.Widget.FrameLayout(Context);
            }

            var view = Factory?.OnCreateView(name, Context, attrs);
            if (view != null)
            {
                return view;
            }

            var type = FindViewType(name);
            if (type == null)
            {
                Log.Warn("LayoutInflater", "No view class " + name + "; a plain " + (element.HasElements ? "FrameLayout" : "View") + " stands in");
                type = element.HasElements ? typeof(Android.Widget.FrameLayout) : typeof(View);
            }

            var withAttrs = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            if (withAttrs != null)
            {
                return (View)Invoke(withAttrs, Context, attrs);
            }

            var plain = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context) }, null);
            if (plain == null)
            {
                throw new InvalidOperationException("Binary XML: error inflating class " + name + ": no (Context[, IAttributeSet]) constructor");
            }

            return (View)Invoke(plain, Context);
        }

        private static object Invoke(ConstructorInfo constructor, params object[] args)
        {
            try
            {
                return constructor.Invoke(args);
            }
            catch (TargetInvocationException ex)
            {
                // Constructor failures surface as InvalidOperationException here, where Android
                // wraps them in InflateException.
                throw new InvalidOperationException("Binary XML: error inflating class " + constructor.DeclaringType.FullName + ": " + ex.InnerException.Message, ex.InnerException);
            }
        }

        /// <summary>The Java name of a class: its [Register] name, dotted.</summary>
        public static string JavaName(Type type)
            => type.GetCustomAttributes(typeof(Android.Runtime.RegisterAttribute), false).OfType<Android.Runtime.RegisterAttribute>().FirstOrDefault()?.Name?.Replace('/', '.');

        /// <summary>A widget's simple name, or a class's full name (any case, as Java names it).</summary>
        public static Type FindViewType(string name) => FindType(name, typeof(View));

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<(string, Type), Type> Types = new System.Collections.Concurrent.ConcurrentDictionary<(string, Type), Type>();

        internal static Type FindType(string name, Type baseType)
        {
            return Types.GetOrAdd((name, baseType), key => SearchType(key.Item1, key.Item2));
        }

        private static Type SearchType(string name, Type baseType)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (!name.Contains('.'))
            {
                var own = typeof(View).Assembly;
                var widget = WidgetNamespaces.Concat(new[] { "Android.Preferences." }).Select(ns => own.GetType(ns + name)).FirstOrDefault(t => t != null && baseType.IsAssignableFrom(t));
                if (widget != null)
                {
                    return widget;
                }
            }

            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }

                var type = types.FirstOrDefault(t => baseType.IsAssignableFrom(t)
                    && (string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase)
                        || JavaName(t) == name
                        || (!name.Contains('.') && t.Name == name)));
                if (type != null)
                {
                    return type;
                }
            }

            return null;
        }

        private void Apply(View view, IAttributeSet attrs)
        {
            // Only id, visibility, enabled, tag, text, hint, checked and orientation are applied.
            // Android applies many more attributes, for example padding and background.
            var id = attrs.GetAttributeValue(AndroidNamespace, "id");
            if (id != null)
            {
                view.Id = ResourceTable.Reference(id);
            }

            var visibility = attrs.GetAttributeValue(AndroidNamespace, "visibility");
            if (visibility != null)
            {
                view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            }

            var enabled = attrs.GetAttributeValue(AndroidNamespace, "enabled");
            if (enabled != null)
            {
                view.Enabled = enabled != "false";
            }

            var tag = attrs.GetAttributeValue(AndroidNamespace, "tag");
            if (tag != null)
            {
                view.Tag = new Java.Lang.String(ResourceTable.Resolve(tag));
            }

            if (view is Android.Widget.TextView textView)
            {
                var text = attrs.GetAttributeValue(AndroidNamespace, "text");
                if (text != null)
                {
                    textView.Text = ResourceTable.Resolve(text);
                }

                var hint = attrs.GetAttributeValue(AndroidNamespace, "hint");
                if (hint != null)
                {
                    textView.Hint = ResourceTable.Resolve(hint);
                }
            }

            if (attrs.GetAttributeValue(AndroidNamespace, "checked") == "true")
            {
                if (view is Android.Widget.CompoundButton button)
                {
                    button.Checked = true;
                }
                else if (view is Android.Widget.CheckedTextView checkedText)
                {
                    checkedText.Checked = true;
                }
            }

            if (view is Android.Widget.LinearLayout linear)
            {
                linear.Orientation = attrs.GetAttributeValue(AndroidNamespace, "orientation") == "vertical"
                    ? Android.Widget.Orientation.Vertical
                    : Android.Widget.Orientation.Horizontal;
            }
        }

        public interface IFactory : Android.Runtime.IJavaObject
        {
            View OnCreateView(string name, Context context, IAttributeSet attrs);
        }
    }

    /// <summary>The attributes of one layout element.</summary>
    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        private readonly List<XAttribute> attributes;

        public XmlAttributeSet(XElement element)
        {
            attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
        }

        public int AttributeCount => attributes.Count;

        public string GetAttributeName(int index) => attributes[index].Name.LocalName;

        public string GetAttributeValue(int index) => attributes[index].Value;

        public string GetAttributeNamespace(int index) => attributes[index].Name.NamespaceName;

        public string GetAttributeValue(string namespaceUri, string name)
            => attributes.FirstOrDefault(a => a.Name.LocalName == name
                && (namespaceUri == null || a.Name.NamespaceName == namespaceUri || (namespaceUri == string.Empty && a.Name.NamespaceName.Length == 0)))?.Value;

        public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue)
            => bool.TryParse(GetAttributeValue(namespaceUri, attribute), out var value) ? value : defaultValue;

        public int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue)
            => int.TryParse(GetAttributeValue(namespaceUri, attribute), out var value) ? value : defaultValue;

        public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue)
        {
            var id = ResourceTable.Reference(GetAttributeValue(namespaceUri, attribute));
            return id == 0 ? defaultValue : id;
        }
    }
}
