// The project's own missing class: the authorization value view models pass to the services;
// the authenticated HTTP handler puts the current token in its place.
namespace DallaVex.Booking
{
    public static class CheckinGlobalVariables
    {
        public static string OAuthToken => BaseService.AUTH_TOKEN;
    }
}
