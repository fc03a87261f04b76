/*
 * Exposes one IEmailBoardingPassApi client per Fusillade request priority level.
 */
namespace DallaVex.CheckIn
{
    public interface IApiEmailBoardingPass
    {
        IEmailBoardingPassApi Speculative { get; }
        IEmailBoardingPassApi UserInitiated { get; }
        IEmailBoardingPassApi Background { get; }
    }
}
