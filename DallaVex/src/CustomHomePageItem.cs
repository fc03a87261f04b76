/*
 * Extends a home page item with a bindable tap command, so a view bound to ItemTappedCommand is
 * told through PropertyChanged when the command is replaced.
 */
using System.Windows.Input;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DallaVex.Shared;

namespace DallaVex
{
    public class CustomHomePageItem : HomePageItem, INotifyPropertyChanged
	{
        public ICommand ItemTappedCommand
        {
            get => itemTappedCommand;
            // CallerMemberName supplies "ItemTappedCommand" as the property name, so this setter
            // passes only the backing field and the new value.
            set => SetPropertyChanged(ref itemTappedCommand, value);
        }
		ICommand itemTappedCommand;

        public event PropertyChangedEventHandler PropertyChanged;

        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Passes the event, this instance, the field by reference and the name to
        /// BaseNotify.SetProperty and returns its result unchanged.
        /// </summary>
        public bool SetPropertyChanged<T>(ref T currentValue, T newValue, [CallerMemberName] string propertyName = "")
        {
            return BaseNotify.SetProperty(PropertyChanged, this, ref currentValue, newValue, propertyName);
        }
    }
}
