using System;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// The documents of the passengers being checked in: rows that still need data open the
    /// document form; Check in sends them (CK Update/DocumentV2) and then shows the boarding pass
    /// or the payment for extras.
    /// </summary>
    public partial class PassengerListPage : PassengerListPageXaml
    {
        /// <summary>
        /// True when no selected passenger has an open eligibility reason, so check-in can go
        /// ahead without a document update.
        /// </summary>
        public bool CanCheckInWithoutDocuments { get; }

        public PassengerListPage(bool canCheckInWithoutDocuments)
        {
            CanCheckInWithoutDocuments = canCheckInWithoutDocuments;
            InitializeComponent();
            ViewModel.PreparePassengerListViewModel();
        }

        void CheckInButton_Clicked(object sender, EventArgs e)
        {
            if (ViewModel.IsBusy)
                return;
            try
            {
                if (CanCheckInWithoutDocuments)
                {
                    new DocumentUpdate().CheckinWithoutDocUpdate();
                }
                else
                {
                    ViewModel.CheckInButtonCommand.Execute(null);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }

    public partial class PassengerListPageXaml : BaseContentPage<PassengerListViewModel> { }
}
