/*
 * Declares a Refit client that posts feedback to the master data API, sending the request as the
 * body and reading the reply as JSON.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex
{
    [Headers("Accept: application/json")]
    public interface IFeedbackApi
    {
        [Post("/_masterdatasvc-masterdata/V1.0/api/FeedBack/add")]
        Task<FeedbackResponse> SaveFeedback([Body] FeedbackRequest feedbackRequest, [Header("Authorization")] string authorization);
    }
}
