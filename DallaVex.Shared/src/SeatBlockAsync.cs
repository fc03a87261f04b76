/*
 * Each instance creates a SeatBlockService over ApiSeatBlockService in its constructor. SeatBlock
 * sends one request through that service at Fusillade's UserInitiated priority. The request
 * carries the PNR, last name, paths, the Xamarin.Forms runtime platform, and the saved channel id,
 * or an empty string when there is none. A HUD in a using block is disposed once the call finishes
 * or throws.
 */
using System;
using System.Threading.Tasks;
using Fusillade;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class SeatBlockAsync
    {
        private ISeatBlockService seatBlockService;
        public SeatBlockAsync()
        {
            IApiSeatBlockService apiSeatService = new ApiSeatBlockService();
            seatBlockService = new SeatBlockService(apiSeatService);
        }


        public async Task<SeatBlocksResponse> SeatBlock(string pnr,string lastName,Paths paths)
        {
            try
            {
                using (new HUD())
                {
                    return await seatBlockService.GetSeatBlockAsync(
                        Priority.UserInitiated, new SeatBlockRequest
                        {
                            Pnr = pnr,
                            LastName=lastName,
                            DeviceType = Device.RuntimePlatform,
                            DeviceId = Settings.Current?.ChannelId != null ? Settings.Current.ChannelId : "",
                            Path = paths
                        },"Bearer OAUTH-TOKEN");
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog(GetType().FullName + "." + GetType().Name);
                // Logs the error and returns an empty response, so callers receive an object
                // rather than an exception.
                return new SeatBlocksResponse();
            }

        }
    }
}
