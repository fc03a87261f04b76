/*
 * Holds one setting entry with an id, type, value and icon. Only changes to the value notify bound
 * views; the other properties raise no change event.
 */
using System;
using System.ComponentModel;

namespace DallaVex
{
    public class Setting : INotifyPropertyChanged
    {
        string value;
        public int Id { get; set; }
        public SettingType Type { get; set; }
        public string Value { 
            get => value; 
            // Raises the notification on every assignment, even when the new value equals the old
            // one.
            set
            {
                this.value = value;
                SetPropertyChanged(nameof(Value));
            }
        }
        public string Icon { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Invokes PropertyChanged with the given name, and does nothing when no handler is
        /// subscribed.
        /// </summary>
        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
