/*
 * Resolves Java class names in one Java package to the managed wrapper types for them, so the
 * runtime can pick a wrapper for objects that Java hands back. RegisterPackages gives TypeManager
 * the package prefix and its lookup delegate. That lookup builds its mapping table on its first
 * call and keeps it in the static field for later calls.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		static string[] package_com_garralin_squareup_okhttp_mappings;
		/// <summary>
		/// Routes Java type names under com/garralin/squareup/okhttp to the lookup below, which
		/// knows only the two nested OkAuthenticator types.
		/// </summary>
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{"com/garralin/squareup/okhttp"},
					new Converter<string, Type>[]{
						new Converter<string, Type>(lookup_com_garralin_squareup_okhttp_package),
					}
			);
		}

		/// <summary>
		/// Returns null when TypeManager finds no entry for javaType.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null)
				return null;
			return Type.GetType (t);
		}

		static Type lookup_com_garralin_squareup_okhttp_package (string klass)
		{
			if (package_com_garralin_squareup_okhttp_mappings == null) {
				package_com_garralin_squareup_okhttp_mappings = new string[]{
					"com/garralin/squareup/okhttp/OkAuthenticator$Challenge:Com.Garralin.Squareup.Okhttp.OkAuthenticatorChallenge",
					"com/garralin/squareup/okhttp/OkAuthenticator$Credential:Com.Garralin.Squareup.Okhttp.OkAuthenticatorCredential",
				};
			}
			return Lookup (package_com_garralin_squareup_okhttp_mappings, klass);
		}
	}
}
