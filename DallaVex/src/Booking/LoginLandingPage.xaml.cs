/*
 * Builds the screen shown after login from a login result. The constructor stores the result on
 * the LandingPageViewModel. Initialize then inflates the XAML and awaits the view model's
 * preparation under a HUD. After that it fills the recent-activity stack and asks the SkiaSharp
 * surface to redraw. CanvasNextTierPaintSurface draws a progress bar and percentage label from
 * ViewModel.NextTierLevelPercentage. Every method catches its own exceptions and passes them to
 * Utility.ErrorLog with the page's type names, so failures are logged rather than thrown to the
 * caller.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;
using SkiaSharp.Views.Forms;
using SkiaSharp;

namespace DallaVex.Booking
{
	public partial class LoginLandingPage : LoginLandingPageXaml
    {
        public LoginLandingPage(UserLoginRes userLoginResult)
        {
            try
            {
                // Stored before Initialize so the response is already on the view model when
                // PrepareLandingPageViewModel runs.
                ViewModel.UserLoginResponse = userLoginResult;
                // Initialize is async void and returns here at its first incomplete await.
                // InitializeComponent runs before that await, so MileExpiringListView exists when
                // the next statement subscribes to it. Exceptions thrown after the await are
                // caught inside Initialize, not by this try.
                Initialize();

                // Clearing the selection keeps a tapped row from staying selected. Clearing raises
                // ItemSelected again with a null item, which the null check ignores so the handler
                // does not loop.
                MileExpiringListView.ItemSelected += (sender, args) =>
                {
                    if (args.SelectedItem != null)
                        MileExpiringListView.SelectedItem = null;
                };
            }
            catch (Exception error)
            {
                Utility.ErrorLog(error, $"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }

        /// <summary>
        /// Passes a null login result, so UserLoginResponse is null for pages built this way.
        /// </summary>
        public LoginLandingPage() : this(null) { }

        #region Overridden Methods
        protected override async void Initialize()
        {
            try
            {
                // The HUD is disposed when the block ends. Because of the await, that is after
                // PrepareLandingPageViewModel completes and the list and surface are refreshed, or
                // earlier if an exception leaves the block.
                using (new HUD())
                {
                    InitializeComponent();

                    await ViewModel.PrepareLandingPageViewModel();

                    // Runs after the await so RecentActivityList holds the prepared data.
                    PrepareRecentActivityList();

                    // Requests a repaint so the surface is drawn with the values computed during
                    // preparation.
                    DrawPercentage.InvalidateSurface();
                }    
            }
            catch (Exception error)
            {
                Utility.ErrorLog(error, $"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }
        #endregion

        void CanvasNextTierPaintSurface(object sender, SKPaintGLSurfaceEventArgs e)
        {
            try
            {
                SKCanvas canvas = e.Surface.Canvas;
                SKRectI rect = e.RenderTarget.Rect;
                // Geometry derives from the surface height: the side margin, bar height and circle
                // radius are each a quarter of it. For a 400x40 surface marginSide is 10, and the
                // track spans x 10 to 390 and y 0 to 10.
                int marginSide = rect.Height / 4;

                canvas.Clear(SKColors.White);

                SKPaint progressPaint = new SKPaint
                {
                    IsAntialias = true,
                    Style = SKPaintStyle.StrokeAndFill,
                    Color = SKColor.FromHsl(0, 100, 50),
                    StrokeWidth = 0.2f,
                    StrokeCap = SKStrokeCap.Butt
                };

                SKPaint progressComplementPaint = new SKPaint
                {
                    IsAntialias = true,
                    Style = SKPaintStyle.Fill, 
                    Color = SKColor.FromHsl(0, 68, 89),
                    StrokeWidth = 0.2f,
                    StrokeCap = SKStrokeCap.Butt
                };

                

                SKPaint labelPaint = new SKPaint
                {
                    IsAntialias = true,
                    Style = SKPaintStyle.Fill,
                    Color = SKColors.Black,
                    StrokeCap = SKStrokeCap.Butt
                };
                // Text size is the height minus a third of it in integer division, e.g. 40 - 13 =
                // 27.
                SKFont labelFont = new SKFont { Embolden = true, Size = rect.Height - (rect.Height / 3) };


                //render progress bar. 
                canvas.DrawRect(new SKRect(marginSide, 0, rect.Width - marginSide, rect.Height / 4), progressComplementPaint);
                // NextTierLevelPercentage is used as a fraction of the track width. With a
                // 380-pixel track and 0.25, progressUnit is 95, so the filled bar ends at x 105.
                // The label multiplies the same value by 100 and rounds, giving 25%.
                int progressUnit = (int)((rect.Width - 2 * marginSide) * ViewModel.NextTierLevelPercentage);
                canvas.DrawRect(new SKRect(marginSide, 0, marginSide + progressUnit, rect.Height / 4), progressPaint);
                // The circle is centered on the top edge at the end of the fill, so only its lower
                // half lies inside the surface, forming a cap of radius marginSide. The label then
                // starts at that same x with its baseline at 4 * marginSide, which equals the
                // height when it divides by 4.
                canvas.DrawCircle(marginSide + progressUnit, 0, marginSide, progressPaint);

                // Normal text
                canvas.DrawText(string.Format("{0}%", Math.Round(100 * ViewModel.NextTierLevelPercentage)),
                    marginSide + progressUnit, 4 * marginSide, SKTextAlign.Left, labelFont, labelPaint);
            }
            catch (Exception error)
            {
                Utility.ErrorLog(error, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Appends one padded row per non-null activity to recientActivityListView, holding the
        /// name and description labels, followed by a thin separator. Existing children are not
        /// removed, so each call adds the rows again.
        /// </summary>
        public void PrepareRecentActivityList()
        {
            try
            {

                // The null-conditional comparison is false when the list is null, so a null or
                // empty list adds nothing.
                if (ViewModel.RecentActivityList?.Count > 0)
                {
                    foreach (LandingPageViewModel.RecentActivity recentActivity in ViewModel.RecentActivityList)
                    {
                        if (recentActivity != null)
                        {

                            StackLayout recordedLine = new StackLayout
                            {
                                Children =
                                {
                                    new BoxView
                                    {
                                        // This half-unit-high BoxView is the divider line placed
                                        // after each row.
                                        HeightRequest = 0.5,
                                        BackgroundColor = Color.FromHex("#ECECEC"),
                                        HorizontalOptions = LayoutOptions.FillAndExpand
                                    }
                                }
                            };

                            StackLayout container = new StackLayout()
                            {
                                MinimumHeightRequest = 60,
                                Padding = new Thickness(16, 5),
                                VerticalOptions = LayoutOptions.Center,
                                Children = {
                                                new Label(){
                                                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                                                    VerticalOptions = LayoutOptions.Center,
                                                    Text = recentActivity.Name,
                                                    TextColor = Color.Black,
                                                    Style = Application.Current.Resources["SectionLabelTextStyle"] as Style
                                                },
                                                new Label(){
                                                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                    Text =recentActivity.Description,
                                                    Style = Application.Current.Resources["SectionLabelTextStyle"] as Style
                                                },
                                            }
                            };

                            // Container first, then separator, so each row is followed by its own
                            // divider.
                            recientActivityListView.Children.Add(container);
                            recientActivityListView.Children.Add(recordedLine);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                Utility.ErrorLog(error, @"" + this.GetType().FullName + "."
                                  + this.GetType().Name);
            }
        }
    }
}
