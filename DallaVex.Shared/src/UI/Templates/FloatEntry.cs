/*
 * Ties an Entry to the validation errors of one view-model property. When the binding context
 * changes it moves its ErrorsChanged subscription to the new INotifyDataErrorInfo source. On a
 * matching change it raises change notices for ErrorMessage and HasError, which are computed on
 * every read.
 */
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace DallaVex.Shared.UI.Templates
{
    /// <summary>
    /// An Entry that knows the view-model property it edits (BindingPathName) and reads that
    /// property's validation errors from the view model (INotifyDataErrorInfo).
    /// </summary>
    public class FloatEntry : Entry, IControlValidation
    {
        public static readonly BindableProperty BindingPathNameProperty =
            BindableProperty.Create(nameof(BindingPathName), typeof(string), typeof(FloatEntry), null);

        public static readonly BindableProperty ShowErrorMessageProperty =
            BindableProperty.Create(nameof(ShowErrorMessage), typeof(bool), typeof(FloatEntry), false);

        public string BindingPathName
        {
            get => (string)GetValue(BindingPathNameProperty);
            set => SetValue(BindingPathNameProperty, value);
        }

        public bool ShowErrorMessage
        {
            get => (bool)GetValue(ShowErrorMessageProperty);
            set => SetValue(ShowErrorMessageProperty, value);
        }

        /// <summary>
        /// Evaluated on each read: the first error of BindingPathName, or null when the context
        /// does not report errors or there are none.
        /// </summary>
        public string ErrorMessage =>
            (BindingContext as INotifyDataErrorInfo)?.GetErrors(BindingPathName)?.Cast<object>().FirstOrDefault()?.ToString();

        /// <summary>
        /// Derived from ErrorMessage, so it ignores ShowErrorMessage.
        /// </summary>
        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);

        INotifyDataErrorInfo errorSource;

        // A label bound to ErrorMessage follows the view model's checks of BindingPathName.
        protected override void OnBindingContextChanged()
        {
            // Detaches from the previous view model before switching, so one source never calls
            // into this entry after it has been replaced.
            if (errorSource != null)
                errorSource.ErrorsChanged -= OnErrorsChanged;
            errorSource = BindingContext as INotifyDataErrorInfo;
            if (errorSource != null)
                errorSource.ErrorsChanged += OnErrorsChanged;
            base.OnBindingContextChanged();
        }

        void OnErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            // Only an exact name match passes; a whole-object notice (null or empty PropertyName)
            // is ignored here.
            if (e.PropertyName != BindingPathName)
                return;
            // Both are raised because HasError is computed from ErrorMessage.
            OnPropertyChanged(nameof(ErrorMessage));
            OnPropertyChanged(nameof(HasError));
        }
    }
}
