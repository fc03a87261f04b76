/*
 * Builds a view whose binding context is a new view model holding the given flight info, shown
 * unless the caller passes false.
 */
namespace DallaVex.Shared
{
    using Akavache;
    using DallaVex.Shared;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.PlatformConfiguration.TizenSpecific;

    public partial class FlightSummeryTemplate : ContentView
    {
        public FlightSummeryTemplate(FlightInfo flightInfo, bool isVisible = true)
        {
            BindingContext = new FlightSummeryTemplateViewModel();
            IsVisible = isVisible;
            if (BindingContext is FlightSummeryTemplateViewModel)
            {
                (BindingContext as FlightSummeryTemplateViewModel).FlightInfo = flightInfo;
            }
            // Runs after the view model already holds FlightInfo, so the markup's bindings start
            // from the populated context.
            InitializeComponent();
        }
    }
}
