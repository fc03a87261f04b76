/*
 * Carries one notification's sequence number, text, time, type, image, titles, details, link and
 * airport code; only IsImageCached raises PropertyChanged, so a bound view sees changes to that
 * flag alone.
 */
using System;
using System.ComponentModel;


namespace DallaVex
{
    public class Notification : INotifyPropertyChanged
    {
        public int Seq { get; set; }

        public string Text { get; set; }

        public DateTime Time { get; set; }

        public string Type { get; set; }

        public string Image { get; set; }

        public string Title { get; set; }

        public string SubTitle { get; set; }

        public string Details { get; set; }

        public string Uri { get; set; }

        public string AirportCode { get; set; }

		public bool IsImageCached
		{
			get => isImageCached;
			set
			{
				// The flag is stored before notifying so handlers read the new value, and the
				// event fires on every set, even when the value is unchanged.
				isImageCached = value;
				SetPropertyChanged($"{nameof(IsImageCached)}");
			}
		}

		bool isImageCached;
        public event PropertyChangedEventHandler PropertyChanged;

        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
