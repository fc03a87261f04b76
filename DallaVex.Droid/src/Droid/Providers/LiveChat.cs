/*
 * Registers LiveChat with the Xamarin.Forms DependencyService as the Android ILiveChat, so shared
 * code that resolves that interface on Android receives an instance of this class.
 */
using Xamarin.Forms;
using DallaVex.Shared;
using DallaVex.Droid;
using Newtonsoft.Json;
using System.Dynamic;
using System.Net.Http;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Providers.LiveChat))]

namespace DallaVex.Droid.Providers
{
    /// <summary>
    /// Both members do nothing on Android.
    /// </summary>
    public class LiveChat : ILiveChat
    {
        public void ShowConversation()
        {

        }

        public void ShowFaqList()
        {

        }
    }
}
