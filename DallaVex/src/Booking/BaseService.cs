// The project's own missing class: the authorization value the loyalty view models pass to the
// services; the authenticated HTTP handler puts the current token in its place.
namespace DallaVex.Booking
{
    public static class BaseService
    {
        public const string AUTH_TOKEN = "Bearer OAUTH-TOKEN";
    }
}
