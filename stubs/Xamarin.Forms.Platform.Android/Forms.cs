// Stand-in for Xamarin.Forms.Platform.Android's Xamarin.Forms.Forms (Init, SetFlags) and
// ExportRendererAttribute: Init sets Device.PlatformServices to the headless services, so the
// Forms code runs as on the phone with nothing drawn.
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android.Headless;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static string[] flags = new string[0];

        public static bool IsInitialized { get; private set; }

        public static Context Context { get; private set; }

        public static event EventHandler<ViewInitializedEventArgs> ViewInitialized;

        public static void SetFlags(params string[] flags)
        {
            // An Init without an activity (code run before the app, e.g. a test of a view model)
            // is not the app's: its own SetFlags and Init still come.
            if (IsInitialized && Context != null)
                throw new InvalidOperationException($"{nameof(SetFlags)} must be called before {nameof(Init)}");
            Forms.flags = flags ?? new string[0];
        }

        public static void Init(Context activity, Bundle bundle)
        {
            var first = Context == null;
            Context = activity;
            if (IsInitialized)
            {
                // The app's Init after one without an activity: its flags, and what the assemblies
                // loaded since declare ([assembly: ExportRenderer], ExportEffect, Dependency).
                if (first && activity != null)
                {
                    Device.SetFlags(flags);
                    RegisterAll();
                }
                return;
            }
            var loop = MainLoop.Current;
            Device.SetFlags(flags);
            Device.PlatformServices = new HeadlessPlatformServices();
            Device.Info = new HeadlessDeviceInfo(activity);
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ISystemResourcesProvider, HeadlessResourcesProvider>();
            HeadlessPlatform.Init();
            // As on the phone: [assembly: ExportRenderer], ExportEffect (with ResolutionGroupName) and Dependency
            // attributes of the loaded assemblies are registered here.
            RegisterAll();
            IsInitialized = true;
        }

        static readonly System.Collections.Generic.HashSet<System.Reflection.Assembly> scanned = new System.Collections.Generic.HashSet<System.Reflection.Assembly>();

        static void RegisterAll()
        {
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            // DependencyService reads [assembly: Dependency] once; the assemblies loaded after that
            // first read get their implementations registered here.
            var register = System.Linq.Enumerable.First(typeof(DependencyService).GetMethods(), m => m.Name == nameof(DependencyService.Register) && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 0);
            var implementor = typeof(DependencyAttribute).GetProperty("Implementor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            bool firstScan = scanned.Count == 0;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!scanned.Add(assembly) || firstScan || assembly.IsDynamic)
                    continue;
                foreach (var attribute in assembly.GetCustomAttributes(typeof(DependencyAttribute), false))
                {
                    if (implementor?.GetValue(attribute) is Type type)
                        register.MakeGenericMethod(type).Invoke(null, null);
                }
            }
        }
    }

    public class ViewInitializedEventArgs : EventArgs
    {
        public global::Android.Views.View NativeView { get; internal set; }
        public VisualElement View { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }

        public ExportRendererAttribute(Type handler, Type target, Type[] supportedVisuals) : base(handler, target, supportedVisuals)
        {
        }
    }
}
