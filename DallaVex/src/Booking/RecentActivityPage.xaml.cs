/*
 * Builds the recent-activity screen from an activity response by placing one block of labels per
 * entry into a layout from the page's XAML. The activity constructor hands the response to the
 * view model and then builds the rows from the list the view model holds at that moment. The login
 * constructor only passes the login response to the view model and adds no rows.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecentActivityPage : RecentActivityPageXaml
    {
        ActivityRes activityResponse;

        public RecentActivityPage(UserLoginRes userLoginResponse)
        {
            InitializeComponent();
            // No rows are built on this path, so the page shows only what its XAML declares.
            ViewModel.UserLoginResponse = userLoginResponse;
        }
        public RecentActivityPage(ActivityRes activityResponse)
        {
            this.activityResponse = activityResponse;
            // InitializeComponent comes first so that the XAML-named layout and the view model are
            // in place before they are used.
            InitializeComponent();
            ViewModel.LoadRecentActivityAsync(activityResponse);
            // The rows come from ViewModel.RecentActivityList as it stands right after the load
            // call, not from the response directly.
            PrepareRecentActivityList();
        }

        public void PrepareRecentActivityList()
        {
            try
            {
                // A null list makes the comparison null, which is not greater than zero, so a
                // missing or empty list adds nothing.
                if (ViewModel.RecentActivityList?.Count > 0)
                {
                    foreach (var item in ViewModel.RecentActivityList)
                    {
                        // Null entries are skipped without adding a separator.
                        if (item != null)
                        {
                            // A 0.5-high grey line follows each entry's block, including the last
                            // one.
                            var stackLayout1 = new StackLayout
                            {
                                Children =
                                {
                                    new BoxView { HeightRequest = 0.5, BackgroundColor = Color.FromHex("#ECECEC"),HorizontalOptions=LayoutOptions.FillAndExpand }
                                }
                            };
                            var view4 = new StackLayout
                            {
                                MinimumHeightRequest = 80,
                                Padding = new Thickness(16, 5),
                                VerticalOptions = LayoutOptions.Center,
                                Children =
                                {
                                    new Label
                                    {
                                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                                        TextColor = Color.Black,
                                        VerticalOptions = LayoutOptions.Center,
                                        Text = item.Name,
                                        Style = (Style)Application.Current.Resources["SectionLabelTextStyle"]
                                    },
                                    new Label
                                    {
                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                        Text = DallaVex.Shared.Resources.AwardMiles + item.AwardedMile,
                                        Style = (Style)Application.Current.Resources["SectionLabelTextStyle"]
                                    },
                                    new Label
                                    {
                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                        Text=item.Description,
                                        Style = (Style)Application.Current.Resources["SectionLabelTextStyle"]
                                    }
                                },
                            };

                            // Each entry adds two children in this order, so three entries give
                            // six children.
                            recientActivityListView.Children.Add(view4);
                            recientActivityListView.Children.Add(stackLayout1);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Rows added before the failure stay on the page; the tag reads
                // "DallaVex.Booking.RecentActivityPage.RecentActivityPage".
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
