/*
 * Declares priority-aware async wrappers for fetching a meal menu and saving selected meals, each
 * given the authorization value.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IPreOrderMealService
    {
        Task<MealResponse> GetMealMenuAsync(Priority priority, PreOrderMealMenuRequest preOrderMealMenuRequest, string authorization);
        Task<SelectPreOrderMealMTOResponse> SaveSelectedMealAsync(Priority priority, PreOrderRequest preOrderMealRequest, string authorization);
    }
}
