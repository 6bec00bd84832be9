// Stand-in for MvvmCross's data binding, written from the project's callers: target bindings
// (one per view property or event), their factories and registry, value converters by name, and
// the binding that joins a view-model property (or command) to a target and keeps them in step.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace Cirrious.MvvmCross.Binding.Interfaces
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }

    /// <summary>One property or event of a view that a binding sets or listens to.</summary>
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        event Action<object> ValueChanged;
    }
}

namespace Cirrious.MvvmCross.Binding
{
    using Cirrious.MvvmCross.Interfaces.Platform.Diagnostics;
    using Cirrious.MvvmCross.Platform.Diagnostics;

    public static class MvxBindingTrace
    {
        public static void Trace(MvxTraceLevel level, string message, params object[] args)
        {
            MvxTrace.TaggedTrace(level, "MvxBind", message, args);
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
    using Cirrious.MvvmCross.Binding.Interfaces;

    public abstract class MvxBaseTargetBinding : IMvxTargetBinding
    {
        public abstract Type TargetType { get; }

        public virtual MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }

        public abstract void SetValue(object value);

        public event Action<object> ValueChanged;

        protected void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(newValue);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    /// <summary>Sets a property of the target by reflection (converting the value to its type).</summary>
    public class MvxPropertyInfoTargetBinding : MvxBaseTargetBinding
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo)
        {
            Target = target;
            TargetPropertyInfo = targetPropertyInfo;
        }

        protected object Target { get; private set; }

        protected PropertyInfo TargetPropertyInfo { get; private set; }

        public override Type TargetType
        {
            get { return TargetPropertyInfo.PropertyType; }
        }

        public override void SetValue(object value)
        {
            TargetPropertyInfo.SetValue(Target, MvxValueConversion.ChangeType(value, TargetType));
        }
    }

    public class MvxPropertyInfoTargetBinding<TView> : MvxPropertyInfoTargetBinding where TView : class
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo)
            : base(target, targetPropertyInfo)
        {
        }

        protected TView View
        {
            get { return Target as TView; }
        }
    }

    internal static class MvxValueConversion
    {
        public static object ChangeType(object value, Type type)
        {
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            if (type.IsInstanceOfType(value))
            {
                return value;
            }

            if (type == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }

            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsEnum)
            {
                return value is string ? Enum.Parse(underlying, (string)value) : Enum.ToObject(underlying, value);
            }

            if (value is string && string.IsNullOrEmpty((string)value) && underlying != type)
            {
                return null;
            }

            return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Interfaces.Bindings.Target.Construction
{
    using Cirrious.MvvmCross.Binding.Interfaces;

    /// <summary>Makes target bindings for one property name on targets of one type.</summary>
    public interface IMvxPluginTargetBindingFactory
    {
        Type TargetType { get; }
        string TargetName { get; }
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }

    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterFactory(IMvxPluginTargetBindingFactory factory);
    }
}

namespace Cirrious.MvvmCross.Binding.Bindings.Target.Construction
{
    using Cirrious.MvvmCross.Binding.Bindings.Target;
    using Cirrious.MvvmCross.Binding.Interfaces;
    using Cirrious.MvvmCross.Binding.Interfaces.Bindings.Target.Construction;

    public class MvxCustomBindingFactory<TTarget> : IMvxPluginTargetBindingFactory where TTarget : class
    {
        private readonly Func<TTarget, IMvxTargetBinding> targetBindingCreator;

        public MvxCustomBindingFactory(string targetName, Func<TTarget, IMvxTargetBinding> targetBindingCreator)
        {
            TargetName = targetName;
            this.targetBindingCreator = targetBindingCreator;
        }

        public Type TargetType
        {
            get { return typeof(TTarget); }
        }

        public string TargetName { get; private set; }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            return targetBindingCreator((TTarget)target);
        }
    }

    /// <summary>Makes a binding of the given type (constructed with the target and its property).</summary>
    public class MvxSimplePropertyInfoTargetBindingFactory : IMvxPluginTargetBindingFactory
    {
        private readonly Type bindingType;

        public MvxSimplePropertyInfoTargetBindingFactory(Type bindingType, Type targetType, string targetName)
        {
            this.bindingType = bindingType;
            TargetType = targetType;
            TargetName = targetName;
        }

        public Type TargetType { get; private set; }

        public string TargetName { get; private set; }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            return (IMvxTargetBinding)Activator.CreateInstance(bindingType, target, TargetType.GetProperty(targetName));
        }
    }

    /// <summary>The registered factories; the last one registered for a (type, name) wins, and a
    /// target property with no factory is set by reflection.</summary>
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<IMvxPluginTargetBindingFactory> factories = new List<IMvxPluginTargetBindingFactory>();

        public void RegisterFactory(IMvxPluginTargetBindingFactory factory)
        {
            factories.Add(factory);
        }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            for (var i = factories.Count - 1; i >= 0; i--)
            {
                if (factories[i].TargetName == targetName && factories[i].TargetType.IsInstanceOfType(target))
                {
                    return factories[i].CreateBinding(target, targetName);
                }
            }

            var property = target.GetType().GetProperty(targetName, BindingFlags.Public | BindingFlags.Instance);
            return property == null || !property.CanWrite ? null : new MvxPropertyInfoTargetBinding(target, property);
        }
    }
}

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    using Cirrious.MvvmCross.Binding.Bindings.Target;
    using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
    using Cirrious.MvvmCross.Binding.Interfaces;
    using Cirrious.MvvmCross.Converters;
    using Cirrious.MvvmCross.Interfaces.Platform.Diagnostics;

    /// <summary>Value converters by the name bindings give them.</summary>
    public static class MvxValueConverterRegistry
    {
        private static readonly Dictionary<string, MvxBaseValueConverter> Converters = new Dictionary<string, MvxBaseValueConverter>();

        /// <summary>Registers every converter a holder instance carries in a public field or property, under that member's name.</summary>
        public static void AddHolder(object holder)
        {
            var members = holder.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Select(f => new KeyValuePair<string, object>(f.Name, f.GetValue(holder)))
                .Concat(holder.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.GetIndexParameters().Length == 0)
                    .Select(p => new KeyValuePair<string, object>(p.Name, p.GetValue(holder))));
            lock (Converters)
            {
                foreach (var member in members.Where(m => m.Value is MvxBaseValueConverter))
                {
                    Converters[member.Key] = (MvxBaseValueConverter)member.Value;
                }
            }
        }

        public static MvxBaseValueConverter Find(string name)
        {
            lock (Converters)
            {
                MvxBaseValueConverter converter;
                return name != null && Converters.TryGetValue(name, out converter) ? converter : null;
            }
        }
    }

    /// <summary>One parsed entry of an MvxBind text: {'Target':{'Path':'X','Converter':'Y',...}}.</summary>
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }
        public string SourcePath { get; set; }
        public string Converter { get; set; }
        public string ConverterParameter { get; set; }
        public MvxBindingMode Mode { get; set; }

        public static List<MvxBindingDescription> Parse(string text)
        {
            var result = new List<MvxBindingDescription>();
            using (var document = JsonDocument.Parse(text.Replace('\'', '"')))
            {
                foreach (var target in document.RootElement.EnumerateObject())
                {
                    var description = new MvxBindingDescription { TargetName = target.Name };
                    foreach (var setting in target.Value.EnumerateObject())
                    {
                        var value = setting.Value.ValueKind == JsonValueKind.String ? setting.Value.GetString() : setting.Value.GetRawText();
                        switch (setting.Name)
                        {
                            case "Path": description.SourcePath = value; break;
                            case "Converter": description.Converter = value; break;
                            case "ConverterParameter": description.ConverterParameter = value; break;
                            case "Mode": description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), value); break;
                        }
                    }

                    result.Add(description);
                }
            }

            return result;
        }
    }

    /// <summary>Joins a source property path (on the data context) to a target binding: source
    /// changes (PropertyChanged) are pushed to the target through the converter, and for two-way
    /// bindings target changes go back to the source.</summary>
    public class MvxFullBinding : IDisposable
    {
        private readonly object source;
        private readonly string[] path;
        private readonly IMvxTargetBinding target;
        private readonly MvxBaseValueConverter converter;
        private readonly MvxBindingDescription description;
        private readonly Action<Action> dispatch;
        private readonly List<INotifyPropertyChanged> listened = new List<INotifyPropertyChanged>();
        private bool updatingTarget;

        public MvxFullBinding(object source, MvxBindingDescription description, IMvxTargetBinding target, Action<Action> dispatch)
        {
            this.source = source;
            this.description = description;
            this.target = target;
            this.dispatch = dispatch;
            path = string.IsNullOrEmpty(description.SourcePath) ? new string[0] : description.SourcePath.Split('.');
            converter = MvxValueConverterRegistry.Find(description.Converter);
            var mode = description.Mode == MvxBindingMode.Default ? target.DefaultMode : description.Mode;
            // OneTime still listens to source changes and updates the target on each one, unlike
            // MvvmCross, where a OneTime binding sets the target once and then stops.
            if (mode != MvxBindingMode.OneWayToSource)
            {
                Listen();
                UpdateTarget();
            }

            if (mode == MvxBindingMode.TwoWay || mode == MvxBindingMode.OneWayToSource)
            {
                target.ValueChanged += UpdateSource;
            }
        }

        private void Listen()
        {
            foreach (var notifier in listened)
            {
                notifier.PropertyChanged -= OnSourceChanged;
            }

            listened.Clear();
            var current = source;
            foreach (var name in path)
            {
                var notifier = current as INotifyPropertyChanged;
                if (notifier != null)
                {
                    notifier.PropertyChanged += OnSourceChanged;
                    listened.Add(notifier);
                }

                current = current == null ? null : current.GetType().GetProperty(name)?.GetValue(current);
            }
        }

        private void OnSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            var index = listened.IndexOf((INotifyPropertyChanged)sender);
            if (index >= 0 && (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == path[index]))
            {
                dispatch(() =>
                {
                    Listen();
                    UpdateTarget();
                });
            }
        }

        /// <summary>False when the path does not lead to a property (nothing is set then).</summary>
        private bool ReadSource(out object value)
        {
            value = source;
            foreach (var name in path)
            {
                var property = value?.GetType().GetProperty(name);
                if (property == null)
                {
                    MvxBindingTrace.Trace(MvxTraceLevel.Warning, "No property {0} on {1}", name, value?.GetType().Name ?? "null");
                    return false;
                }

                value = property.GetValue(value);
            }

            return true;
        }

        private void UpdateTarget()
        {
            object value;
            if (!ReadSource(out value))
            {
                return;
            }

            if (converter != null)
            {
                value = converter.Convert(value, target.TargetType, description.ConverterParameter, CultureInfo.CurrentCulture);
            }

            try
            {
                updatingTarget = true;
                target.SetValue(value);
            }
            catch (Exception ex)
            {
                MvxBindingTrace.Trace(MvxTraceLevel.Error, "Binding {0} to {1} failed: {2}", description.SourcePath, description.TargetName, ex.Message);
            }
            finally
            {
                updatingTarget = false;
            }
        }

        /// <summary>A change the target raises while this binding sets it is not sent back.</summary>
        private void UpdateSource(object value)
        {
            if (path.Length == 0 || updatingTarget)
            {
                return;
            }

            var owner = source;
            for (var i = 0; i < path.Length - 1 && owner != null; i++)
            {
                owner = owner.GetType().GetProperty(path[i])?.GetValue(owner);
            }

            var property = owner?.GetType().GetProperty(path[path.Length - 1]);
            if (property == null || !property.CanWrite)
            {
                return;
            }

            if (converter != null)
            {
                value = converter.ConvertBack(value, property.PropertyType, description.ConverterParameter, CultureInfo.CurrentCulture);
            }

            property.SetValue(owner, MvxValueConversion.ChangeType(value, property.PropertyType));
        }

        public void Dispose()
        {
            foreach (var notifier in listened)
            {
                notifier.PropertyChanged -= OnSourceChanged;
            }

            target.ValueChanged -= UpdateSource;
            target.Dispose();
        }
    }

    /// <summary>The bindings made for one view tree (an activity's content or a list row).</summary>
    public class MvxBindingContext
    {
        private readonly List<MvxFullBinding> bindings = new List<MvxFullBinding>();

        public object DataContext { get; set; }

        public void Add(MvxFullBinding binding)
        {
            bindings.Add(binding);
        }

        public void ClearAllBindings()
        {
            foreach (var binding in bindings)
            {
                binding.Dispose();
            }

            bindings.Clear();
        }
    }
}
