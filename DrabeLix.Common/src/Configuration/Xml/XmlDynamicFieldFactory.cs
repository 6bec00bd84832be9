using System;
using System.Collections.Generic;
using System.Reflection;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Common.Configuration.Xml
{
    /// <summary>
    /// Maps each field configuration type to the XML field type that represents it, so a
    /// configuration can be turned back into its XML form.
    /// </summary>
    public static class XmlDynamicFieldFactory
    {
        /// <summary>
        /// Stores association between concrete DynamimicFiledConfiguration types and corresponding XmlDynamicFiled
        /// </summary>
        private static readonly Dictionary<Type, Type> Associations;

        /// <summary>
        /// Builds static instance with all supported types of XmlDynimicFieldConfiguration
        /// </summary>
        static XmlDynamicFieldFactory()
        {
            // The table is filled once in the static constructor and only read afterwards. A new
            // field type needs an entry here as well as an XmlElement mapping in the configuration
            // classes.
            Associations = new Dictionary<Type, Type>();

            Associations[typeof(DateTimeFieldConfiguration)] = typeof(XmlDateTimeField);
            Associations[typeof(DateFieldConfiguration)] = typeof(XmlDateField);
            Associations[typeof(TimeFieldConfiguration)] = typeof(XmlTimeField);
            Associations[typeof(DecimalFieldConfiguration)] = typeof(XmlDecimalField);
            Associations[typeof(IntegerFieldConfiguration)] = typeof(XmlIntegerField);
            Associations[typeof(StringFieldConfiguration)] = typeof(XmlStringField);
            Associations[typeof(BooleanFieldConfiguration)] = typeof(XmlBooleanField);
            Associations[typeof(ListFieldConfiguration)] = typeof(XmlListField);
        }

        /// <summary>
        /// Returns reference to instance of concrete XmlDynamicConfiguration based on specific type.
        /// Method throws exception if type is not supported.
        /// </summary>
        /// <param name="type">Type for which XmlDynamicConfiguration will be returned.</param>
        /// <returns>XmlDynamicConfiguration.</returns>
        public static XmlDynamicField CreateField(Type type)
        {
            Type associatedType;

            // Lookup is by exact type, so a subclass of a registered configuration type is not
            // matched and throws.
            if (!Associations.TryGetValue(type, out associatedType))
                throw new ArgumentException(string.Format("Type '{0}' is not supported.", type));

            // The new field is empty; callers fill it through AssignFieldConfiguration.
            return (XmlDynamicField)CreateInstance(associatedType);
        }

        /// <summary>
        /// Creates an instance of a Type object using its first declared constructor.
        /// </summary>
        /// <param name="type">Sresulting object will be of this type.</param>
        /// <param name="constructorTypes">Constructor signature.</param>
        /// <param name="parameters">Constructor parameters.</param>
        private static object CreateInstance(Type type, Type[] constructorTypes, object[] parameters)
        {
            // Only the first declared constructor is invoked, with the given arguments. The XML
            // field types declare no constructor, so that is their parameterless one.
            foreach (var constructorInfo in type.GetTypeInfo().DeclaredConstructors)
            {
                if (constructorInfo == null)
                    throw new Exception(string.Format("Type '{0}' does not have constructor which can be invoked with supplied arguments.", type));

                return constructorInfo.Invoke(parameters);
            }

            return null;
        }

        /// <summary>
        /// Returns an instance object.
        /// </summary>
        /// <param name="type">Type of object to create.</param>
        /// <returns>Instantiated object.</returns>
        private static object CreateInstance(Type type)
        {
            // A null argument array invokes a constructor that takes no parameters.
            return CreateInstance(type, new Type[] { }, null);
        }
    }
}
