/*
 * Declares one segmented-control option whose Text is a bindable property, so XAML bindings and
 * styles can set it.
 */
using Xamarin.Forms;

namespace DallaVex
{
    /// <summary>
    /// One option of a SegmentedControl: its text.
    /// </summary>
    public class SegmentedControlOption : View
    {
        /// <summary>
        /// The empty-string default means Text reads as empty, not null, until something assigns
        /// it.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(SegmentedControlOption), string.Empty);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
