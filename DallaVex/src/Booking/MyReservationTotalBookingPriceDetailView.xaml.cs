using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    /// <summary>
    /// Defines the <see cref="MyReservationTotalBookingPriceDetailView" />.
    /// </summary>
    public partial class MyReservationTotalBookingPriceDetailView : ContentView, INotifyPropertyChanged
    {
        /// <summary>
        /// This event occurs when PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Defines the BookingIdProperty
        /// </summary>
        public static readonly BindableProperty BookingIdProperty =
           BindableProperty.Create("BookingId", typeof(int), typeof(MyReservationTotalBookingPriceDetailView), 1, BindingMode.TwoWay, null, OnBookingIdChanged);

        /// <summary>
        /// Copies a changed BookingId to the view model and prepares its price details.
        /// </summary>
        private static void OnBookingIdChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is MyReservationTotalBookingPriceDetailView view && view.ViewModel != null)
            {
                view.ViewModel.BookingId = (int)newValue;
                view.ViewModel.PreparePriceDetailsCommand.Execute(null);
            }
        }

        /// <summary>
        /// The SetPropertyChanged
        /// </summary>
        /// <param name="propertyName">The propertyName<see cref="string"/>.</param>
        public void SetPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets the ViewModel
        /// </summary>
        public MyReservationTotalBookingPriceDetailsViewModel ViewModel => this.BindingContext as MyReservationTotalBookingPriceDetailsViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MyReservationTotalBookingPriceDetailView"/> class.
        /// </summary>
        public MyReservationTotalBookingPriceDetailView()
        {
            InitializeComponent();
            this.BindingContext = new MyReservationTotalBookingPriceDetailsViewModel();
            // This runs inside the constructor, so the value is the property's default of 1. A
            // value set later from XAML or a binding is copied to the view model by OnBookingIdChanged.
            this.ViewModel.BookingId = BookingId;
            // Price details are prepared at once for that booking id.
            this.ViewModel.PreparePriceDetailsCommand.Execute(null);
            this.taxesFeesAndChargesListView.ItemSelected += (sender, args) =>
            {
                // ItemSelected also fires with null when the selection is cleared, and those
                // events are ignored.
                if (args.SelectedItem != null)
                {
                    // If the item is not a Taxes object, the command receives null.
                    this.ViewModel.SelectedTaxesCommand.Execute(args.SelectedItem as Taxes);
                }
            };
        }

        /// <summary>
        /// Gets or sets the BookingId
        /// </summary>
        public int BookingId
        {
            get => (int)GetValue(BookingIdProperty);
            set
            {
                SetValue(BookingIdProperty, value);
                // Bindings call SetValue directly and skip this setter, so this event is raised
                // only when BookingId is assigned in code.
                this.SetPropertyChanged(nameof(BookingId));
            }
        }
    }
}
