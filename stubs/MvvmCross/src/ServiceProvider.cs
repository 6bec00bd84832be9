// Stand-in for MvvmCross: the service registry and its extension methods, written from the
// project's callers.
using System;
using System.Collections.Generic;

namespace Cirrious.MvvmCross.Interfaces.ServiceProvider
{
    /// <summary>Marks a class that reads services from the registry.</summary>
    public interface IMvxServiceConsumer
    {
    }

    /// <summary>Marks a class that reads the service T from the registry.</summary>
    public interface IMvxServiceConsumer<TService> : IMvxServiceConsumer where TService : class
    {
    }

    /// <summary>Marks a class that registers services.</summary>
    public interface IMvxServiceProducer
    {
    }

    /// <summary>Marks a class that registers the service T.</summary>
    public interface IMvxServiceProducer<TService> : IMvxServiceProducer where TService : class
    {
    }
}

namespace Cirrious.MvvmCross.ExtensionMethods
{
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;
    using Cirrious.MvvmCross.IoC;

    public static class MvxServiceProviderExtensions
    {
        public static T GetService<T>(this IMvxServiceConsumer<T> consumer) where T : class
        {
            return MvxServiceRegistry.Resolve<T>();
        }

        /// <summary>The service T, for any consumer.</summary>
        public static T GetService<T>(this IMvxServiceConsumer consumer) where T : class
        {
            return MvxServiceRegistry.Resolve<T>();
        }

        /// <summary>The service T, for callers that are no consumer themselves.</summary>
        public static T GetService<T>() where T : class
        {
            return MvxServiceRegistry.Resolve<T>();
        }

        public static bool TryGetService<T>(this IMvxServiceConsumer<T> consumer, out T service) where T : class
        {
            return MvxServiceRegistry.TryResolve(out service);
        }

        public static bool IsServiceAvailable<T>(this IMvxServiceConsumer<T> consumer) where T : class
        {
            return MvxServiceRegistry.TryResolve(out T _);
        }

        public static void RegisterServiceInstance<T>(this IMvxServiceProducer<T> producer, T service) where T : class
        {
            MvxServiceRegistry.RegisterInstance(service);
        }

        /// <summary>Registers the service T, for any producer.</summary>
        public static void RegisterServiceInstance<T>(this IMvxServiceProducer producer, T service) where T : class
        {
            MvxServiceRegistry.RegisterInstance(service);
        }

        public static void RegisterServiceType<TInterface, TType>(this IMvxServiceProducer<TInterface> producer)
            where TInterface : class
            where TType : class, TInterface, new()
        {
            MvxServiceRegistry.RegisterType<TInterface>(() => new TType());
        }
    }
}

namespace Cirrious.MvvmCross.IoC
{
    /// <summary>
    /// The registry behind GetService: an instance stays what it is; a registered type is made
    /// anew at every lookup.
    /// </summary>
    public static class MvxServiceRegistry
    {
        private static readonly Dictionary<Type, Func<object>> Services = new Dictionary<Type, Func<object>>();

        public static void RegisterInstance<T>(T service) where T : class
        {
            lock (Services)
            {
                Services[typeof(T)] = () => service;
            }
        }

        public static void RegisterType<T>(Func<T> constructor) where T : class
        {
            lock (Services)
            {
                Services[typeof(T)] = constructor;
            }
        }

        public static bool TryResolve<T>(out T service) where T : class
        {
            Func<object> constructor;
            lock (Services)
            {
                Services.TryGetValue(typeof(T), out constructor);
            }

            service = constructor == null ? null : (T)constructor();
            return service != null;
        }

        public static T Resolve<T>() where T : class
        {
            T service;
            if (!TryResolve(out service))
            {
                throw new KeyNotFoundException("No service registered for " + typeof(T).FullName);
            }

            return service;
        }

        /// <summary>Forgets every registration (a new start of the program).</summary>
        public static void Clear()
        {
            lock (Services)
            {
                Services.Clear();
            }
        }
    }
}
