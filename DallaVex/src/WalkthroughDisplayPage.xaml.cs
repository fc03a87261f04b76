/*
 * A full-screen walkthrough that shows two images in a carousel. It hides the status bar while the
 * page is visible. If the constructor asks for it, it pushes a privacy policy popup when the page
 * appears, unless a popup is already open. Tapping the next arrow moves the carousel forward; on
 * the last slide the arrow label becomes Done and the skip label is cleared, and tapping Done pops
 * the modal page. Swipes go through Carousel_PositionChanged, which switches the labels between
 * their Skip/arrow and Done forms. The isNextArrowTapped flag stops that handler from redoing
 * label changes after a move the tap handler made itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DallaVex.Booking;
using DallaVex.Shared;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DallaVex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkthroughDisplayPage : ContentPage
    {
        #region Instance Variables 

        /// <summary>
        /// The carousel's item source; its Count decides whether a tap closes or advances, and
        /// which index counts as the last slide.
        /// </summary>
        List<String> WalkthroughImages;
        bool _showPrivacyPolicy;
        int sliderPostion;
        /// <summary>
        /// Set by the tap handler just before it assigns Carousel.Position, and cleared at the end
        /// of every Carousel_PositionChanged call, so that handler only updates labels for moves
        /// that did not come from a tap.
        /// </summary>
        bool isNextArrowTapped;
        #endregion

        #region Constructor
        public WalkthroughDisplayPage(bool ShowPrivacyPolicy = false)
        {
            try
            {
                InitializeComponent();
                // Kept for OnAppearing, which checks it every time the page appears, not just the
                // first time.
                _showPrivacyPolicy = ShowPrivacyPolicy;
                Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
                WalkthroughImages = new List<String>
                {
                    "walkthrough_one.png",
                    "walkthrough_two.png"

                };
                Carousel.ItemsSource = WalkthroughImages;
            }
            catch (Exception Ex)
            {
                // Errors are logged and not rethrown, so a failure here leaves the page only
                // partly set up.
                Utility.ErrorLog(Ex, GetType().FullName + "." + GetType().Name);
            }
        }

        #endregion

        #region Methods 

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // Hidden on every appearance and shown again in OnDisappearing, so the two calls
                // stay paired.
                DependencyService.Get<IStatusBarManager>().HideStatusBar();                

                if (_showPrivacyPolicy)
                {
                    // If any popup is already on the stack, nothing is pushed, so reappearing
                    // while the policy popup is open does not stack a second copy.
                    if ((PopupNavigation.Instance?.PopupStack?.Count > 0))
                    {
                        return;
                    }
                    // The push is not awaited, so OnAppearing returns before the popup is shown.
                    PopupNavigation.Instance.PushAsync(new PrivacyPolicyPopupPage());
                }
            }
            catch (Exception Ex)
            {
                Utility.ErrorLog(Ex, GetType().FullName + "." + GetType().Name);

            }
        }

        /// <summary>
        /// Called when [disappearing].
        /// </summary>
        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                DependencyService.Get<IStatusBarManager>().ShowStatusBar();
            }
            catch (Exception Ex)
            {
                Utility.ErrorLog(Ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Called when [back button pressed].
        /// </summary>
        protected override bool OnBackButtonPressed()
        {

            // On Android the back press is consumed and the app exits; returning true tells
            // Xamarin.Forms the press was handled. On other platforms false lets the default back
            // handling run.
            if (Device.RuntimePlatform == "Android")
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DependencyService.Get<IAppVersionProvider>().ExitApplication();
                });
                return true;

            }
            return false;
        }
        /// <summary>
        /// Handle the Skip button
        /// This closes the walkthrough page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        async void SkipButton_Tapped(object sender, EventArgs e)
        {
            // Skip closes the modal page that hosts this walkthrough, whatever slide is showing.
            await PageService.GetPageServiceInstance.OnPopModalAsync();
        }
       
        /// <summary>
        /// Handle the tap button.
        /// If number of images for walkthrough is 1 close the walkthrough else traverse to next carousel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            try
            {
                // If only 1 image in walkthrough, close the walkthrough
                if (WalkthroughImages != null && WalkthroughImages.Count == 1)
                {
                    PageService.GetPageServiceInstance.OnPopModalAsync();
                }
                else if (WalkthroughImages != null && WalkthroughImages.Count > 1)
                {

                    // Example with two images: at position 0 this gives 1, which equals Count - 1,
                    // so the label becomes Done and the carousel moves to 1. At position 1 it
                    // gives 2, which is past the last index, so with Done showing the page is
                    // closed.
                    sliderPostion = Carousel.Position + 1;
                    // sliderPostion is the slide after the one shown, swiped to or not, so with two
                    // images it is 1 or 2. A value equal to Count is kept only for the close check
                    // below and is never given to Carousel.Position.
                    if (sliderPostion > WalkthroughImages.Count)
                    {
                        sliderPostion = 0;
                    }
                    // Only a Label passed as the tap parameter leads to any change; any other
                    // parameter makes the tap do nothing.
                    if ((e as Xamarin.Forms.TappedEventArgs).Parameter is Xamarin.Forms.Label skipIndexLabel)
                    {
                        if (sliderPostion == WalkthroughImages.Count - 1)
                        {
                            skipIndexLabel.FontFamily = "RobotoRegular";
                            skipIndexLabel.Text = DallaVex.Shared.Resources.Done;
                            skipIndexLabel.FontSize = 15;
                            // Walks up from the label to its StackLayout and then to the enclosing
                            // Grid; the first StackLayout in that Grid holds the skip label, which
                            // is blanked. This depends on the nesting in the XAML.
                            var parent = (((skipIndexLabel.Parent) as Xamarin.Forms.StackLayout).Parent) as Xamarin.Forms.Grid;
                            if (parent != null)
                            {
                                ((((parent.Children.FirstOrDefault()) as Xamarin.Forms.StackLayout).Children.FirstOrDefault()) as Xamarin.Forms.Label).Text = "";

                            }
                        }
                        else if ((sliderPostion > WalkthroughImages.Count - 1) && (skipIndexLabel.Text == DallaVex.Shared.Resources.Done))
                        {
                            // Done was showing and the target lies past the last slide, so the
                            // page closes without moving; the early return skips setting the flag.
                            PageService.GetPageServiceInstance.OnPopModalAsync();
                            return;
                        }
                        // Set before the assignment so the PositionChanged event it raises leaves
                        // the labels as this handler set them.
                        isNextArrowTapped = true;

                        Carousel.Position = sliderPostion;
                    }
                }
            }
            catch (Exception Ex)
            {
                Utility.ErrorLog(Ex, GetType().FullName + "." + GetType().Name);
            }
        }

        void Carousel_PositionChanged(System.Object sender, Xamarin.Forms.PositionChangedEventArgs e)
        {
            if (!isNextArrowTapped)
            {
                // The last child of ParentGrid is taken to be the Grid holding the skip label
                // (first StackLayout) and the arrow label (last StackLayout), the same Grid the
                // tap handler reaches.
                var carouselParentGridLastChildren = ParentGrid.Children.LastOrDefault() as Grid;

                if (Carousel.Position == WalkthroughImages.Count - 1) // If this is the last image of carousel.
                {
                    if (carouselParentGridLastChildren != null)
                    {
                        (((carouselParentGridLastChildren.Children.FirstOrDefault()) as Xamarin.Forms.StackLayout).Children.FirstOrDefault() as Label).Text = "";
                        var rightSkipIndexLabel = (((carouselParentGridLastChildren.Children.LastOrDefault()) as Xamarin.Forms.StackLayout).Children.FirstOrDefault() as Label);
                        rightSkipIndexLabel.FontFamily = "RobotoRegular";
                        rightSkipIndexLabel.Text = DallaVex.Shared.Resources.Done;
                        rightSkipIndexLabel.FontSize = 15;
                    }
                }
                else
                {
                    (((carouselParentGridLastChildren.Children.FirstOrDefault()) as Xamarin.Forms.StackLayout).Children.FirstOrDefault() as Label).Text = DallaVex.Shared.Resources.SkipAll;
                    var rightSkipIndexLabel = (((carouselParentGridLastChildren.Children.LastOrDefault()) as Xamarin.Forms.StackLayout).Children.FirstOrDefault() as Label);
                    // iOS looks fonts up by family name, while Android uses the asset file path
                    // followed by # and the font name.
                    rightSkipIndexLabel.FontFamily = Device.RuntimePlatform == Device.iOS ? "FontAwesome" : "fontawesomeWebfont.ttf#fontawesomeWebfont";
                    rightSkipIndexLabel.Text = FontAwesome.FAAngleRight;
                    rightSkipIndexLabel.FontSize = 25;
                }
            }

            // Cleared unconditionally, so only the single position change that follows a tap is
            // ignored.
            isNextArrowTapped = false;
        }

        #endregion
    }
}
