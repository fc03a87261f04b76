/*
 * Ten per-language classes, each pairing a fixed CultureInfo with the neutral Resources class's
 * ResourceManager. A lookup through any of them goes to that one shared manager, asked in the
 * class's own culture. The cultures are held in static fields, so the Culture setter changes the
 * culture for every caller of that class in the process. Callers that swap a class's culture see
 * each other's change.
 */
using System.Globalization;
using System.Resources;

namespace DallaVex.Shared {
    // The per-language designer classes read the strings of DallaVex.Shared.Resources (Resources.resx)
    // in their own culture; a culture with no satellite falls back to the neutral strings.

    internal partial class Resources_ar {
        /// <summary>
        /// Created once, when the type is first used; it stays in place until the Culture setter
        /// replaces it.
        /// </summary>
        private static CultureInfo resourceCulture = new CultureInfo("ar");
        /// <summary>
        /// Reads Resources.ResourceManager on every access, so all ten classes share one manager
        /// and none of them loads resources by itself.
        /// </summary>
        internal static ResourceManager ResourceManager => Resources.ResourceManager;
        /// <summary>
        /// The setter writes the static field, so setting Culture here also changes lookups made
        /// through Resources_ar elsewhere.
        /// </summary>
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
    }

    internal partial class Resources_es {
        /// <summary>
        /// Same pattern as Resources_ar with Spanish; the other classes below differ only in the
        /// culture name they pass to CultureInfo.
        /// </summary>
        private static CultureInfo resourceCulture = new CultureInfo("es");
        internal static ResourceManager ResourceManager => Resources.ResourceManager;
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
    }

    internal partial class Resources_ja {
        private static CultureInfo resourceCulture = new CultureInfo("ja");
        internal static ResourceManager ResourceManager => Resources.ResourceManager;
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
    }

    internal partial class Resources_pt {
        private static CultureInfo resourceCulture = new CultureInfo("pt");
        internal static ResourceManager ResourceManager => Resources.ResourceManager;
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
    }

    internal partial class Resources_zh {
        private static CultureInfo resourceCulture = new CultureInfo("zh");
        internal static ResourceManager ResourceManager => Resources.ResourceManager;
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
    }

    internal partial class Resources_am {
        private static CultureInfo resourceCulture = new CultureInfo("am");
        internal static ResourceManager ResourceManager => Resources.ResourceManager;
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
    }

    internal partial class Resources_fr {
        private static CultureInfo resourceCulture = new CultureInfo("fr");
        internal static ResourceManager ResourceManager => Resources.ResourceManager;
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
    }

    internal partial class Resources_it {
        private static CultureInfo resourceCulture = new CultureInfo("it");
        internal static ResourceManager ResourceManager => Resources.ResourceManager;
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
    }

    internal partial class Resources_om {
        private static CultureInfo resourceCulture = new CultureInfo("om");
        internal static ResourceManager ResourceManager => Resources.ResourceManager;
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
    }

    internal partial class Resources_ti {
        private static CultureInfo resourceCulture = new CultureInfo("ti");
        internal static ResourceManager ResourceManager => Resources.ResourceManager;
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
    }
}
