using DallaVex.Shared;
using System;
using Xamarin.Forms;

namespace DallaVex
{
    public partial class AboutPage : ContentPage
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutPage"/> class.
        /// </summary>
        public AboutPage()
        {
            try
            {
                InitializeComponent();
                this.BindingContext = new AboutViewModel();
                // The stored language is compared with the enum name "ar". Any other value, or a
                // missing setting, gives left-to-right layout.
                if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.ar))
                {
                    this.FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    this.FlowDirection = FlowDirection.LeftToRight;
                }
            }
            catch (Exception ex)
            {
                // An exception during initialization is logged and swallowed, so the page can
                // still appear with its binding context or flow direction not set.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        #endregion

        #region Action Method

        /// <summary>
        /// When overridden, allows application developers to customize behavior immediately prior to the <see cref="T:Xamarin.Forms.Page" /> becoming visible.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        #endregion

    }
}
