/*
 * Turns a DefaultDashboardInfo into a configured component by resolving Name to a type in
 * IDashboardComponent's namespace and assembly, creating it and calling Configure. Null info, or a
 * blank Name or Settings, gives null; a name that resolves to no type throws.
 */
namespace DrabeLix.Core.Dashboards.Components
{
    #region using

    using System;
    using System.Reflection;
    using DrabeLix.Common.Entities.Dashboards;

    #endregion

    public static class DashboardComponentFactory
    {
		public static IDashboardComponent GetComponent(DefaultDashboardInfo dashboard)
		{
            if (dashboard == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(dashboard.Name))
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(dashboard.Settings))
            {
                return null;
            }

            var component = Create(dashboard.Name);

            // Null here means the type was found but does not implement IDashboardComponent.
            if (component == null)
            {
                throw new Exception($"Unable to get dashboard component with name: {dashboard.Name}");
            }

            component.Configure(dashboard);

            return component;
        }

        private static IDashboardComponent Create(string name)
        {
            var baseType = typeof(IDashboardComponent);
            var targetAssemblyName = new AssemblyName(baseType.GetTypeInfo().Assembly.FullName);
            // The type needs a public parameterless constructor; types whose only constructor
            // takes a Location throw MissingMethodException here.
            return Activator.CreateInstance(Type.GetType($"{baseType.Namespace}.{name}, {targetAssemblyName.Name}", true)) as IDashboardComponent;
        }
    }
}
