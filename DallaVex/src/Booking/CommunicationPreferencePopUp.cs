/*
 * Shows a popup that lists each preference's title in bold, followed by one label per line of its
 * body, with an Ok button that closes the top popup. Both the outer list and each body are
 * bindable layouts. The outer one is given the collection directly, and each body binds to its own
 * item's PopupBody. The "." path binds a line label to the string itself.
 */
using System.Collections.ObjectModel;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The project's own missing popup of the communication preference page: each preference's
    /// title and the lines of its text, closed with the Ok button.
    /// </summary>
    public class CommunicationPreferencePopUp : PopupPage
    {
        public CommunicationPreferencePopUp(ObservableCollection<PreferencePopUpModel> preferencePopUpModel)
        {
            // The view model receives the same collection, but the list below is given it directly
            // instead of through a binding.
            BindingContext = new PreferencePopUpViewModel { CommunicationPreferenceList = preferencePopUpModel };
            var list = new StackLayout { Padding = 16, BackgroundColor = Color.White };
            BindableLayout.SetItemsSource(list, preferencePopUpModel);
            BindableLayout.SetItemTemplate(list, new DataTemplate(() =>
            {
                var title = new Label { FontAttributes = FontAttributes.Bold };
                title.SetBinding(Label.TextProperty, nameof(PreferencePopUpModel.PopupTitle));
                var body = new StackLayout();
                body.SetBinding(BindableLayout.ItemsSourceProperty, nameof(PreferencePopUpModel.PopupBody));
                BindableLayout.SetItemTemplate(body, new DataTemplate(() =>
                {
                    var line = new Label();
                    line.SetBinding(Label.TextProperty, ".");
                    return line;
                }));
                return new StackLayout { Children = { title, body } };
            }));
            var ok = new Button { Text = DallaVex.Shared.Resources.Ok };
            // PopAsync removes the topmost popup, which is this one as long as nothing was pushed
            // after it.
            ok.Clicked += async (s, e) => await PopupNavigation.Instance.PopAsync();
            Content = new ScrollView { Content = new StackLayout { Children = { list, ok } } };
        }
    }
}
