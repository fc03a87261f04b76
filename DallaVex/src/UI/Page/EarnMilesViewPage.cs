/*
 * Builds the miles calculator page in one of two modes, chosen by which constructor is used. The
 * earn constructor stores the earn results on the view model and then builds the header and
 * per-group cards in code with PrepareEarnMileDetails. The spend constructor keeps only responses
 * whose ErrorCode is "OK" and rounds their points. It takes the route codes from the first
 * remaining response, so the XAML bindings can show them. IsEarnMilse and MilesCalculatorsTitle
 * are set on the view model in both modes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Globalization;
using DallaVex.Shared;
using System.Resources;
using DallaVex.ViewModels;

namespace DallaVex.UI.Page
{
    public partial class EarnMilesViewPage : EarnMilesViewPageXaml
    {

        /// <summary>
        /// InitializeComponent has to run first, because PrepareEarnMileDetails adds views to
        /// earnmilesHeaders and earnMilesStack, the named elements that the XAML load creates. The
        /// list and the flag are set before the build step, since that step reads EarnmilesList.
        /// </summary>
        public EarnMilesViewPage(ObservableCollection<EarnMilesResponse> earnmile)
        {
            InitializeComponent();
            this.ViewModel.EarnmilesList = earnmile;
            ViewModel.MilesCalculatorsTitle = DallaVex.Shared.Resources.EarnMiles;
            ViewModel.IsEarnMilse = true;
            PrepareEarnMileDetails();
        }

        /// <summary>
        /// Spend mode fills the view model list rather than building views in code. An exception
        /// anywhere in this constructor is logged and the page is still created, possibly with a
        /// partly filled list.
        /// </summary>
        public EarnMilesViewPage(ObservableCollection<SpendMilesResponse> spendMiles)
        {
            InitializeComponent();
            try
            {
                // Only responses whose ErrorCode is exactly "OK" are kept. They are appended to
                // whatever SpendMilesList already holds, in their original order.
                List<SpendMilesResponse> erroCodes = spendMiles.Where(statusCode => statusCode.ErrorCode == "OK").ToList();

                if (erroCodes != null && erroCodes.Count > 0)
                {
                    foreach (SpendMilesResponse response in erroCodes)
                    {
                        this.ViewModel.SpendMilesList.Add(response);
                    }
                }

                // This check tests the list after the append. It reaches the else branch, and its
                // toast, when no "OK" response was added.
                if (ViewModel.SpendMilesList != null && ViewModel.SpendMilesList.Count > 0)
                {
                    ViewModel.SpendMilesList.ForEach(miles =>
                    {
                        // Points is parsed with the invariant culture, rounded up and written back
                        // with invariant thousands separators. For example, "1234.2" becomes 1235
                        // and then "1,235". A value that does not parse throws and lands in the
                        // catch below.
                        miles.Points = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(Convert.ToDouble(miles.Points, CultureInfo.InvariantCulture)));
                    });
                    this.ViewModel.IsEarnMilse = false;
                    this.ViewModel.MilesCalculatorsTitle = DallaVex.Shared.Resources.SpendMiles;
                    // The route comes from the first response only, split on '-' or ','. For
                    // example, "DAC-LHR" gives ["DAC", "LHR"], so index 0 is departure and index 1
                    // is arrival. A segment with no separator gives one part and leaves both codes
                    // unset.
                    var flightSegment = ViewModel.SpendMilesList.FirstOrDefault().FlightSegment.Split(new Char[] { '-', ',' });
                    if (flightSegment != null && flightSegment.ToList().Count > 1)
                    {
                        this.ViewModel.ArrivalAirportCode = flightSegment[1];
                        this.ViewModel.DepartureAirportCode = flightSegment[0];
                    }
                }
               
                else
                {
                    DallaVex.Shared.Extensions.ToToast(DallaVex.Shared.Resources.ResponseDateIsNull, ToastNotificationType.Info);
                }
            }
            catch (Exception ex)
            {
                DallaVex.Shared.Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }
        public void PrepareSpendMileDetails()
        {
            try
            {
                using (new HUD())
                {
                    if (ViewModel.SpendMilesList != null)
                    {
                        var count = ViewModel.SpendMilesList.Count;
                    }
                }
            }
            catch (Exception e)
            {
                DallaVex.Shared.Utility.ErrorLog(e, this.GetType().FullName + "." + this.GetType().Name);
            }

        }

        /// <summary>
        /// The page content is built in code. It is one header card with "departure To arrival",
        /// taken from the first item's FlightSegment, and then one card per earn item appended to
        /// earnMilesStack. Nothing is built when the list is null or empty.
        /// </summary>
        public void PrepareEarnMileDetails()
        {
            try
            {
                if (ViewModel.EarnmilesList != null && ViewModel.EarnmilesList.Count > 0)
                {
                    // The HUD object is disposed when the using block ends, including when the
                    // inner catch handles an exception.
                    using (new HUD())
                    {
                        try
                        {
                            // The route is split as in the spend constructor, on '-' or ','. The
                            // header card is skipped when fewer than two parts result, but the
                            // item cards are still built.
                            var flightSegment = ViewModel.EarnmilesList.FirstOrDefault().FlightSegment.Split(new Char[] { '-', ',' });
                            if (flightSegment != null && flightSegment.ToList().Count > 1)
                            {
                                var cardView = new CardView()
                                {
                                    Padding = new Thickness(5),
                                    CornerRadius = 3,
                                    HasShadow = true,
                                    BackgroundColor = Color.White
                                };

                                var flightDetails = new StackLayout()
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                                    Padding = new Thickness(10),
                                    Children =
                                    {
                                        new Label(){ Text= flightSegment[0],
                                            FontAttributes=FontAttributes.Bold,
                                            FontSize=16,
                                        },
                                        new Label(){ Text=DallaVex.Shared.Resources.To,
                                            FontAttributes=FontAttributes.Bold,
                                            FontSize=16,
                                        },
                                        new Label(){ Text= flightSegment[1],
                                            FontAttributes=FontAttributes.Bold,
                                            FontSize=16,
                                        },
                                    }
                                };

                                cardView.Content = flightDetails;
                                this.earnmilesHeaders.Children.Add(cardView);
                            }

                            // stackTop is each card's outer wrapper and stackBottom its inner
                            // content. Both are created outside the loop and replaced at the end
                            // of every pass.
                            var stackTop = new StackLayout();
                            var stackBottom = new StackLayout();
                            foreach (var item in ViewModel.EarnmilesList)
                            {
                                var group = new Label() { Text = item.Group, FontSize = 16, FontAttributes = FontAttributes.Bold };
                                // The row starts with the EarnClass caption, and the booking class
                                // badges are appended to it further down.
                                var earnMain = new StackLayout()
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    Children =
                                   {
                                        new Label(){ VerticalOptions=  LayoutOptions.CenterAndExpand,Text=DallaVex.Shared.Resources.EarnClass}
                                    }
                                };
                                var classInfo = new CardView()
                                {
                                    Margin = new Thickness(0, 5, 0, 0),
                                    Padding = new Thickness(10),
                                    CornerRadius = 3,
                                    HasShadow = true,
                                    BackgroundColor = Color.White,
                                };

                                var space = new Span() { Text = " " };

                                // item.Miles is converted to double, rounded up and formatted with
                                // invariant grouping. So 1500.4 is shown as 1,501 in the green
                                // bold span between the two caption texts.
                                var earnValue = new Label()
                                {
                                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                                    FormattedText = new FormattedString
                                    {
                                        Spans =
                                        {
                                            new Span(){ Text= DallaVex.Shared.Resources.EarnStatusMiles},
                                            space,
                                            new Span(){ Text=string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(Convert.ToDouble(item.Miles))),TextColor=Color.FromHex("60AC5D"), FontAttributes=FontAttributes.Bold},
                                            space,
                                            new Span(){ Text=DallaVex.Shared.Resources.Miles}
                                        }
                                    }
                                };

                                // This follows the same layout and rounding as the earn line, but
                                // uses item.Points with the AwardMiles caption.
                                var awardMile = new Label()
                                {
                                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                                    FormattedText = new FormattedString
                                    {
                                        Spans =
                                        {
                                            new Span(){ Text= DallaVex.Shared.Resources.AwardMiles},
                                            space,
                                            new Span(){ Text= string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(Convert.ToDouble(item.Points))),TextColor=Color.FromHex("60AC5D"), FontAttributes=FontAttributes.Bold},
                                            space,
                                            new Span(){ Text=DallaVex.Shared.Resources.Miles}
                                        }
                                    }
                                };

                                var bookingClassRow = new StackLayout()
                                {
                                    Orientation = StackOrientation.Horizontal
                                };
                                // Each entry in BookingClass becomes a small round green button
                                // with the class name as its text, laid out left to right.
                                foreach (var className in item.BookingClass)
                                {
                                    bookingClassRow.Children.Add(new StackLayout()
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        Children =
                                            {
                                                new Button (){ BackgroundColor=Color.FromHex("60AC5D"),CornerRadius = 10,HeightRequest=20,WidthRequest=20,VerticalOptions = LayoutOptions.Center,
                                                HorizontalOptions = LayoutOptions.Center, Text= className,FontSize=12 }
                                            }
                                    });
                                }

                                earnMain.Children.Add(bookingClassRow);

                                // The card content order is fixed as group title, class row,
                                // earned miles, then award miles.
                                stackBottom.Children.Add(group);
                                stackBottom.Children.Add(earnMain);
                                stackBottom.Children.Add(earnValue);
                                stackBottom.Children.Add(awardMile);

                                classInfo.Content = stackBottom;
                                stackTop.Children.Add(classInfo);

                                stackTop.Padding = new Thickness(5, 0);
                                this.earnMilesStack.Children.Add(stackTop);

                                // stackTop and stackBottom live outside the loop, so they must be
                                // new objects here. Without that, the next item's views would be
                                // added into the card that is already on the page.
                                bookingClassRow = new StackLayout();
                                stackBottom = new StackLayout();
                                earnMain = new StackLayout();
                                stackTop = new StackLayout();
                            }
                        }
                        catch (Exception ex)
                        {
                            // An error while building is logged here. Cards added before the error
                            // stay on the page.
                            DallaVex.Shared.Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DallaVex.Shared.Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        /// <summary>
        /// Clearing SelectedItem raises ItemSelected again with a null item. The early return ends
        /// that second call.
        /// </summary>
        void spendMilesListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;
            ((ListView)sender).SelectedItem = null; //a workaround since the highlight color doesn't seem to work any other way
        }
    }

    /// <summary>
    /// Gives the partial page a non-generic base class, closed over EarnMilesViewPageViewModel.
    /// </summary>
    public class EarnMilesViewPageXaml : BaseContentPage<EarnMilesViewPageViewModel> { }
}
