/*
 * Page code-behind that, when a section header is tapped, swaps the arrow image in the tapped
 * section's header between up and down.
 */
using System;
using System.Linq;
using Expandable;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    public partial class ExchangeAndRefundPage : ExchangeAndRefundPageXaml
    {
        public ExchangeAndRefundPage()
        {
            InitializeComponent();
        }

        private void TapGestureRecognizer_Tapped_16(object sender, EventArgs e)
        {
            // The tap's parameter must be the ExpandableView itself.
            var ls = ((TappedEventArgs)e).Parameter as ExpandableView;
            if (ls.IsExpanded)
            {
                // The arrow is taken to be the last child of the header Grid.
                var r = (ls.PrimaryView as Grid).Children.LastOrDefault() as Image;
                r.Source = "arrow_down.png";
            }
            else
            {
                var r = (ls.PrimaryView as Grid).Children.LastOrDefault() as Image;
                r.Source = "arrow_up.png";
            }
        }
    }
}
