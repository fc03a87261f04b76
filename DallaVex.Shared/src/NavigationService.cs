/*
 * Serializes page pushes with one static flag shared by both methods. A push requested while
 * another is in progress returns at once without pushing. The flag is cleared when the push ends
 * or throws.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public static class NavigationService
    {
        static bool navigating;

        public static async Task PushAsync(INavigation navigation, Page page, bool animate = true)
        {
            if (navigating)
            {
                return;
            }

            navigating = true;

            // The flag is already set during this 50 ms wait, so calls arriving within it are
            // dropped; the modal method has no such wait.
            await Task.Delay(50);

            // The flag is cleared even when the push throws, so later pushes are not blocked.
            try
            {
                await navigation.PushAsync(page, animate);
            }
            finally
            {
                navigating = false;
            }
        }

        public static async Task PushModalAsync(INavigation navigation, Page page, bool animate = true)
        {
            if (navigating)
            {
                return;
            }

            navigating = true;

            try
            {
                await navigation.PushModalAsync(page, animate);
            }
            finally
            {
                navigating = false;
            }
        }
    }
}
