/*
 * Holds one dialing-code Refit client for each Fusillade priority: speculative, user-initiated and
 * background.
 */
namespace DallaVex.Shared
{
    public interface IApiCountryPhoneCodeService
    {
        ICountryPhoneCodeApi Speculative { get; }

        ICountryPhoneCodeApi UserInitiated { get; }
        ICountryPhoneCodeApi Background { get; }

    }
}
