namespace DallaVex.Shared
{
    using Acr.UserDialogs;
    using Xamarin.Forms;

    /// <summary>
    /// Lazily created singleton holding the app-wide progress overlay that HUD shows and dismisses.
    /// The overlay is the platform's IHUDProvider from the DependencyService; without one it is the
    /// loading dialog of Acr.UserDialogs.
    /// </summary>
    public sealed class AppResource
    {
        static readonly System.Lazy<AppResource> _appResource = new System.Lazy<AppResource>(() => new AppResource());

        private AppResource() { }

        public static AppResource GetAppResourceInstance => _appResource.Value;

        /// <summary>
        /// The text of a Resources key in the current culture; the key itself when there is none.
        /// </summary>
        public static string GetString(string key) => Resources.ResourceManager.GetString(key, Resources.Culture) ?? key;

        IHUDProvider hud;
        public IHUDProvider Hud
        {
            get => hud ?? (hud = DependencyService.Get<IHUDProvider>() ?? new UserDialogsHUDProvider());
            set => hud = value;
        }

        class UserDialogsHUDProvider : IHUDProvider
        {
            public void DisplayProgress(string message) => UserDialogs.Instance.ShowLoading(message, MaskType.Black);
            public void DisplayProgressImage(string message, string resourceId) => UserDialogs.Instance.ShowLoading(message, MaskType.Black);
            public void DisplaySuccess(string message) => UserDialogs.Instance.HideLoading();
            public void DisplayError(string message) => UserDialogs.Instance.HideLoading();
            public void Dismiss() => UserDialogs.Instance.HideLoading();
        }
    }
}
