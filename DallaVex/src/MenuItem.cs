/*
 * Holds one menu entry's text, icon, parameter, target page and command; only Name and Subtitle
 * raise PropertyChanged, so bound views refresh for those two alone.
 */
using DallaVex.Shared;
using System.ComponentModel;
using System.Windows.Input;


namespace DallaVex
{
	public class MenuItem : INotifyPropertyChanged
	{
		public string Name
        {
            get => name;
            set
            {
                // The field is written before notifying so handlers read the new value, and the
                // event fires on every set, even when the value is unchanged.
                name = value;
                SetPropertyChanged($"{nameof(Name)}");
            }
        }

        public string Subtitle
        {
            get => subtitle;
            set
            {
                subtitle = value;
                SetPropertyChanged($"{nameof(Subtitle)}");
            }
        }
		private string name;
        private string subtitle;
        public string Icon { get; set; }

		public string Parameter { get; set; }

		public AppPage Page { get; set; }

		public ICommand Command { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
