/*
 * Notification row template with two optional bindable commands. The first runs with the row's
 * binding context when its destination area is tapped. The second runs with the image path once
 * the cached image reports a successful load. A null command turns either event into a no-op.
 */
using Xamarin.Forms;
using System.Windows.Input;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using FFImageLoading.Work;
using FFImageLoading;
using System.IO;

namespace DallaVex.Shared
{
    public partial class NotificationItemTemplate : ContentView
    {
        public NotificationItemTemplate()
        {
            InitializeComponent();
            var SelectDestinationTapGestureRecognizer = new TapGestureRecognizer
            {
                Command = new Command(OnSelectDestionationTapped)
            };
            // Only SelectDestinationContainer reacts to taps. Other parts of the row never trigger
            // SelectDestinationCommand.
            SelectDestinationContainer.GestureRecognizers.Add(SelectDestinationTapGestureRecognizer);
        }

        public static readonly BindableProperty SelectDestinationCommandProperty =
         BindableProperty.Create("SelectDestinationCommand", typeof(ICommand), typeof(NotificationItemTemplate), default(ICommand), BindingMode.OneWay);

        public ICommand SelectDestinationCommand
        {
            get => (ICommand)GetValue(SelectDestinationCommandProperty);
            set => SetValue(SelectDestinationCommandProperty, value);
        }

        /// <summary>
        /// One-way, default null. It receives the path of each successfully loaded image.
        /// </summary>
        public static readonly BindableProperty ImageDownloadedSuccessfulCommandProperty =
         BindableProperty.Create("ImageDownloadedSuccessfulCommand", typeof(ICommand), typeof(NotificationItemTemplate), default(ICommand), BindingMode.OneWay);

        public ICommand ImageDownloadedSuccessfulCommand
        {
            get => (ICommand)GetValue(ImageDownloadedSuccessfulCommandProperty);
            set => SetValue(ImageDownloadedSuccessfulCommandProperty, value);
        }

        void OnSelectDestionationTapped()
        {
            // Passes the row's bound item so the command knows which notification was chosen.
            SelectDestinationCommand?.Execute(base.BindingContext);
        }

        private void CachedImage_Success(object sender, CachedImageEvents.SuccessEventArgs e)
        {
            // Null-conditional access means a missing event argument or missing image information
            // passes null to the command instead of throwing.
            ImageDownloadedSuccessfulCommand?.Execute(e?.ImageInformation?.Path);
        }
    }
}
