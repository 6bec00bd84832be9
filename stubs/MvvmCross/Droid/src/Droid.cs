// Stand-in for MvvmCross's Android side, written from the project's callers: the setup and its
// life cycle, the splash screen, binding activities, the view finder and presenter that open the
// activity of a requested view model, layout inflation that reads MvxBind attributes, the
// bindable list view and the Android target bindings. Runs on the Android stand-in (stubs/Android).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Cirrious.MvvmCross.Droid.Interfaces
{
    using Cirrious.MvvmCross.Interfaces.ViewModels;

    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    public interface IMvxAndroidGlobals
    {
        Context ApplicationContext { get; }
    }

    /// <summary>An activity showing a view model.</summary>
    public interface IMvxAndroidView
    {
        IMvxViewModel ViewModel { get; }
    }
}

namespace Cirrious.MvvmCross.Binding.Attributes
{
    /// <summary>The layout attribute names the binding reads.</summary>
    public static class MvxAndroidBindingResource
    {
        public const string BindName = "MvxBind";
        public const string ItemTemplateName = "MvxItemTemplate";
    }
}

namespace Cirrious.MvvmCross.Binding.Droid.Interfaces.Views
{
    using Cirrious.MvvmCross.Binding.BindingContext;

    public interface IMvxBindingActivity
    {
        MvxBindingContext BindingContext { get; }
        View BindingInflate(int resourceId, ViewGroup viewGroup);
        void ClearAllBindings();
    }
}

namespace Cirrious.MvvmCross.Binding.Droid
{
    using Cirrious.MvvmCross.Application;
    using Cirrious.MvvmCross.Binding.Attributes;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
    using Cirrious.MvvmCross.Binding.Droid.Target;
    using Cirrious.MvvmCross.Binding.Droid.Views;
    using Cirrious.MvvmCross.Binding.Interfaces.Bindings.Target.Construction;
    using Cirrious.MvvmCross.Droid.Interfaces;
    using Cirrious.MvvmCross.Droid.Views;
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.Platform.Diagnostics;
    using Cirrious.MvvmCross.Interfaces.ViewModels;
    using Cirrious.MvvmCross.Interfaces.Views;
    using Cirrious.MvvmCross.IoC;
    using Cirrious.MvvmCross.Plugins;
    using Cirrious.MvvmCross.ViewModels;

    /// <summary>Wraps a list item so an adapter can hand it out as a Java object.</summary>
    public class MvxJavaContainer : Java.Lang.Object
    {
        public MvxJavaContainer(object theObject)
        {
            Object = theObject;
        }

        public object Object { get; private set; }
    }

    /// <summary>The platform setup: registers the framework's Android services (and the File
    /// plug-in), the target binding factories and value converters, creates the app, then
    /// InitializeLastChance.</summary>
    public abstract class MvxBaseAndroidBindingSetup : IMvxAndroidGlobals, Cirrious.MvvmCross.Interfaces.ServiceProvider.IMvxServiceProducer
    {
        protected MvxBaseAndroidBindingSetup(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; private set; }

        internal static MvxTargetBindingFactoryRegistry TargetFactories { get; private set; }

        protected virtual IEnumerable<Type> ValueConverterHolders
        {
            get { return new Type[0]; }
        }

        public void Initialize()
        {
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            MvxServiceRegistry.RegisterInstance<IMvxAndroidGlobals>(this);
            Cirrious.MvvmCross.Plugins.File.PluginLoader.Instance.EnsureLoaded();
            var presenter = new MvxAndroidViewPresenter(ApplicationContext);
            MvxServiceRegistry.RegisterInstance<IMvxAndroidCurrentTopActivity>(presenter);
            MvxServiceRegistry.RegisterInstance<IMvxViewDispatcherProvider>(presenter);
            var registry = new MvxTargetBindingFactoryRegistry();
            FillTargetFactories(registry);
            TargetFactories = registry;
            foreach (var holder in ValueConverterHolders)
            {
                MvxValueConverterRegistry.AddHolder(Activator.CreateInstance(holder));
            }

            CreateApp();
            InitializeLastChance();
        }

        protected abstract MvxApplication CreateApp();

        /// <summary>The last step of the setup, after the app is made.</summary>
        protected virtual void InitializeLastChance()
        {
        }

        /// <summary>The Android bindings: Click, Text, Checked, Visibility, ItemsSource, ItemClick.</summary>
        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("Click", view => new MvxViewClickBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("Visibility", view => new MvxViewVisibilityBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("Text", view => new MvxTextViewTextBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompoundButton>("Checked", view => new MvxCompoundButtonCheckedBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<MvxBindableListView>("ItemClick", view => new MvxListItemClickBinding(view)));
        }
    }

    /// <summary>Inflates layouts, binding each view that carries MvxBind to the data context.</summary>
    public static class MvxBindingInflater
    {
        public static View Inflate(Context context, int resourceId, ViewGroup viewGroup, object dataContext, MvxBindingContext bindingContext)
        {
            var inflater = LayoutInflater.From(context).CloneInContext(context);
            return Inflate(context, inflater, dataContext, bindingContext, () => inflater.Inflate(resourceId, viewGroup, false));
        }

        /// <summary>Runs an inflation through the inflater, then binds the views it made.</summary>
        public static T Inflate<T>(Context context, LayoutInflater inflater, object dataContext, MvxBindingContext bindingContext, Func<T> inflate)
        {
            var factory = new Factory();
            var previous = inflater.Factory;
            inflater.Factory = factory;
            T view;
            try
            {
                view = inflate();
            }
            finally
            {
                inflater.Factory = previous;
            }

            var activity = context as Activity;
            Action<Action> dispatch = action =>
            {
                if (activity != null)
                {
                    activity.RunOnUiThread(action);
                }
                else
                {
                    action();
                }
            };
            foreach (var pending in factory.Pending)
            {
                foreach (var description in MvxBindingDescription.Parse(pending.Value))
                {
                    var target = MvxBaseAndroidBindingSetup.TargetFactories?.CreateBinding(pending.Key, description.TargetName);
                    if (target == null)
                    {
                        MvxBindingTrace.Trace(MvxTraceLevel.Warning, "No target binding {0} on {1}", description.TargetName, pending.Key.GetType().Name);
                        continue;
                    }

                    bindingContext.Add(new MvxFullBinding(dataContext, description, target, dispatch));
                }
            }

            return view;
        }

        private class Factory : Java.Lang.Object, LayoutInflater.IFactory
        {
            public readonly List<KeyValuePair<View, string>> Pending = new List<KeyValuePair<View, string>>();

            public View OnCreateView(string name, Context context, IAttributeSet attrs)
            {
                var bind = attrs.GetAttributeValue(null, MvxAndroidBindingResource.BindName);
                var type = bind == null ? null : LayoutInflater.FindViewType(name);
                if (type == null)
                {
                    return null;
                }

                var constructor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
                View view;
                try
                {
                    view = constructor != null
                        ? (View)constructor.Invoke(new object[] { context, attrs })
                        : (View)Activator.CreateInstance(type, context);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }

                Pending.Add(new KeyValuePair<View, string>(view, bind));
                return view;
            }
        }
    }

    /// <summary>Finds the activity of a view model (activity types keyed by their ViewModel type),
    /// opens it for a request, closes it for its view model, runs work on the main thread, and
    /// names the top activity.</summary>
    public class MvxAndroidViewPresenter : IMvxViewDispatcher, IMvxViewDispatcherProvider, IMvxAndroidCurrentTopActivity
    {
        public const string ExtrasKey = "MvxLaunchData";
        private static readonly Dictionary<string, MvxShowViewModelRequest> Requests = new Dictionary<string, MvxShowViewModelRequest>();
        private readonly Context applicationContext;
        private Dictionary<Type, Type> views;

        public MvxAndroidViewPresenter(Context applicationContext)
        {
            this.applicationContext = applicationContext;
        }

        public IMvxViewDispatcher Dispatcher
        {
            get { return this; }
        }

        public Activity Activity
        {
            get { return ActivityThread.TopActivity; }
        }

        public Type FindViewType(Type viewModelType)
        {
            if (views == null)
            {
                views = new Dictionary<Type, Type>();
                foreach (var type in AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types).Where(t => !t.IsAbstract))
                {
                    for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
                    {
                        if (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(MvxBindingActivityView<>))
                        {
                            views[baseType.GetGenericArguments()[0]] = type;
                            break;
                        }
                    }
                }
            }

            Type view;
            if (!views.TryGetValue(viewModelType, out view))
            {
                throw new MvxException("No view for {0}", viewModelType.Name);
            }

            return view;
        }

        private static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        public bool RequestNavigate(MvxShowViewModelRequest request)
        {
            // This stub keeps each request in a static table inside the process and puts only a
            // random key in the intent, unlike MvvmCross, which serializes the request itself into
            // the MvxLaunchData extra. LoadViewModel removes the key when it reads it, so a second
            // OnCreate with the same intent, for example after the activity is recreated, throws
            // here.
            var id = Guid.NewGuid().ToString();
            lock (Requests)
            {
                Requests[id] = request;
            }

            var intent = new Intent(Activity ?? applicationContext, FindViewType(request.ViewModelType));
            intent.PutExtra(ExtrasKey, id);
            if (request.ClearTop)
            {
                intent.AddFlags(ActivityFlags.ClearTop);
            }

            (Activity ?? applicationContext).StartActivity(intent);
            return true;
        }

        /// <summary>The view model of the request an activity was started for.</summary>
        public static IMvxViewModel LoadViewModel(Intent intent)
        {
            var id = intent?.GetStringExtra(ExtrasKey);
            MvxShowViewModelRequest request;
            lock (Requests)
            {
                if (id == null || !Requests.TryGetValue(id, out request))
                {
                    throw new MvxException("The activity was not started for a view model request");
                }

                Requests.Remove(id);
            }

            return MvxServiceRegistry.Resolve<IMvxViewModelLoader>().LoadViewModel(request);
        }

        public bool RequestClose(IMvxViewModel whichViewModel)
        {
            var activity = ActivityThread.Activities.LastOrDefault(a => (a as IMvxAndroidView)?.ViewModel == whichViewModel);
            if (activity == null)
            {
                return false;
            }

            activity.Finish();
            return true;
        }

        /// <summary>Runs the action now on the main thread, else posts it there.</summary>
        public bool RequestMainThreadAction(Action action)
        {
            if (Looper.MyLooper() == Looper.MainLooper)
            {
                action();
                return true;
            }

            return new Handler(Looper.MainLooper).Post(action);
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Droid.Target
{
    using Cirrious.MvvmCross.Binding.Bindings.Target;
    using Cirrious.MvvmCross.Binding.Droid.Views;
    using Cirrious.MvvmCross.Binding.Interfaces;
    using Cirrious.MvvmCross.Plugins.Visibility;

    public abstract class MvxBaseAndroidTargetBinding : MvxBaseTargetBinding
    {
    }

    /// <summary>Click runs the bound command (if it can execute).</summary>
    public class MvxViewClickBinding : MvxBaseAndroidTargetBinding
    {
        private readonly View view;
        private ICommand command;

        public MvxViewClickBinding(View view)
        {
            this.view = view;
            view.Click += OnClick;
        }

        public override Type TargetType
        {
            get { return typeof(ICommand); }
        }

        public override void SetValue(object value)
        {
            command = value as ICommand;
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            view.Click -= OnClick;
        }
    }

    /// <summary>Visibility from MvxVisibility (or a bool) to the view's state.</summary>
    public class MvxViewVisibilityBinding : MvxBaseAndroidTargetBinding
    {
        private readonly View view;

        public MvxViewVisibilityBinding(View view)
        {
            this.view = view;
        }

        public override Type TargetType
        {
            get { return typeof(MvxVisibility); }
        }

        public override void SetValue(object value)
        {
            if (value is bool)
            {
                value = (bool)value ? MvxVisibility.Visible : MvxVisibility.Collapsed;
            }

            var visibility = value is MvxVisibility ? (MvxVisibility)value : MvxVisibility.Visible;
            view.Visibility = visibility == MvxVisibility.Visible ? ViewStates.Visible
                : visibility == MvxVisibility.Hidden ? ViewStates.Invisible : ViewStates.Gone;
        }
    }

    /// <summary>Text; an editable view writes the user's text back.</summary>
    public class MvxTextViewTextBinding : MvxBaseAndroidTargetBinding
    {
        private readonly TextView view;
        private bool setting;

        public MvxTextViewTextBinding(TextView view)
        {
            this.view = view;
            view.TextChanged += OnTextChanged;
        }

        public override MvxBindingMode DefaultMode
        {
            get { return view is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay; }
        }

        public override Type TargetType
        {
            get { return typeof(string); }
        }

        public override void SetValue(object value)
        {
            var text = value == null ? string.Empty : value.ToString();
            if (view.Text == text)
            {
                return;
            }

            setting = true;
            try
            {
                view.Text = text;
            }
            finally
            {
                setting = false;
            }
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            if (!setting)
            {
                FireValueChanged(view.Text);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            view.TextChanged -= OnTextChanged;
        }
    }

    public class MvxCompoundButtonCheckedBinding : MvxBaseAndroidTargetBinding
    {
        private readonly CompoundButton view;

        public MvxCompoundButtonCheckedBinding(CompoundButton view)
        {
            this.view = view;
            view.CheckedChange += OnCheckedChange;
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.TwoWay; }
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        public override void SetValue(object value)
        {
            view.Checked = value is bool && (bool)value;
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            FireValueChanged(e.IsChecked);
        }

        protected override void Dispose(bool isDisposing)
        {
            view.CheckedChange -= OnCheckedChange;
        }
    }

    /// <summary>ItemClick of a bindable list: the command the list runs with the clicked item.</summary>
    public class MvxListItemClickBinding : MvxBaseAndroidTargetBinding
    {
        private readonly MvxBindableListView view;

        public MvxListItemClickBinding(MvxBindableListView view)
        {
            this.view = view;
        }

        public override Type TargetType
        {
            get { return typeof(ICommand); }
        }

        public override void SetValue(object value)
        {
            view.ItemClickCommand = value as ICommand;
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    using Cirrious.MvvmCross.Binding.Attributes;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Cirrious.MvvmCross.Binding.Droid.Interfaces.Views;
    using Cirrious.MvvmCross.Binding.Droid.Target;
    using Cirrious.MvvmCross.Binding.Interfaces;
    using Cirrious.MvvmCross.Droid.Interfaces;
    using Cirrious.MvvmCross.Interfaces.ViewModels;

    /// <summary>An activity showing the view model its start request named; SetContentView
    /// inflates the layout bound to that view model.</summary>
    public abstract class MvxBindingActivityView<TViewModel> : Activity, IMvxAndroidView, IMvxBindingActivity,
        Cirrious.MvvmCross.Interfaces.ServiceProvider.IMvxServiceConsumer
        where TViewModel : class, IMvxViewModel
    {
        private readonly MvxBindingContext bindingContext = new MvxBindingContext();

        public TViewModel ViewModel { get; set; }

        public Type ViewModelType
        {
            get { return typeof(TViewModel); }
        }

        IMvxViewModel IMvxAndroidView.ViewModel
        {
            get { return ViewModel; }
        }

        public MvxBindingContext BindingContext
        {
            get { return bindingContext; }
        }

        protected abstract void OnViewModelSet();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ViewModel = (TViewModel)Cirrious.MvvmCross.Binding.Droid.MvxAndroidViewPresenter.LoadViewModel(Intent);
            bindingContext.DataContext = ViewModel;
            OnViewModelSet();
        }

        public override void SetContentView(int layoutResId)
        {
            Cirrious.MvvmCross.Binding.Droid.MvxBindingInflater.Inflate(this, LayoutInflater, ViewModel, bindingContext, () =>
            {
                base.SetContentView(layoutResId);
                return true;
            });
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return Cirrious.MvvmCross.Binding.Droid.MvxBindingInflater.Inflate(this, resourceId, viewGroup, ViewModel, bindingContext);
        }

        public void ClearAllBindings()
        {
            bindingContext.ClearAllBindings();
        }

        protected override void OnDestroy()
        {
            ClearAllBindings();
            base.OnDestroy();
        }
    }

    /// <summary>A list whose rows are the bound ItemsSource, each row the MvxItemTemplate layout
    /// bound to its item; a row click runs the bound ItemClick command with the item, then
    /// raises PostItemClick.</summary>
    public class MvxBindableListView : ListView
    {
        private readonly MvxBindableListAdapter adapter;

        public MvxBindableListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var template = attrs == null ? null : attrs.GetAttributeValue(null, MvxAndroidBindingResource.ItemTemplateName);
            adapter = new MvxBindableListAdapter(context, template == null ? 0 : Android.Content.Res.ResourceTable.Reference(template));
            Adapter = adapter;
            ItemClick += OnItemClick;
        }

        public IEnumerable ItemsSource
        {
            get { return adapter.ItemsSource; }
            set { adapter.ItemsSource = value; }
        }

        public ICommand ItemClickCommand { get; set; }

        public event EventHandler<ItemClickEventArgs> PostItemClick;

        private void OnItemClick(object sender, ItemClickEventArgs e)
        {
            var item = adapter.GetRawItem(e.Position);
            if (ItemClickCommand != null && ItemClickCommand.CanExecute(item))
            {
                ItemClickCommand.Execute(item);
            }

            PostItemClick?.Invoke(this, e);
        }
    }

    public class MvxBindableListAdapter : BaseAdapter
    {
        private readonly Context context;
        private readonly int templateId;
        private readonly Dictionary<int, Tuple<object, View, MvxBindingContext>> rows = new Dictionary<int, Tuple<object, View, MvxBindingContext>>();
        private IEnumerable itemsSource;

        public MvxBindableListAdapter(Context context, int templateId)
        {
            this.context = context;
            this.templateId = templateId;
        }

        public IEnumerable ItemsSource
        {
            get
            {
                return itemsSource;
            }

            set
            {
                var old = itemsSource as INotifyCollectionChanged;
                if (old != null)
                {
                    old.CollectionChanged -= OnCollectionChanged;
                }

                itemsSource = value;
                var changing = value as INotifyCollectionChanged;
                if (changing != null)
                {
                    changing.CollectionChanged += OnCollectionChanged;
                }

                NotifyDataSetChanged();
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var activity = context as Activity;
            if (activity != null)
            {
                activity.RunOnUiThread(NotifyDataSetChanged);
            }
            else
            {
                NotifyDataSetChanged();
            }
        }

        public override int Count
        {
            get { return itemsSource == null ? 0 : itemsSource.Cast<object>().Count(); }
        }

        public object GetRawItem(int position)
        {
            return itemsSource == null ? null : itemsSource.Cast<object>().ElementAtOrDefault(position);
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return new Cirrious.MvvmCross.Binding.Droid.MvxJavaContainer(GetRawItem(position));
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>A row is made (and bound) once per item at its position, until the items change.</summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // This stub never reuses convertView. It caches one row per position and rebuilds that
            // row when the item at that position changes or the items are notified as changed,
            // unlike MvvmCross, which rebinds the recycled view that Android passes in.
            var item = GetRawItem(position);
            Tuple<object, View, MvxBindingContext> row;
            if (rows.TryGetValue(position, out row) && Equals(row.Item1, item))
            {
                return row.Item2;
            }

            if (row != null)
            {
                row.Item3.ClearAllBindings();
            }

            var bindingContext = new MvxBindingContext { DataContext = item };
            var view = templateId == 0
                ? new TextView(context) { Text = item == null ? string.Empty : item.ToString() }
                : Cirrious.MvvmCross.Binding.Droid.MvxBindingInflater.Inflate(context, templateId, parent, item, bindingContext);
            rows[position] = Tuple.Create(item, view, bindingContext);
            return view;
        }

        public override void NotifyDataSetChanged()
        {
            foreach (var row in rows.Values)
            {
                row.Item3.ClearAllBindings();
            }

            rows.Clear();
            base.NotifyDataSetChanged();
        }
    }

    /// <summary>SelectedItem of an adapter view: the item of the row chosen (two-way).</summary>
    public class MvxAdapterViewSelectedItemTargetBinding : MvxBaseAndroidTargetBinding
    {
        private readonly MvxBindableListView view;

        public MvxAdapterViewSelectedItemTargetBinding(MvxBindableListView view)
        {
            this.view = view;
            // This stub follows the list's ItemClick event, so only a click changes the bound
            // value. MvvmCross's adapter-view SelectedItem binding follows the ItemSelected event
            // instead.
            view.ItemClick += OnItemClick;
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.TwoWay; }
        }

        public override Type TargetType
        {
            get { return typeof(object); }
        }

        public override void SetValue(object value)
        {
            var items = view.ItemsSource == null ? new List<object>() : view.ItemsSource.Cast<object>().ToList();
            var position = items.IndexOf(value);
            if (position >= 0)
            {
                view.SetSelection(position);
            }
        }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            FireValueChanged(view.ItemsSource?.Cast<object>().ElementAtOrDefault(e.Position));
        }

        protected override void Dispose(bool isDisposing)
        {
            view.ItemClick -= OnItemClick;
        }
    }
}

namespace Cirrious.MvvmCross.Droid.Views
{
    using Cirrious.MvvmCross.Binding.Droid;
    using Cirrious.MvvmCross.Interfaces.ViewModels;
    using Cirrious.MvvmCross.IoC;

    /// <summary>The first activity: shows its layout, runs the app's Setup once (found in the
    /// activity's assembly), then starts the app's first view model.</summary>
    public abstract class MvxBaseSplashScreenActivity : Activity
    {
        private static readonly object SetupLock = new object();
        private static MvxBaseAndroidBindingSetup setup;
        private readonly int resourceId;

        protected MvxBaseSplashScreenActivity(int resourceId)
        {
            this.resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(resourceId);
        }

        /// <summary>Resumes the activity without running the setup or starting the app.</summary>
        protected void OnResumeBase()
        {
            base.OnResume();
        }

        protected override void OnResume()
        {
            base.OnResume();
            Task.Run(() =>
            {
                try
                {
                    EnsureSetup();
                }
                catch (Exception exception)
                {
                    Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(
                        Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Error, "Setup failed: {0}", exception);
                    return;
                }

                RunOnUiThread(() => MvxServiceRegistry.Resolve<IMvxStartNavigation>().Start());
            });
        }

        private void EnsureSetup()
        {
            lock (SetupLock)
            {
                if (setup != null)
                {
                    return;
                }

                var setupType = GetType().Assembly.GetTypes()
                    .First(t => !t.IsAbstract && typeof(MvxBaseAndroidBindingSetup).IsAssignableFrom(t));
                var created = (MvxBaseAndroidBindingSetup)Activator.CreateInstance(setupType, ApplicationContext);
                created.Initialize();
                setup = created;
            }
        }
    }
}

namespace Cirrious.MvvmCross.Droid.Fragging
{
    using Cirrious.MvvmCross.Binding.Droid.Views;
    using Cirrious.MvvmCross.Interfaces.ViewModels;

    /// <summary>A binding activity that hosts fragments (the activity's FragmentManager).</summary>
    public abstract class MvxFragmentActivityView<TViewModel> : MvxBindingActivityView<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
    }
}
