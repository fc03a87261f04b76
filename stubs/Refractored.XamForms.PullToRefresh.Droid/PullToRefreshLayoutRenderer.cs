// Stand-in for Refractored.XamForms.PullToRefresh.Droid.PullToRefreshLayoutRenderer: Init keeps the
// renderer from being linked away on the phone.
namespace Refractored.XamForms.PullToRefresh.Droid
{
    public class PullToRefreshLayoutRenderer
    {
        public static bool Initialized { get; private set; }
        public static void Init() => Initialized = true;
    }
}
