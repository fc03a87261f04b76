/*
 * Tab page for live chat: each time it appears it switches to the selected tab icon and asks the
 * platform's chat service to show the conversation.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{
    public class ChatPage : ContentPage
    {
        #region Controls
        ILiveChat GetChat = DependencyService.Get<ILiveChat>();
        #endregion


        public ChatPage()
        {
            this.IconImageSource = "chat.png";
            this.Title = DallaVex.Shared.Resources.Chat;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.IconImageSource = "chat_selected.png";
            GetChat.ShowConversation();
        }

    }
}
