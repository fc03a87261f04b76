/*
 * Builds the member's communication preference screen in code. It has four labelled switches, each
 * bound two-way to one consent flag of CommunicationPreferenceViewModel, and a subscribe button
 * bound to its command. Before building the controls, the constructor asks the view model to
 * prepare the subscription for the flyer ID held in Settings.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The project's own missing communication preference page of the member landing page: a switch
    /// for each channel of CommunicationPreferenceViewModel, loaded with the member's choices, and
    /// its subscribe button.
    /// </summary>
    public class CommunicationPreferencePage : BaseContentPage<CommunicationPreferenceViewModel>
    {
        public CommunicationPreferencePage()
        {
            Title = "Communication preference";
            // Runs before any switch exists, so the switches show the flags through their bindings
            // rather than through values copied here.
            ViewModel.PrepareSubscription(Settings.Current.FlyerID);
            var subscribe = new Button { Text = DallaVex.Shared.Resources.Subscribe };
            subscribe.SetBinding(Button.CommandProperty, nameof(CommunicationPreferenceViewModel.SubscribeCommand));
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = 16,
                    Children =
                    {
                        Channel("E-mail offers", nameof(CommunicationPreferenceViewModel.IsConsent_Email_Marketing)),
                        Channel("Holiday offers", nameof(CommunicationPreferenceViewModel.IsConsent_ETHoliday)),
                        Channel("Newsletter", nameof(CommunicationPreferenceViewModel.IsConsent_Newsletter)),
                        Channel("SMS", nameof(CommunicationPreferenceViewModel.IsConsent_SMS)),
                        subscribe
                    }
                }
            };
        }

        static View Channel(string text, string property)
        {
            // The switch's AutomationId is the bound property's name, which gives UI tests a
            // stable way to find each switch.
            var toggle = new Switch { AutomationId = property };
            toggle.SetBinding(Switch.IsToggledProperty, property);
            return new StackLayout { Orientation = StackOrientation.Horizontal, Children = { new Label { Text = text }, toggle } };
        }
    }
}
