/*
 * Builds a change-password form in code: three masked fields and a button, each bound by property
 * name to ChangePasswordViewmodel, whose command does the actual change. Field builds one
 * FloatEntry. It binds the entry's Text, which is two-way by default, to the named property, so
 * typing writes straight into the view model.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The project's own missing change-password page of the member landing page: the three
    /// password fields of ChangePasswordViewmodel and its change button.
    /// </summary>
    public class ChangePasswordPage : BaseContentPage<ChangePasswordViewmodel>
    {
        public ChangePasswordPage()
        {
            Title = "Change password";
            var change = new Button { Text = "Change password" };
            change.SetBinding(Button.CommandProperty, nameof(ChangePasswordViewmodel.ChangePasswordCommand));
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = 16,
                    Children = { Field(DallaVex.Shared.Resources.OldPassword, nameof(ChangePasswordViewmodel.OldPassword)), Field(DallaVex.Shared.Resources.NewPassword, nameof(ChangePasswordViewmodel.NewPassword)), Field(DallaVex.Shared.Resources.ConfirmPassword, nameof(ChangePasswordViewmodel.ConfirmPassword)), change }
                }
            };
        }

        static Entry Field(string placeholder, string property)
        {
            // BindingPathName and the Text binding use the same property name, so the error shown
            // under a field belongs to that field.
            var entry = new DallaVex.Shared.UI.Templates.FloatEntry { Placeholder = placeholder, IsPassword = true, BindingPathName = property, ShowErrorMessage = true };
            entry.SetBinding(Entry.TextProperty, property);
            return entry;
        }
    }
}
