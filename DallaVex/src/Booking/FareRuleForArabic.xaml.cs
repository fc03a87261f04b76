/*
 * Xamarin.Forms page that loads its XAML layout, then binds it to a fresh
 * FareRuleForArabicViewmodel.
 */
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class FareRuleForArabic : ContentPage
    {
        public FareRuleForArabic()
        {
            InitializeComponent();
            BindingContext = new FareRuleForArabicViewmodel();
        }

    }
}
