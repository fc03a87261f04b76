/*
 * Holds one airport's id, name, code and two colour strings as bindable properties on a view, so
 * bindings and property-change notification can track them. The constructor writes each value
 * through the property setters, which store it in the bindable property system rather than in
 * fields.
 */
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class AirportView : View
    {
        public AirportView(int airportId, string airportName, string airportCode, string textColor, string favoriteColor)
        {
            AirportId = airportId;
            AirportName = airportName;
            AirportCode = airportCode;
            TextColor = textColor;
            FavoriteColor = favoriteColor;
        }
        /// <summary>
        /// Colours are kept as strings, and both colour properties default to "D8D8D8" with no
        /// leading '#' until the constructor overwrites them.
        /// </summary>
        public static readonly BindableProperty FavoriteColorProperty =
          BindableProperty.Create("FavoriteColor", typeof(string), typeof(AirportView), "D8D8D8");

        public string FavoriteColor
        {
            get { return (string)GetValue(FavoriteColorProperty); }
            set { SetValue(FavoriteColorProperty, value); }
        }

        public static readonly BindableProperty TextColorProperty =
          BindableProperty.Create("TextColor", typeof(string), typeof(AirportView), "D8D8D8");

        public string TextColor
        {
            get { return (string)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Defaults to 0 until assigned; any int is accepted.
        /// </summary>
        public static readonly BindableProperty AirportIdProperty =
        BindableProperty.Create("AirportId", typeof(int), typeof(AirportView), 0);

        public int AirportId
        {
            get { return (int)GetValue(AirportIdProperty); }
            set { SetValue(AirportIdProperty, value); }
        }

        /// <summary>
        /// Name and code default to the empty string until assigned.
        /// </summary>
        public static readonly BindableProperty AirportNameProperty =
          BindableProperty.Create("AirportName", typeof(string), typeof(AirportView), "");

        public string AirportName
        {
            get { return (string)GetValue(AirportNameProperty); }
            set { SetValue(AirportNameProperty, value); }
        }

        public static readonly BindableProperty AirportCodeProperty =
     BindableProperty.Create("AirportCode", typeof(string), typeof(AirportView), "");

        public string AirportCode
        {
            get { return (string)GetValue(AirportCodeProperty); }
            set { SetValue(AirportCodeProperty, value); }
        }
    }
}
