/*
 * Code-behind for the flight-number status page. After loading its markup, it applies an iOS icon
 * and bar colour, mirrors the flight-number image for right-to-left layouts, and calls Initialize.
 * Initialize adds a tap recognizer so a tap anywhere in FlightNumberGrid focuses the flight-number
 * entry. Both the constructor and Initialize log exceptions instead of throwing them.
 */
namespace DallaVex.FlightStatus
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using DallaVex.Shared;

    /// <summary>
    /// Flight status by flight number page
    /// </summary>
    public partial class FlightStatusByFlightNumber : FlightStatusByFlightNumberXaml
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlightStatusByFlightNumber"/> class.
        /// </summary>
        public FlightStatusByFlightNumber()
        {
            try
            {
                this.InitializeComponent();

                if (Device.RuntimePlatform == Device.iOS)
                {
                    this.IconImageSource = "flight_status.png";
                    this.BarTextColor = Color.White;
                }

                // Compares FlowDirectionFlow's string form with the enum member's name, so the
                // image flips only when that string is exactly "RightToLeft".
                if (this.FlowDirectionFlow.ToString().Equals(System.Enum.GetName(typeof(DallaVex.Shared.LanguageFlowDirction), DallaVex.Shared.LanguageFlowDirction.RightToLeft)))
                {
                    this.imgFlightNumber.RotationY = 180;
                }

                // Called after InitializeComponent because Initialize uses FlightNumberGrid and
                // etrFlightNumber, which are created there.
                this.Initialize();
            }
            catch (Exception ex)
            {
                Shared.Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        /// <summary>
        /// Overrides Initialize method
        /// </summary>
        protected override void Initialize()
        {
            try
            {
                TapGestureRecognizer etrFlightNumbergst = new TapGestureRecognizer();
                etrFlightNumbergst.Tapped += (s, e) =>
                {
                    // The focus call is queued to the UI thread through BeginInvokeOnMainThread
                    // and runs after the tap handler returns.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        this.etrFlightNumber.Focus();
                    });
                };

                FlightNumberGrid.GestureRecognizers.Add(etrFlightNumbergst);
            }
            catch (Exception ex)
            {
                Shared.Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }
    }

    /// <summary>
    /// Closes BaseContentPage over FlightStatusByFlightNumberViewModel; the
    /// FlightStatusByFlightNumber page above derives from this type.
    /// </summary>
    public class FlightStatusByFlightNumberXaml : BaseContentPage<FlightStatusByFlightNumberViewModel>
    { }
}
