// Stand-in for the Xam.Plugin.Connectivity package (not served by NuGet here):
// CrossConnectivity.Current.IsConnected, which is true on this machine.
namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }
}

namespace Plugin.Connectivity
{
    using Plugin.Connectivity.Abstractions;

    public static class CrossConnectivity
    {
        static readonly IConnectivity current = new ConnectivityImplementation();

        public static IConnectivity Current => current;

        public static bool IsSupported => true;
    }

    class ConnectivityImplementation : IConnectivity
    {
        public bool IsConnected => true;
    }
}
