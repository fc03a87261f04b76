/*
 * Registers an empty set of Java package mappings with the type manager and maps a Java type name
 * to a managed Type.
 */
using System;

namespace Java.Interop {

	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			global::Java.Interop.TypeManager.RegisterPackages (
					new string[]{
					},
					new Converter<string, Type> [] {
					}
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var type = global::Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped name gives null, not an exception.
			if (type == null) return null;
			return Type.GetType (type);
		}
	}
}
