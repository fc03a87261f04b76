/*
 * Content view that runs a bindable command, supplied by its parent, when its stack layout is
 * tapped.
 */
using Xamarin.Forms;
using System.Windows.Input;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    public partial class FlightSummeryView : ContentView
    {
        /// <summary>
        /// Command to run on tap. It defaults to null and is one-way, so a parent binding pushes
        /// the command in.
        /// </summary>
        public static readonly BindableProperty OnTabCommandProperty =
          BindableProperty.Create(nameof(OnTabCommand), typeof(ICommand), typeof(FlightSummeryView), default(ICommand), BindingMode.OneWay);

        public ICommand OnTabCommand
        {
            get => (ICommand)GetValue(OnTabCommandProperty);
            set => SetValue(OnTabCommandProperty, value);
        }
        public FlightSummeryView()
        {
            InitializeComponent();
            var tapGestureRecognizer = new TapGestureRecognizer();
            // The path resolves against this view, so the view's own OnTabCommand is used.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(OnTabCommand), BindingMode.Default, source: this));
            // Only taps on flightSummeryStackLayout fire the recognizer. While OnTabCommand is
            // null, a tap does nothing.
            flightSummeryStackLayout.GestureRecognizers.Add(tapGestureRecognizer);
        }
    }
}
