/*
 * Declares a Refit client for pre-order meals: one call posts a menu request and returns the meal
 * list, and the other posts the chosen meals. Both send the Authorization header and accept JSON.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IPreOrderMealApi
    {
        [Post("/managetrip-managetripapi/V1.0/api/PreOrderMeal/GetMealList")]
        Task<MealResponse> GetMealMenu([Body] PreOrderMealMenuRequest preOrderMealMenuRequest, [Header("Authorization")] string authorization);

        [Post("/managetrip-managetripapi/V1.0/api/PreOrderMeal/OrderMeal")]
        Task<SelectPreOrderMealMTOResponse> SaveSelectedMeal([Body] PreOrderRequest preOrderMealRequest, [Header("Authorization")] string authorization);
    }
}
