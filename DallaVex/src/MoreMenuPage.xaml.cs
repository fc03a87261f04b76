/*
 * Menu page shown behind the "More" tab, bound to a view model held on the app instance. On iOS it
 * sets its own tab icon and localized title. It lays out right to left for Hebrew, refreshes the
 * view model whenever it appears, and flips the arrow on expandable menu sections.
 */
using System;
using System.Linq;
using System.Text;
using DallaVex.Shared;
using Expandable;
using Xamarin.Forms;

namespace DallaVex
{
    public partial class MoreMenuPage : ContentPage
    {
        /// <summary>
        /// Null when the binding context is not a MoreMenuViewModel, so the handlers below depend
        /// on the constructor's assignment.
        /// </summary>
        private MoreMenuViewModel ViewModel { get { return BindingContext as MoreMenuViewModel; } }

        public MoreMenuPage()
        {
            try
            {
                InitializeComponent();
                // One view model from the app instance is used, not a new one per page.
                BindingContext = App.Instance.iOSMoreMenuViewModel;
                if (Device.RuntimePlatform == Device.iOS)
                {
                    IconImageSource = "more.png";
                    // Looks up "More" for the current culture and falls back to the default
                    // resource when the lookup returns null.
                    Title = DallaVex.Shared.Resources.ResourceManager.GetString("More", DependencyService.Get<ILocalize>().GetCurrentCultureInfo()) ?? DallaVex.Shared.Resources.More;
                }
                // Compares against the enum member's name, because the setting is stored as a
                // string.
                if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.Hebrew))
                {
                    FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    FlowDirection = FlowDirection.LeftToRight;
                }
            }
            catch (Exception error)
            {
                Utility.ErrorLog(error, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "more_selected.png";
            }

            ViewModel.PrepareiOSMoreMenuViewModelAsync();
        }

        void SignInAndOutToolbarItem_Clicked(object source, EventArgs args)
        {
            ViewModel.SignInOrSignOutCommand.Execute(null);
        }

        void TapGestureRecognizer_Tapped_16(System.Object sender, System.EventArgs e)
        {
            // The tap parameter carries the tapped section. Its header grid keeps the arrow image
            // as its last child, which the handler swaps by expanded state.
            var expandable = ((TappedEventArgs)e).Parameter as ExpandableView;

            if (expandable.IsExpanded)
            {
                var grid = expandable.PrimaryView as Grid;
                var arrow = grid.Children.LastOrDefault() as Image;
                arrow.Source = "arrow_down.png";
            }
            else
            {
                var grid = expandable.PrimaryView as Grid;
                var arrow = grid.Children.LastOrDefault() as Image;
                arrow.Source = "arrow_up.png";
            }
        }
    }
}
