using System;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking.ViewModels.Booking
{
    /// <summary>
    /// Asks whether a traveller to or from a German airport with a rail link wants the train
    /// segment; the answer goes to NeedsTrain.
    /// </summary>
    public class TrainSegmentGermanyViewModel : BaseViewModel
    {
        public Action<bool> NeedsTrain { get; set; }

        public ICommand YesCommand { get; }
        public ICommand NoCommand { get; }

        public TrainSegmentGermanyViewModel()
        {
            YesCommand = new Command(() => Answer(true));
            NoCommand = new Command(() => Answer(false));
        }

        void Answer(bool needsTrain)
        {
            try
            {
                NeedsTrain?.Invoke(needsTrain);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }
}
