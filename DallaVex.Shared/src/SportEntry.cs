/*
 * An Entry that follows validation errors for one view-model property. When the binding context
 * changes, it unsubscribes from the old INotifyDataErrorInfo source and subscribes to the new one.
 * Whenever the context, the property name or that property's errors change, it recomputes
 * ErrorMessage and HasError from the first error reported. HasBorder, XAlign and Font are only
 * stored here for the renderer.
 */
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    /// <summary>
    /// A form entry: an Entry that shows the view model's validation error
    /// of the property named by BindingPathName (HasError, ErrorMessage), with an optional border
    /// and text alignment (drawn by the platform renderer).
    /// </summary>
    public class SportEntry : Entry
    {
        public static readonly BindableProperty HasBorderProperty = BindableProperty.Create(nameof(HasBorder), typeof(bool), typeof(SportEntry), false);
        public static readonly BindableProperty ShowErrorMessageProperty = BindableProperty.Create(nameof(ShowErrorMessage), typeof(bool), typeof(SportEntry), false);
        /// <summary>
        /// Changing the watched property name re-reads its errors at once, so the shown error never
        /// belongs to the previous name.
        /// </summary>
        public static readonly BindableProperty BindingPathNameProperty = BindableProperty.Create(nameof(BindingPathName), typeof(string), typeof(SportEntry), null, propertyChanged: (b, o, n) => ((SportEntry)b).RefreshError());
        /// <summary>
        /// HasError and ErrorMessage are outputs written by RefreshError; values bound into them
        /// are overwritten on the next refresh.
        /// </summary>
        public static readonly BindableProperty HasErrorProperty = BindableProperty.Create(nameof(HasError), typeof(bool), typeof(SportEntry), false);
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(SportEntry), null);
        public static readonly BindableProperty XAlignProperty = BindableProperty.Create(nameof(XAlign), typeof(TextAlignment), typeof(SportEntry), TextAlignment.Start);
        public static readonly BindableProperty FontProperty = BindableProperty.Create(nameof(Font), typeof(Font), typeof(SportEntry), Font.Default);

        /// <summary>
        /// Remembers the source that was subscribed to, so the handler can be detached from that
        /// same object when the context changes.
        /// </summary>
        INotifyDataErrorInfo errorSource;

        public bool HasBorder { get => (bool)GetValue(HasBorderProperty); set => SetValue(HasBorderProperty, value); }
        public bool ShowErrorMessage { get => (bool)GetValue(ShowErrorMessageProperty); set => SetValue(ShowErrorMessageProperty, value); }
        public string BindingPathName { get => (string)GetValue(BindingPathNameProperty); set => SetValue(BindingPathNameProperty, value); }
        public bool HasError { get => (bool)GetValue(HasErrorProperty); set => SetValue(HasErrorProperty, value); }
        public string ErrorMessage { get => (string)GetValue(ErrorMessageProperty); set => SetValue(ErrorMessageProperty, value); }
        public TextAlignment XAlign { get => (TextAlignment)GetValue(XAlignProperty); set => SetValue(XAlignProperty, value); }
        public Font Font { get => (Font)GetValue(FontProperty); set => SetValue(FontProperty, value); }

        /// <summary>
        /// The old source is detached before the new one is attached, so a replaced view model no
        /// longer raises refreshes here.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (errorSource != null)
                errorSource.ErrorsChanged -= OnErrorsChanged;
            errorSource = BindingContext as INotifyDataErrorInfo;
            if (errorSource != null)
                errorSource.ErrorsChanged += OnErrorsChanged;
            RefreshError();
        }

        void OnErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            // An empty or null PropertyName reports errors for the whole object, so it also
            // triggers a refresh.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == BindingPathName)
                RefreshError();
        }

        void RefreshError()
        {
            // Takes only the first error for the property. It is null when the name is empty, the
            // context does not report errors, or the list is empty.
            var first = string.IsNullOrEmpty(BindingPathName) ? null : errorSource?.GetErrors(BindingPathName)?.Cast<object>().FirstOrDefault();
            ErrorMessage = first?.ToString();
            // ErrorMessage is set even when ShowErrorMessage is false; only HasError is held back
            // in that case.
            HasError = ShowErrorMessage && first != null;
        }
    }
}
