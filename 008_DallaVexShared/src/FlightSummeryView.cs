using Xamarin.Forms;
using System.Windows.Input;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    public partial class FlightSummeryView : ContentView
    {
        /// <summary>
        /// This command runs when the flight summary is tapped.
        /// </summary>
        public static readonly BindableProperty OnTabCommandProperty =
          BindableProperty.Create("DeleteCommand", typeof(ICommand), typeof(FlightSummeryView), default(ICommand), BindingMode.OneWay);

        public ICommand OnTabCommand
        {
            get => (ICommand)GetValue(OnTabCommandProperty);
            set => SetValue(OnTabCommandProperty, value);
        }
        public FlightSummeryView()
        {
            InitializeComponent();
            var tapGestureRecognizer = new TapGestureRecognizer();
            // The path resolves against the inherited BindingContext, so the bound item has to
            // expose OnTabCommand.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "OnTabCommand", BindingMode.Default, null, null);
            flightSummeryStackLayout.GestureRecognizers.Add(tapGestureRecognizer);
        }
    }
}
