// Stand-in for the UrbanAirship.NETStandard package (not served by NuGet here): Airship.Instance
// with its ChannelId, which stays null because this machine registers no push channel.
namespace UrbanAirship.NETStandard
{
    public class Airship
    {
        static readonly Airship instance = new Airship();

        public static Airship Instance => instance;

        public string ChannelId { get; internal set; }
    }
}
