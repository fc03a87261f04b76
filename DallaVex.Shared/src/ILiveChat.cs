/*
 * Opens either the live chat conversation or the FAQ list.
 */
namespace DallaVex.Shared
{
    public interface ILiveChat
    {
        void ShowConversation();
        void ShowFaqList();
    }
}
