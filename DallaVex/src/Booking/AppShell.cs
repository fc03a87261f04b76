using System.Threading.Tasks;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// The app's home shell as the confirmation page's close handlers name it: resetting the home
    /// page brings the navigation back to the home (root) page.
    /// </summary>
    public class AppShell
    {
        static readonly AppShell homePage = new AppShell();

        public static AppShell GetHomePageInstance => homePage;

        public async Task ResetHomePage()
        {
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }
    }
}
