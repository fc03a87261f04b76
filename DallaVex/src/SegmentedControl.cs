/*
 * A Xamarin.Forms view that keeps its options in Children and holds a selected value, raising
 * ValueChanged on every assignment to SelectedValue.
 */
using Xamarin.Forms;

namespace DallaVex
{
    public class SegmentedControl : View, IViewContainer<SegmentedControlOption>
    {

        public delegate void ValueChangedEventHandler(object sender, System.EventArgs e);

        private string selectedValue;

        public System.Collections.Generic.IList<SegmentedControlOption> Children { get; set; }

        public SegmentedControl()
        {
            Children = new System.Collections.Generic.List<SegmentedControlOption>();
        }

        public event ValueChangedEventHandler ValueChanged = null;

        public string SelectedValue
        {
            get { return selectedValue; }
            set
            {
                // There is no equality check, so reassigning the same value still notifies; with
                // no subscribers nothing is raised.
                selectedValue = value;
                ValueChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }
    }
}
