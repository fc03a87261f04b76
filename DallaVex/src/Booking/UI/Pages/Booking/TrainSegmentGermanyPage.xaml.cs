/*
 * Page for a train segment that passes a caller-supplied callback to its view model before
 * building the XAML tree; the empty class below closes the generic base page over that view model
 * type.
 */
using System;
using DallaVex.Booking.ViewModels.Booking;
using DallaVex.Shared;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking.UI.Pages.Booking
{
    public partial class TrainSegmentGermanyPage : TrainSegmentGermanyPageXaml
    {
        public TrainSegmentGermanyPage(Action<bool> needsTrain)
        {
            // ViewModel is used before InitializeComponent, so the base page must already have
            // created it by the time this constructor body runs.
            ViewModel.NeedsTrain = needsTrain;
            InitializeComponent();
        }
    }

    public class TrainSegmentGermanyPageXaml : BaseContentPage<TrainSegmentGermanyViewModel>
    {
    }
}
