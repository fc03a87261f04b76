namespace DallaVex.Shared
{
    using System;
    using System.Globalization;
    using Xamarin.Forms;

    /// <summary>
    /// Shows a bound text in upper case (XAML key toUpperCase).
    /// </summary>
    public class ToUpperCase : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value?.ToString()?.ToUpper(culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => value;
    }

    /// <summary>
    /// Negates a bound bool (XAML key isNot).
    /// </summary>
    public class BooleanNot : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => !(value is bool b && b);
    }

    /// <summary>
    /// Rounds a bound amount up to a whole unit, as the app's other amounts (XAML key roundUp).
    /// </summary>
    public class RoundUp : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is double amount ? Math.Ceiling(amount) : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => value;
    }
}
