/*
 * Registers Java package prefixes with TypeManager, each paired with a lookup delegate that maps a
 * Java class name inside that package to a managed type. Each lookup fills its package's
 * "java/Name:Managed.Name" mapping array on first use and passes it to Lookup, which returns null
 * when the class has no entry or otherwise resolves the managed type name with Type.GetType.
 */
using System;

namespace Java.Interop {

	class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			// The two arrays are parallel: package i is resolved by delegate i, so their order
			// must stay in step.
			TypeManager.RegisterPackages (
					new string[]{
						"com/gardadex/fragment/overlay/components/statusmsg",
						"com/gardadex/image/highres",
					},
					new System.Converter<string, Type>[]{
						lookup_com_gardadex_fragment_overlay_components_statusmsg_package,
						lookup_com_gardadex_image_highres_package,
					});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// No mapping means the class is unknown to this package, and null is returned without
			// calling Type.GetType.
			if (managedType == null)
				return null;
			return Type.GetType (managedType);
		}

		static Type lookup_com_gardadex_fragment_overlay_components_statusmsg_package (string klass)
		{
			// Filled once on first lookup and reused afterwards.
			if (package_com_gardadex_fragment_overlay_components_statusmsg_mappings == null) {
				package_com_gardadex_fragment_overlay_components_statusmsg_mappings = new string[]{
					"com/gardadex/fragment/overlay/components/statusmsg/StatusMessageTranslator$Event:Com.Gardadex.Fragment.Overlay.Components.Statusmsg.StatusMessageTranslatorEvent",
					"com/gardadex/fragment/overlay/components/statusmsg/StatusTextStyler$Default:Com.Gardadex.Fragment.Overlay.Components.Statusmsg.StatusTextStylerDefault",
				};
			}
			return Lookup (package_com_gardadex_fragment_overlay_components_statusmsg_mappings, klass);
		}

		static string[] package_com_gardadex_fragment_overlay_components_statusmsg_mappings;

		static Type lookup_com_gardadex_image_highres_package (string klass)
		{
			// Filled once on first lookup; its single entry maps the nested Java class
			// HighResImageWrapper$Factory.
			if (package_com_gardadex_image_highres_mappings == null) {
				package_com_gardadex_image_highres_mappings = new string[]{
					"com/gardadex/image/highres/HighResImageWrapper$Factory:Com.Gardadex.Image.Highres.HighResImageWrapperFactory",
				};
			}
			return Lookup (package_com_gardadex_image_highres_mappings, klass);
		}

		static string[] package_com_gardadex_image_highres_mappings;
	}
}
