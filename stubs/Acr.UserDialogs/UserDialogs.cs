// Stand-in for the Acr.UserDialogs package (not served by NuGet here): ShowLoading/HideLoading keep
// the loading state, AlertAsync completes at once (there is nobody to dismiss it on this machine).
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
    }

    public enum MaskType
    {
        None,
        Clear,
        Black,
        Gradient,
    }

    public static class UserDialogs
    {
        /// <summary>
        /// Preset here, so nothing has to initialize it first; on Android the library's Instance
        /// throws until UserDialogs.Init has run.
        /// </summary>
        public static IUserDialogs Instance { get; set; } = new UserDialogsImpl();
    }

    public class UserDialogsImpl : IUserDialogs
    {
        public bool IsLoading { get; private set; }
        public string LoadingTitle { get; private set; }
        public string LastAlert { get; private set; }

        /// <summary>
        /// No dialog appears, unlike the library's, and maskType is ignored.
        /// </summary>
        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            IsLoading = true;
            LoadingTitle = title;
        }

        public void HideLoading()
        {
            IsLoading = false;
            LoadingTitle = null;
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            LastAlert = title == null ? message : title + ": " + message;
            return Task.CompletedTask;
        }
    }
}
