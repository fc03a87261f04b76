/*
 * Fetches the member's current location from the server only when none is saved locally, then
 * saves a successful result. It is async void, so callers cannot await it, and every failure is
 * logged instead of thrown.
 */
using Plugin.Settings;
using System;

namespace DallaVex.Shared
{
    public class UpdateUsersCurrentLocation
    {
        public async void UpdateCurrentLocation()
        {
            try
            {
                if (Settings.Current?.FlyerID != null)
                {
                    // A null or empty FlyerID skips the whole update.
                    if (!string.IsNullOrEmpty(Settings.Current?.FlyerID))
                    {
                        var model = new CurrentLocationResponse();
                        var saveLocation = new SaveCurrentLocation();
                        var savedResult = await saveLocation.GetcurrentLocationAsync();
                        // Any saved record stops the fetch; a null list makes the comparison
                        // false, so the server is asked.
                        if (savedResult?.Count > 0)
                        {

                        }
                        else
                        {
                            var service = new GeoLocationService(new ApiCurrentLocationService());
                            var result = await service?.GetCurrentLocationAsync(new CurrentLocationRequest { memberID = Settings.Current?.FlyerID }, Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                            if (result != null)
                            {
                                // Success means the status text equals the OperationStatus.SUCCESS
                                // name.
                                if (result?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS))
                                {
                                    model = result;
                                    // The record is stamped with the member ID before saving.
                                    model.MemberId = Settings.Current.FlyerID;
                                    await saveLocation.SavecurrentLocationAsync(model);
                                }
                            }


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, nameof(UpdateUsersCurrentLocation));
            }
        }
    }
}
