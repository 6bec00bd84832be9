/*
 * Registers no package mappings with the type manager by passing it two empty arrays, and offers a
 * lookup that maps a Java type name to a managed Type, returning null when no mapping is found.
 */
using System;
using Android.Runtime;

namespace Java.Interop {

	class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			global::Java.Interop.TypeManager.RegisterPackages (
					new string[]{
							// Nothing to register
					},
					new Converter<string, Type>[]{
							// Nothing to register
					});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			return t == null ? null : Type.GetType (t);
		}
	}
}
