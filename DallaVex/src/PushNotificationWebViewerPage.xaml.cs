/*
 * Shows a notification's HTML content in a web view and lets the user delete that notification
 * from the toolbar. The constructor keeps the notification for the toolbar handler. It sets flow
 * direction from the language and builds the title from the given title plus the Notification
 * resource. It loads content when the payment-instruction flag is set, or when HTML is given with
 * no URL.
 */
using System;
using Akavache;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{
    public partial class PushNotificationWebViewerPage : ContentPage
    {
        private PushNotificationWebViewerViewModel viewModel;
        private PushNotification pushNotification;

        public PushNotificationWebViewerPage(PushNotification push, string url, string method, object postData, string title, string htmlContent = null, bool isPaymentInstruction = false, string pnr = null, bool isFromFloCash = false)
        {
            // The binding context is assigned before InitializeComponent, so XAML bindings already
            // have the view model when the controls are built.
            BindingContext = viewModel = new PushNotificationWebViewerViewModel();
            pushNotification = push;
            InitializeComponent();
            if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.ARABIC))
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }

            Title = $" {title} {DallaVex.Shared.Resources.Notification}";
            if (isPaymentInstruction)
            {
                HtmlWebViewSource source = new HtmlWebViewSource();
                if (htmlContent != null)
                {
                    // This is a case-sensitive substring test. For example, "<p>Pay now</p>"
                    // becomes "<html><body><p>Pay now</p></body></html>", while any text
                    // containing "html" anywhere is used unchanged.
                    if (!htmlContent.Contains("html"))
                    {
                        source.Html = $"<html><body>{htmlContent}</body></html>";
                    }
                    else
                    {
                        source.Html = htmlContent;
                    }
                }
                // With a null htmlContent, an empty HtmlWebViewSource is still assigned.
                PaymentInstructionWebView.Source = source;
            }
            else
            {
                // Here the web view is left untouched unless HTML is given and the URL is null.
                if (htmlContent != null)
                {
                    if (url == null)
                    {
                        HtmlWebViewSource source = new HtmlWebViewSource();
                        if (!htmlContent.Contains("html"))
                        {
                            source.Html = $"<html><body>{htmlContent}</body></html>";
                        }
                        else
                        {
                            source.Html = htmlContent;
                        }
                        PaymentInstructionWebView.Source = source;
                    }
                }
            }
        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Deletion is left to the view model, using the notification passed to the
            // constructor.
            viewModel.DeleteNotification(pushNotification);
        }
    }
}
