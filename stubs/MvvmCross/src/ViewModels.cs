// Stand-in for MvvmCross: application, application objects, view models, navigation requests,
// the view-model loader, the view dispatcher, commands and value converters, written from the
// project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Cirrious.MvvmCross.Interfaces.ViewModels
{
    using Cirrious.MvvmCross.ViewModels;

    /// <summary>Marks an object handed to RequestNavigate for the new view model to take.</summary>
    public interface IViewModelBag
    {
    }

    public interface IMvxViewModel
    {
        Type RequestedFromType { get; set; }
    }

    /// <summary>Opens the application's first view model.</summary>
    public interface IMvxStartNavigation
    {
        void Start();
        bool ApplicationCanOpenBookmarks { get; }
    }

    /// <summary>Makes the view model a request names.</summary>
    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxShowViewModelRequest request);
    }
}

namespace Cirrious.MvvmCross.Interfaces.Views
{
    using Cirrious.MvvmCross.Interfaces.ViewModels;
    using Cirrious.MvvmCross.ViewModels;

    public interface IMvxViewDispatcher
    {
        bool RequestNavigate(MvxShowViewModelRequest request);
        bool RequestClose(IMvxViewModel whichViewModel);
        bool RequestMainThreadAction(Action action);
    }

    public interface IMvxViewDispatcherProvider
    {
        IMvxViewDispatcher Dispatcher { get; }
    }
}

namespace Cirrious.MvvmCross.IoC
{
    using Cirrious.MvvmCross.Interfaces.ViewModels;

    /// <summary>Resolves services from the registry; while a view model is being made, it also
    /// hands out the bag its navigation request carried.</summary>
    public class MvxSimpleIoCContainer
    {
        public static readonly MvxSimpleIoCContainer Current = new MvxSimpleIoCContainer();

        [ThreadStatic]
        private static IViewModelBag currentBag;

        public T Resolve<T>() where T : class
        {
            return MvxServiceRegistry.Resolve<T>();
        }

        public T TryResolveBagInstance<T>() where T : class, IViewModelBag
        {
            return currentBag as T;
        }

        /// <summary>Makes the bag available to TryResolveBagInstance until the result is disposed.</summary>
        public IDisposable ProvideBag(IViewModelBag bag)
        {
            var previous = currentBag;
            currentBag = bag;
            return new Restore(() => currentBag = previous);
        }

        private class Restore : IDisposable
        {
            private readonly Action action;
            public Restore(Action action) { this.action = action; }
            public void Dispose() { action(); }
        }
    }
}

namespace Cirrious.MvvmCross.ViewModels
{
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;
    using Cirrious.MvvmCross.Interfaces.ViewModels;
    using Cirrious.MvvmCross.Interfaces.Views;
    using Cirrious.MvvmCross.IoC;

    public enum MvxRequestedBy
    {
        Unknown,
        Bookmark,
        UserAction
    }

    /// <summary>A request to show a view model: its type, the values for its constructor (in the
    /// constructor's order), the bag it takes, and whether it replaces the current view.</summary>
    public class MvxShowViewModelRequest
    {
        public Type ViewModelType { get; set; }
        public IList<KeyValuePair<string, string>> ParameterValues { get; set; }
        public IViewModelBag Bag { get; set; }
        public bool ClearTop { get; set; }
        public MvxRequestedBy RequestedBy { get; set; }
        public Type RequestedFromType { get; set; }

        /// <summary>The public properties of an anonymous object (or any object), in declaration
        /// order, as strings.</summary>
        public static IList<KeyValuePair<string, string>> ToValues(object parameterValues)
        {
            var values = new List<KeyValuePair<string, string>>();
            if (parameterValues == null)
            {
                return values;
            }

            var dictionary = parameterValues as IEnumerable<KeyValuePair<string, string>>;
            if (dictionary != null)
            {
                values.AddRange(dictionary);
                return values;
            }

            foreach (var property in parameterValues.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).OrderBy(p => p.MetadataToken))
            {
                var value = property.GetValue(parameterValues);
                values.Add(new KeyValuePair<string, string>(property.Name, value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture)));
            }

            return values;
        }
    }

    /// <summary>Constructs the view model of a request: the request's values go to the
    /// constructor's parameters by position (callers name them otherwise), and the bag and the
    /// requesting view model's type are available to the new view model while it is being made.</summary>
    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        [ThreadStatic]
        internal static Type LoadingRequestedFromType;

        public IMvxViewModel LoadViewModel(MvxShowViewModelRequest request)
        {
            var constructor = request.ViewModelType.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length)
                .First();
            var values = request.ParameterValues ?? new List<KeyValuePair<string, string>>();
            // Constructor arguments are taken from the request's values by index, and the key of
            // each value is ignored; MvvmCross's own loader instead looks each constructor
            // parameter up by its name among the request's values.
            var arguments = constructor.GetParameters()
                .Select((parameter, i) => i < values.Count ? ConvertValue(values[i].Value, parameter.ParameterType) : DefaultValue(parameter))
                .ToArray();

            var previous = LoadingRequestedFromType;
            LoadingRequestedFromType = request.RequestedFromType;
            using (MvxSimpleIoCContainer.Current.ProvideBag(request.Bag))
            {
                try
                {
                    var viewModel = (IMvxViewModel)constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
                    viewModel.RequestedFromType = request.RequestedFromType;
                    return viewModel;
                }
                finally
                {
                    LoadingRequestedFromType = previous;
                }
            }
        }

        private static object DefaultValue(ParameterInfo parameter)
        {
            if (parameter.HasDefaultValue)
            {
                return parameter.DefaultValue;
            }

            return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
        }

        private static object ConvertValue(string value, Type type)
        {
            if (type == typeof(string) || type == typeof(object))
            {
                return value;
            }

            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    public class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body as UnaryExpression;
            var member = (MemberExpression)(body != null ? body.Operand : property.Body);
            RaisePropertyChanged(member.Member.Name);
        }

        /// <summary>
        /// The handler runs at once on the calling thread; MvvmCross's MvxNotifyPropertyChanged
        /// passes the raise to the main thread through the view dispatcher.
        /// </summary>
        public void RaisePropertyChanged(string whichProperty)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(whichProperty));
            }
        }
    }

    /// <summary>Shared by application objects and view models: navigation and main-thread work
    /// go through the view dispatcher.</summary>
    public abstract class MvxApplicationObject
        : MvxNotifyPropertyChanged
        , IMvxServiceConsumer<IMvxViewDispatcherProvider>
    {
        protected IMvxViewDispatcher ViewDispatcher
        {
            get
            {
                IMvxViewDispatcherProvider provider;
                return this.TryGetService(out provider) ? provider.Dispatcher : null;
            }
        }

        public void InvokeOnMainThread(Action action)
        {
            var dispatcher = ViewDispatcher;
            if (dispatcher == null)
            {
                action();
            }
            else
            {
                dispatcher.RequestMainThreadAction(action);
            }
        }

        /// <summary>Runs the asynchronous action on the main thread; the task ends when it has.</summary>
        public Task InvokeOnMainThreadAsync(Func<Task> action)
        {
            var completion = new TaskCompletionSource<bool>();
            InvokeOnMainThread(async () =>
            {
                try
                {
                    await action();
                    completion.SetResult(true);
                }
                catch (Exception exception)
                {
                    completion.SetException(exception);
                }
            });
            return completion.Task;
        }

        public bool RequestNavigate<TViewModel>(bool replacePreviousView = false) where TViewModel : IMvxViewModel
        {
            return RequestNavigate<TViewModel>((IViewModelBag)null, null, replacePreviousView);
        }

        public bool RequestNavigate<TViewModel>(object parameterValues, bool replacePreviousView = false, MvxRequestedBy requestedBy = MvxRequestedBy.UserAction)
            where TViewModel : IMvxViewModel
        {
            return RequestNavigate<TViewModel>((IViewModelBag)null, parameterValues, replacePreviousView, requestedBy);
        }

        public bool RequestNavigate<TViewModel>(IViewModelBag bag, object parameterValues = null, bool replacePreviousView = false, MvxRequestedBy requestedBy = MvxRequestedBy.UserAction)
            where TViewModel : IMvxViewModel
        {
            return ViewDispatcher.RequestNavigate(new MvxShowViewModelRequest
            {
                ViewModelType = typeof(TViewModel),
                ParameterValues = MvxShowViewModelRequest.ToValues(parameterValues),
                Bag = bag,
                ClearTop = replacePreviousView,
                RequestedBy = requestedBy,
                RequestedFromType = GetType()
            });
        }
    }

    public abstract class MvxViewModel : MvxApplicationObject, IMvxViewModel
    {
        protected MvxViewModel()
        {
            // Made by the loader: the requesting view model's type is known while the constructor runs.
            RequestedFromType = MvxViewModelLoader.LoadingRequestedFromType;
        }

        public Type RequestedFromType { get; set; }

        protected virtual void BeforeClose()
        {
        }

        public virtual void DoClose(bool animated)
        {
            BeforeClose();
            var dispatcher = ViewDispatcher;
            if (dispatcher != null)
            {
                dispatcher.RequestClose(this);
            }
        }
    }
}

namespace Cirrious.MvvmCross.Application
{
    /// <summary>Base of the app object the platform setup creates; registers the view-model loader.</summary>
    public abstract class MvxApplication
    {
        protected MvxApplication()
        {
            Cirrious.MvvmCross.IoC.MvxServiceRegistry.RegisterInstance<Cirrious.MvvmCross.Interfaces.ViewModels.IMvxViewModelLoader>(
                new Cirrious.MvvmCross.ViewModels.MvxViewModelLoader());
        }
    }
}

namespace Cirrious.MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void Execute();
        void RaiseCanExecuteChanged();
    }

    public class MvxRelayCommand : IMvxCommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public MvxRelayCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute();
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                execute();
            }
        }

        public void Execute()
        {
            Execute(null);
        }

        public void RaiseCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    public class MvxRelayCommand<T> : IMvxCommand
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        public MvxRelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                execute((T)parameter);
            }
        }

        public void Execute()
        {
            Execute(null);
        }

        public void RaiseCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}

namespace Cirrious.MvvmCross.Converters
{
    /// <summary>A value converter for bindings; Convert/ConvertBack default to passing the value.</summary>
    public abstract class MvxBaseValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

namespace Cirrious.CrossCore
{
    /// <summary>The later framework's entry point; the project only imports its namespace.</summary>
    public static class Mvx
    {
    }
}

namespace Cirrious.MvvmCross
{
    /// <summary>A failure of the framework itself (no view for a view model, ...).</summary>
    public class MvxException : Exception
    {
        public MvxException(string message, params object[] args)
            : base(args.Length == 0 ? message : string.Format(message, args))
        {
        }
    }
}
