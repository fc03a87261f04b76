/*
 * Base page that sets a white background, a dark bar text colour and a layout direction taken from
 * the saved language, and pushes those onto a parent NavigationPage or ContentPage each time it
 * appears. For Arabic it lays out right-to-left and swaps the left and right glyph strings in the
 * shared FontAwesome fields, so arrows and chevrons point the way reading flows. Because those
 * fields belong to the FontAwesome type rather than to a page, the most recently constructed page
 * decides the glyphs for everything that reads them.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class MainBaseContentPage : ContentPage
    {

        public Xamarin.Forms.Color BarTextColor { get; set; }
        public Xamarin.Forms.Color BarBackgroundColor { get; set; }

        /// <summary>
        /// Kept apart from FlowDirection so OnAppearing can copy the chosen direction onto the
        /// parent page.
        /// </summary>
        public FlowDirection FlowDirectionFlow { get; set; }

        public MainBaseContentPage()
        {
            if (Xamarin.Forms.Application.Current?.Resources != null)
            {
                BarBackgroundColor = Xamarin.Forms.Color.White;
            }
            else
            {
                BarBackgroundColor = Xamarin.Forms.Color.White;
            }

            BarTextColor = Xamarin.Forms.Color.FromHex("#212121");
            BackgroundColor = Xamarin.Forms.Color.White;

            // If Settings.Current is null the comparison is false and the page falls back to
            // left-to-right.
            if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.Arabic))
            {
                this.FlowDirection = Xamarin.Forms.FlowDirection.RightToLeft;
                FlowDirectionFlow = Xamarin.Forms.FlowDirection.RightToLeft;

                // Each pair holds the same two values as the else branch, with left and right
                // exchanged.
                FontAwesome.FAAngleRight = "\uF104";
                FontAwesome.FAAngleLeft = "\uF105";

                FontAwesome.FAChevronCircleRight = "\uF137";
                FontAwesome.FAChevronCircleLeft = "\uF138";

                FontAwesome.FAChevronRight = "\uF053";
                FontAwesome.FAChevronLeft = "\uF054";

                FontAwesome.FALongArrowLeft = "\uF178";
                FontAwesome.FALongArrowRight = "\uF177";
            }
            else
            {
                this.FlowDirection = Xamarin.Forms.FlowDirection.LeftToRight;
                FlowDirectionFlow = Xamarin.Forms.FlowDirection.LeftToRight;

                FontAwesome.FAAngleLeft = "\uF104";
                FontAwesome.FAAngleRight = "\uF105";

                FontAwesome.FAChevronCircleLeft = "\uF137";
                FontAwesome.FAChevronCircleRight = "\uF138";

                FontAwesome.FAChevronRight = "\uF054";
                FontAwesome.FAChevronLeft = "\uF053";


                FontAwesome.FALongArrowLeft = "\uF177";
                FontAwesome.FALongArrowRight = "\uF178";
            }
        }

        /// <summary>
        /// A page that shows (true) or hides the navigation bar of its NavigationPage.
        /// </summary>
        public MainBaseContentPage(bool hasNavigationBar) : this()
        {
            NavigationPage.SetHasNavigationBar(this, hasNavigationBar);
        }

        public bool HasInitialized { get; private set; }

        protected virtual void Initialize() { }

        protected override void OnAppearing()
        {
            // Bar colours reach the screen only when the parent is a NavigationPage; they are
            // reapplied on every appearance, so a page that is returned to restores its own
            // colours over those of a page shown after it.
            var page = this.Parent as NavigationPage;
            if (page != null)
            {
                page.BarBackgroundColor = this.BarBackgroundColor;
                page.BarTextColor = this.BarTextColor;
                page.FlowDirection = FlowDirectionFlow;
            }

            var contentPage = this.Parent as ContentPage;
            if (contentPage != null)
            {
                contentPage.FlowDirection = FlowDirectionFlow;
            }

            // HasInitialized turns true on the first appearance and stays true for the rest of the
            // page's life.
            if (!HasInitialized)
            {
                HasInitialized = true;
            }

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

        }
    }
}
