// Stand-in for MvvmCross: the plug-in manager. A loader in namespace N is joined by the class
// N.Droid.Plugin in the assembly N.Droid, which registers the platform's services.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Cirrious.MvvmCross.Interfaces.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxPlugin
    {
        void Load();
    }

    public interface IMvxPluginManager
    {
        void EnsureLoaded<T>() where T : IMvxPluginLoader;
    }
}

namespace Cirrious.MvvmCross.Plugins
{
    using Cirrious.MvvmCross.Interfaces.Plugins;

    public class MvxPluginManager : IMvxPluginManager
    {
        private readonly HashSet<Type> loaded = new HashSet<Type>();

        public void EnsureLoaded<T>() where T : IMvxPluginLoader
        {
            lock (loaded)
            {
                if (!loaded.Add(typeof(T)))
                {
                    return;
                }
            }

            var pluginTypeName = typeof(T).Namespace + ".Droid.Plugin";
            var pluginType = FindPluginType(typeof(T).Namespace + ".Droid", pluginTypeName);
            if (pluginType == null)
            {
                lock (loaded)
                {
                    loaded.Remove(typeof(T));
                }

                throw new InvalidOperationException("Plug-in not found: " + pluginTypeName);
            }

            ((IMvxPlugin)Activator.CreateInstance(pluginType)).Load();
        }

        private static Type FindPluginType(string assemblyName, string typeName)
        {
            try
            {
                var type = Assembly.Load(new AssemblyName(assemblyName)).GetType(typeName);
                if (type != null)
                {
                    return type;
                }
            }
            catch (System.IO.IOException)
            {
            }

            // The framework's own plug-ins carry their platform half in the framework's assemblies.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.GetType(typeName);
                if (type != null)
                {
                    return type;
                }
            }

            return null;
        }
    }
}
