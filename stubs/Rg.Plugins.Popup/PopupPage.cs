// Stand-in for the Rg.Plugins.Popup package (not served by NuGet here): PopupPage, a ContentPage
// shown above the current page through PopupNavigation's stack.
using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public event EventHandler BackgroundClicked;

        public static readonly BindableProperty IsAnimationEnabledProperty =
            BindableProperty.Create(nameof(IsAnimationEnabled), typeof(bool), typeof(PopupPage), true);
        public static readonly BindableProperty HasSystemPaddingProperty =
            BindableProperty.Create(nameof(HasSystemPadding), typeof(bool), typeof(PopupPage), true);
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage));
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);
        public static readonly BindableProperty BackgroundInputTransparentProperty =
            BindableProperty.Create(nameof(BackgroundInputTransparent), typeof(bool), typeof(PopupPage), false);
        public static readonly BindableProperty HasKeyboardOffsetProperty =
            BindableProperty.Create(nameof(HasKeyboardOffset), typeof(bool), typeof(PopupPage), true);

        public PopupPage()
        {
            BackgroundColor = Color.FromHex("#80000000");
        }

        public bool IsAnimationEnabled { get => (bool)GetValue(IsAnimationEnabledProperty); set => SetValue(IsAnimationEnabledProperty, value); }
        /// <summary>
        /// HasSystemPadding, BackgroundInputTransparent and HasKeyboardOffset are only stored in
        /// this stub: nothing pads the content for system bars or the keyboard, and nothing lets
        /// background taps through, as the package's page and renderers do from these values.
        /// </summary>
        public bool HasSystemPadding { get => (bool)GetValue(HasSystemPaddingProperty); set => SetValue(HasSystemPaddingProperty, value); }
        public IPopupAnimation Animation { get => (IPopupAnimation)GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }
        public bool CloseWhenBackgroundIsClicked { get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty); set => SetValue(CloseWhenBackgroundIsClickedProperty, value); }
        public bool BackgroundInputTransparent { get => (bool)GetValue(BackgroundInputTransparentProperty); set => SetValue(BackgroundInputTransparentProperty, value); }
        public bool HasKeyboardOffset { get => (bool)GetValue(HasKeyboardOffsetProperty); set => SetValue(HasKeyboardOffsetProperty, value); }

        internal bool IsBeingAppeared { get; set; }

        internal bool IsBeingDismissed { get; set; }

        /// <summary>
        /// Called by the platform when the user taps outside the popup: raises BackgroundClicked,
        /// then closes the popup when CloseWhenBackgroundIsClicked and OnBackgroundClicked agree.
        /// </summary>
        public async Task SendBackgroundClick()
        {
            BackgroundClicked?.Invoke(this, EventArgs.Empty);
            var close = OnBackgroundClicked();
            if (close && PopupNavigation.Instance.PopupStack.Contains(this))
            {
                await PopupNavigation.Instance.RemovePageAsync(this);
            }
        }

        /// <summary>The phone's back closes the popup (Popup.SendBackPressed pops it) unless a page overrides this.</summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }

        protected virtual bool OnBackgroundClicked()
        {
            return CloseWhenBackgroundIsClicked;
        }

        protected virtual void OnAppearingAnimationBegin()
        {
        }

        protected virtual void OnAppearingAnimationEnd()
        {
        }

        protected virtual void OnDisappearingAnimationBegin()
        {
        }

        protected virtual void OnDisappearingAnimationEnd()
        {
        }

        internal void AppearingAnimationBegin() => OnAppearingAnimationBegin();
        internal void AppearingAnimationEnd() => OnAppearingAnimationEnd();
        internal void DisappearingAnimationBegin() => OnDisappearingAnimationBegin();
        internal void DisappearingAnimationEnd() => OnDisappearingAnimationEnd();
    }
}
