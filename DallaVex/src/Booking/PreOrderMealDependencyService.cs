using System.Linq;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    /// <summary>
    /// Keeps one pre-order meal page on the stack: removes any open PreOrderMealPage from the main
    /// navigation before a new one is pushed.
    /// </summary>
    public class PreOrderMealDependencyService
    {
        static readonly PreOrderMealDependencyService instance = new PreOrderMealDependencyService();

        public static PreOrderMealDependencyService PreOrderMealDependencyServiceInstance => instance;

        public Task RemovePreOrderMealPage()
        {
            var navigation = MainNavigation.GetNavInstance();
            if (navigation != null)
            {
                var mealPages = navigation.NavigationStack.OfType<PreOrderMealPage>().ToList();
                foreach (var page in mealPages)
                {
                    if (navigation.NavigationStack.Count > 1 && navigation.NavigationStack[0] != page)
                    {
                        navigation.RemovePage(page);
                    }
                }
            }
            return Task.CompletedTask;
        }
    }
}
