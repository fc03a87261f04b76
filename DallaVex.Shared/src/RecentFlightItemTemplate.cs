/*
 * Recent-flight row that runs a delete flow when its delete area is tapped. It changes the delete
 * icon's source and then executes the bindable DeleteCommand with the row's binding context.
 */
using Xamarin.Forms;
using System.Windows.Input;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    public partial class RecentFlightItemTemplate : ContentView
    {
        public RecentFlightItemTemplate()
        {
            InitializeComponent();
            var DeleteTapGestureRecognizer = new TapGestureRecognizer
            {
                Command = new Command(OnDeleteTapped)
            };
            DeleteContainer.GestureRecognizers.Add(DeleteTapGestureRecognizer);
        }

        /// <summary>
        /// One-way command supplied by the parent list. When it is null, a tap only swaps the icon.
        /// </summary>
        public static readonly BindableProperty DeleteCommandProperty =
         BindableProperty.Create("DeleteCommand", typeof(ICommand), typeof(RecentFlightItemTemplate), default(ICommand), BindingMode.OneWay);

        public ICommand DeleteCommand
        {
            get => (ICommand)GetValue(DeleteCommandProperty);
            set => SetValue(DeleteCommandProperty, value);
        }

        /// <summary>
        /// Recreated on every read. The icon is updated before DeleteCommand receives this row's
        /// BindingContext as its parameter.
        /// </summary>
        private ICommand TransitionCommand =>
            new Command(async () =>
            {
                DeleteImage.Source = "garbage";
                DeleteCommand?.Execute(this.BindingContext);
            });
        void OnDeleteTapped()
        {
            // The parameter is ignored; the command reads BindingContext itself.
            TransitionCommand.Execute(null);
        }
    }
}
