using System;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Offered before a domestic search: the passenger says whether they hold one of the documents
    /// for the special discounted fare, or have an international flight with the airline; the
    /// answer goes to the callback, which goes on to the search.
    /// </summary>
    public class SpecialDiscountedFarePage : MainBaseContentPage
    {
        readonly Func<DocumentSelection, Task> documentSelected;

        public SpecialDiscountedFarePage(Func<DocumentSelection, Task> documentSelected)
        {
            this.documentSelected = documentSelected;
            Title = DallaVex.Shared.Resources.SpecialDiscountedFare;

            var layout = new StackLayout { Padding = new Thickness(20), Spacing = 12 };
            layout.Children.Add(new Label { Text = DallaVex.Shared.Resources.SpecialDiscountedFare_InfantInfo });
            layout.Children.Add(OptionButton("btnHoldDocument", DallaVex.Shared.Resources.YesIHoldOneOfTheDocuments, DocumentSelection.HoldDocument));
            layout.Children.Add(OptionButton("btnInternationalFlight", DallaVex.Shared.Resources.YouHaveAnInternationalFlightByRaldaVel, DocumentSelection.InternationalFlightByRaldaVel));
            layout.Children.Add(OptionButton("btnContinue", DallaVex.Shared.Resources.Continue, DocumentSelection.HoldNoneOfTheDosuments));
            Content = new ScrollView { Content = layout };
        }

        Button OptionButton(string name, string text, DocumentSelection selection)
        {
            var button = new Button { Text = text, StyleId = name };
            button.Clicked += async (sender, e) =>
            {
                try
                {
                    await documentSelected(selection);
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName);
                }
            };
            return button;
        }
    }
}
