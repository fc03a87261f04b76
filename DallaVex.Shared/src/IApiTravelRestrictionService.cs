/*
 * Holds one ITravelRestrictionApi instance for each request priority: speculative, user-initiated
 * and background.
 */
namespace DallaVex.Shared
{
    public interface IApiTravelRestrictionService
    {
        ITravelRestrictionApi Speculative { get; }

        ITravelRestrictionApi UserInitiated { get; }
        ITravelRestrictionApi Background { get; }

    }
}
