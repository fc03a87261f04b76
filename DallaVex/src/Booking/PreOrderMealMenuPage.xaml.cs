/*
 * Builds the meal menu for one passenger in code. The constructor takes the shared eligible meal
 * response and stores the chosen passenger, also making it the view model's selected item. It then
 * lays out every segment whose flight number matches the passenger's as a three-column grid of
 * tappable cards. Each card shows an image, the meal name and its ingredients, plus a hidden label
 * holding the meal id that supplies the tap command's parameter. Exceptions during construction or
 * layout are logged rather than thrown, which can leave the page partly built.
 */
using System;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.Page;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreOrderMealMenuPage : PreOrderMealMenuPageXaml
    {
        MealResponse preOrderMealMenuResponse = new MealResponse();
        PreOrderEligiblePaxViewModel selectedPassenger = new PreOrderEligiblePaxViewModel();


        public PreOrderMealMenuPage(PreOrderEligiblePaxViewModel passenger)
        {
            try
            {
                InitializeComponent();
                // PreparePage reads this field, so it must be assigned before the call below.
                preOrderMealMenuResponse = PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse;
                selectedPassenger = passenger;
                ViewModel.SelectedListItem = passenger;
                PreparePage();

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName, GetType().Name);
            }
        }

        void PreparePage()
        {
            try
            {
                // Only segments for the passenger's flight are laid out; each matching segment
                // starts placing its cards at row 0 of the same gridLayout.
                foreach (var segment in preOrderMealMenuResponse.MealsPerSegment.Where(segment => segment.FlightInfo.FlightNum == selectedPassenger.FlightNumber))
                {
                    // Segments with no meals add nothing to the grid.
                    if (segment != null && segment?.availableMeals.Count > 0)
                    {

                        // Starts as an empty image and is replaced by each web image built below,
                        // so later meals in this segment without a web image can reuse the most
                        // recent one.
                        Image image = new Image();

                        // Three equal star-sized columns, reassigned for each qualifying segment.
                        gridLayout.ColumnDefinitions = new ColumnDefinitionCollection
                        {
                            new ColumnDefinition { Width=new GridLength(3, GridUnitType.Star)},
                            new ColumnDefinition { Width=new GridLength(3, GridUnitType.Star)},
                            new ColumnDefinition { Width=new GridLength(3, GridUnitType.Star)},
                        };

                        gridLayout.Padding = new Thickness(15, 30, 15, 20);
                        gridLayout.ColumnSpacing = 10;
                        gridLayout.RowSpacing = 20;
                        gridLayout.Margin = 0;
                        gridLayout.VerticalOptions = LayoutOptions.Start;

                        // Counts meals with a non-blank image path. When it equals the total,
                        // every meal has a path, and meals whose path is not a web address get the
                        // bundled placeholder instead of a copied image.
                        int normalimagecount = (segment.availableMeals.Where(meal => !string.IsNullOrEmpty(meal.imagePath) && !string.IsNullOrWhiteSpace(meal.imagePath))).Count();
                        var normalimage = segment.availableMeals.Where(meal => !string.IsNullOrEmpty(meal.imagePath) && !string.IsNullOrWhiteSpace(meal.imagePath));

                        // A single running index over availableMeals, shared by both loops and
                        // advanced once per card, so cards fill left to right and then top to
                        // bottom.
                        int indexAvailableMealRes = 0;
                        // The row count is the meal count divided by three, rounded up: 7 meals
                        // give ceil(7/3) = 3 rows, and the third row holds one card because the
                        // inner loop stops once the index reaches 7.
                        for (int row = 0; row < Math.Ceiling((double)segment?.availableMeals.Count / 3); row++)
                        {
                            for (int col = 0; col < 3; col++)
                            {
                                if (indexAvailableMealRes >= segment.availableMeals.Count)
                                {
                                    break;
                                }

                                StackLayout stackLayout = new StackLayout
                                {
                                    Spacing = 0,
                                    Padding = new Thickness(0, 0, 0, 10),
                                    Margin = 0,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.StartAndExpand,
                                    BackgroundColor = Color.White,
                                    Orientation = StackOrientation.Vertical,
                                };

                                Label label = new Label()
                                {

                                    Text = segment?.availableMeals[indexAvailableMealRes]?.mealName,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    HorizontalOptions = LayoutOptions.Start,
                                    FontFamily = "RobotoBold",
                                    Padding = new Thickness(5, 0, 5, 0),
                                    FontSize = 12,
                                };
                                // Invisible label carrying the meal id as text; it is added to the
                                // card first and is the source of the tap command's parameter.
                                Label secondLabel = new Label()
                                {
                                    Text = segment?.availableMeals[indexAvailableMealRes]?.id.ToString(),
                                    IsVisible = false,
                                };
                                Label labelingredients = new Label()
                                {
                                    Text = segment?.availableMeals[indexAvailableMealRes]?.ingrediants,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    HorizontalOptions = LayoutOptions.Start,
                                    FontAttributes = FontAttributes.None,
                                    Padding = new Thickness(5, 0, 5, 0),
                                    FontSize = 10,
                                };

                                var tapGestureRecognizer = new TapGestureRecognizer();
                                Binding binding = new Binding();
                                binding.Source = secondLabel;

                                // The command binding has no explicit source, so TapCommand is
                                // resolved against the card's inherited binding context.
                                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("TapCommand"));

                                // Binds the parameter to the hidden id label, so each card's tap
                                // carries that meal's id label.
                                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, binding);

                                stackLayout.Children.Add(secondLabel);

                                // Image paths containing http are loaded from the web; other paths
                                // fall through to the placeholder or copy branches below.
                                if (segment?.availableMeals[indexAvailableMealRes]?.imagePath != null && segment?.availableMeals[indexAvailableMealRes]?.imagePath?.Contains("http") == true)
                                {
                                    Grid grid = new Grid
                                    {
                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                    };
                                    // Overwrites the segment-level image so that later meals
                                    // without a web address can copy this one's source and layout.
                                    image = new Image
                                    {
                                        Source = new System.Uri(segment?.availableMeals[indexAvailableMealRes]?.imagePath),
                                        Aspect = Aspect.AspectFit,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                        HeightRequest = 100,
                                        MinimumHeightRequest = 100
                                    };
                                    var activityIndicator = new ActivityIndicator
                                    {
                                        Color = (Color)Application.Current.Resources["lightGreen"],
                                        Scale = 0.5,
                                    };

                                    // The spinner's binding context is the image itself, so it
                                    // runs while the image reports IsLoading and overlays it in
                                    // the same grid cell.
                                    activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
                                    activityIndicator.BindingContext = image;
                                    grid.Children.Add(image, 0, 0);
                                    grid.Children.Add(activityIndicator, 0, 0);

                                    stackLayout.Children.Add(grid);
                                }
                                else if (normalimagecount == segment.availableMeals.Count)
                                {
                                    // Reached only when every meal has a non-blank path but this
                                    // one lacks http; it shows the bundled meal.png and takes its
                                    // visibility from the current segment image.
                                    Image imageView = new Image()
                                    {

                                        Source = "meal.png",
                                        Aspect = Aspect.AspectFit,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.StartAndExpand,
                                        HeightRequest = 100,
                                        MinimumHeightRequest = 100,
                                        IsVisible = image != null ? image.IsVisible : false,
                                    };
                                    stackLayout.Children.Add(imageView);

                                    // Centres this card's content vertically, whereas the other
                                    // cards keep the stack's StartAndExpand setting.
                                    stackLayout.VerticalOptions = LayoutOptions.CenterAndExpand;
                                }
                                else if (image != null)
                                {
                                    // Used when some meals lack an image path: the card shows a
                                    // copy of the latest web image from this segment, or an empty
                                    // image if none has been built yet.
                                    stackLayout.Children.Add(new Image
                                    {
                                        Source = image.Source,
                                        Aspect = image.Aspect,
                                        HorizontalOptions = image.HorizontalOptions,
                                        VerticalOptions = image.VerticalOptions,
                                        HeightRequest = image.HeightRequest,
                                        MinimumHeightRequest = image.MinimumHeightRequest
                                    });
                                }

                                // Name and ingredients always come after the image, so each card's
                                // children run in this order: hidden id, image (if any), name,
                                // ingredients.
                                stackLayout.Children.Add(label);
                                stackLayout.Children.Add(labelingredients);
                                // The fixed HeightRequest of 170 gives every card the same height,
                                // and clipping hides any content that overflows it.
                                var card = new CardView
                                {
                                    CornerRadius = 6,
                                    Content = stackLayout,
                                    Padding = new Thickness(0, 0, 0, 5),
                                    Margin = 0,
                                    BackgroundColor = Color.White,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    MinimumHeightRequest = 100,
                                    HeightRequest = 170,
                                    IsClippedToBounds = true
                                };
                                // The recognizer sits on the whole card, so a tap anywhere on it
                                // fires the command with this card's parameter.
                                card.GestureRecognizers.Add(tapGestureRecognizer);
                                // Places the card at the current column and row; the index then
                                // moves on to the next meal.
                                gridLayout.Children.Add(card, col, row);

                                indexAvailableMealRes++;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName, GetType().Name);
            }
        }
        /// <summary>
        /// Asks for confirmation and, only on Yes, pops back to the navigation root, leaving the
        /// pre-order pages.
        /// </summary>
        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            var answer = await DisplayAlert(Shared.Resources.AreYouSureYouWantToCancelThisBooking, null,
                Shared.Resources.Yes, Shared.Resources.No);
            if (!answer) return;

            await Navigation.PopToRootAsync();
        }


    }

    /// <summary>
    /// Non-generic base so XAML can declare the page; it uses the eligible-passenger view model
    /// type.
    /// </summary>
    public class PreOrderMealMenuPageXaml : BaseContentPage<PreOrderEligiblePaxViewModel>
    {

    }
}
