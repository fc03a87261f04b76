using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DallaVex.Shared
{
    /// <summary>
    /// Property change notification shared by models and view models. A setter raises
    /// PropertyChanged only when the new value differs from the stored one.
    /// </summary>
    public class BaseNotify : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores newValue and raises handler for propertyName; returns false, and raises nothing,
        /// when the value is unchanged.
        /// </summary>
        public static bool SetProperty<T>(PropertyChangedEventHandler handler, object sender, ref T currentValue, T newValue, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(currentValue, newValue))
                return false;

            currentValue = newValue;
            handler?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
            return true;
        }

        public bool SetPropertyChanged<T>(ref T currentValue, T newValue, [CallerMemberName] string propertyName = "")
        {
            return SetProperty(PropertyChanged, this, ref currentValue, newValue, propertyName);
        }

        public void SetPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
