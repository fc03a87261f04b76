/*
 * A row template whose delete icon, when tapped, switches its image and runs the bound
 * DeleteCommand with the row's BindingContext as the parameter.
 */
namespace DallaVex.Shared
{
    using System.Windows.Input;
    using Xamarin.Forms;

    public partial class RequestAwardSegmentTemplate : ContentView
    {
        /// <summary>
        /// Bindable so that a parent list can bind one delete command for all rows. It defaults to
        /// null, in which case a tap only switches the image.
        /// </summary>
        public static readonly BindableProperty DeleteCommandProperty = BindableProperty.Create(
          "DeleteCommand",
          typeof(ICommand),
          typeof(RecentFlightItemTemplate),
          defaultValue: null,
          defaultBindingMode: BindingMode.OneWay);

        public RequestAwardSegmentTemplate()
        {
            InitializeComponent();
            // The tap is wired in code to DeleteContainer after InitializeComponent has created
            // that element.
            var tapGestureRecognizerTouchSmall = new TapGestureRecognizer
            {
                Command = new Command(this.OnDeleteTapped),
            };

            DeleteContainer.GestureRecognizers.Add(tapGestureRecognizerTouchSmall);
        }

        public ICommand DeleteCommand
        {
            get
            {
                return (ICommand)this.GetValue(DeleteCommandProperty);
            }

            set
            {
                this.SetValue(DeleteCommandProperty, value);
            }
        }

        /// <summary>
        /// Builds a new Command on each read. The command sets the icon to the "garbage" image and
        /// passes the BindingContext, the item this row shows, to DeleteCommand.
        /// </summary>
        private ICommand TransitionCommand
        {
            get
            {
                return new Command(
                    async () =>
                    {
                        this.DeleteImage.Source = "garbage";
                        this.DeleteCommand?.Execute(this.BindingContext);
                    });
            }
        }

        private void OnDeleteTapped()
        {
            this.TransitionCommand.Execute(null);
        }
    }
}
