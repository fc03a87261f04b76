/*
 * Declares the service that saves feedback at a chosen Fusillade priority.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex
{
    public interface IFeedbackService
    {
        Task<FeedbackResponse> SaveFeedbackAsync(Priority priority, FeedbackRequest feedbackRequest, string authorization);
    }
}
