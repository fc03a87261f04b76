using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The navigation of the app's main page, as the confirmation page's close handlers name it.
    /// </summary>
    public static class MainNavigation
    {
        public static INavigation GetNavInstance()
        {
            var mainPage = Application.Current?.MainPage;
            if (mainPage is MasterDetailPage masterDetailPage)
            {
                mainPage = masterDetailPage.Detail;
            }
            if (mainPage is TabbedPage tabbedPage && tabbedPage.CurrentPage != null)
            {
                mainPage = tabbedPage.CurrentPage;
            }
            return mainPage?.Navigation;
        }

        /// <summary>
        /// Removes the page just below the given page from the stack (the root page stays), so that
        /// back does not return to it.
        /// </summary>
        public static Task RemovePageBelow(this INavigation navigation, Page page)
        {
            var stack = navigation?.NavigationStack;
            var index = stack == null ? -1 : stack.ToList().IndexOf(page);
            if (index > 1)
            {
                navigation.RemovePage(stack[index - 1]);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Pops the top page, animated; on the root page there is nothing to pop.
        /// </summary>
        public static async Task PopActionTransitionAsync(this INavigation navigation)
        {
            if (navigation?.NavigationStack.Count > 1)
            {
                await navigation.PopAsync(true);
            }
        }
    }
}
