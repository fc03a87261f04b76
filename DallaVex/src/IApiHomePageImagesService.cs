/*
 * Groups three home page image clients, one each for speculative, user-initiated and background
 * request priority.
 */
using Fusillade;
using Refit;

namespace DallaVex
{
    public interface IApiHomePageImagesService
    {
        IHomePageImagesApi Speculative { get; }
        IHomePageImagesApi UserInitiated { get; }
        IHomePageImagesApi Background { get; }
    }
}
