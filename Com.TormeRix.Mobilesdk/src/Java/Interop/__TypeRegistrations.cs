/*
 * Registers package-to-type lookups with the type manager, here with no entries, and resolves a
 * Java type name to a managed Type through a mapping table.
 */
namespace Java.Interop {
	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{
					},
					new global::System.Converter<string, global::System.Type>[]{
					}
			);
		}

		static global::System.Type? Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return global::System.Type.GetType (type);
		}
	}
}
