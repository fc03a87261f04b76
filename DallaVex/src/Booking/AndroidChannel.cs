using System.Threading.Tasks;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// The Android push channel: resubscribing answers the channel id the device registered
    /// (stored in Settings by the Android head), or an error when it has none yet.
    /// </summary>
    public class AndroidChannel
    {
        public static AndroidChannel Current { get; } = new AndroidChannel();

        public Task<AndroidChannelResult> ResubscribeAsyncTask()
        {
            var channelId = Settings.Current.ChannelId;
            return Task.FromResult(new AndroidChannelResult { IsError = string.IsNullOrEmpty(channelId), Result = channelId });
        }
    }

    public class AndroidChannelResult
    {
        public bool IsError { get; set; }
        public string Result { get; set; }
    }
}
