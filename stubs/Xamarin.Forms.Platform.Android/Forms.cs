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
            if (IsInitialized)
                throw new InvalidOperationException($"{nameof(SetFlags)} must be called before {nameof(Init)}");
            Forms.flags = flags ?? new string[0];
        }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
                return;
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
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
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
