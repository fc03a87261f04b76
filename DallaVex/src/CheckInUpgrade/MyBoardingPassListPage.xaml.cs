/*
 * Lists the user's saved boarding passes and reopens one when it is tapped. Initialize and
 * OnRefreshing both load the list under a HUD and set NoReservation from whether it has entries.
 * Selecting a row resets the shared check-in state and stores the PNR and passenger name in global
 * singletons. Online, it looks the booking up by PNR and last name and passes an OK result to the
 * view model or shows an error. Offline, it opens a BoardingPassPage with no lookup data, as a
 * modal on Android and pushed on iOS.
 */
using System;
using System.Collections.Generic;
using Rg.Plugins.Popup.Services;
using DallaVex.Shared;
using System.Linq;
using DallaVex.CheckInUpgrade;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json.Linq;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms.Internals;

namespace DallaVex.CheckInUpgrade
{
    public partial class MyBoardingPassListPage : MyBoardingPassListPageXaml
    {
        public MyBoardingPassListPage()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == "iOS")
            {
                this.IconImageSource = "boardingpass.png";
            }

            Initialize();
            // Initialize is async void, so the constructor reaches this line once Initialize hits
            // its first await, possibly while the list is still loading.
            MyBoardingPassListView.ItemSelected +=
                async (object source, SelectedItemChangedEventArgs args) =>
                {
                    if (args.SelectedItem != null)
                    {
                        // A fresh CheckInInfo replaces any earlier one first, so fields from a
                        // previous lookup do not carry over.
                        CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo = new CheckInInfo();
                        var boardingPass = (MyBoaringPassVO)args.SelectedItem;
                        // Clearing the selection lets the same pass be tapped again; it raises
                        // ItemSelected with null, which the null check above ignores.
                        MyBoardingPassListView.SelectedItem = null;

                        CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PNR = boardingPass.PNR;
                        CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.IsFromMyBoardingPass = true;
                        var fullName = new PersonNames()
                        {
                            FullName = boardingPass.FullName
                        };
                        // The selected-person list is replaced with a single entry that holds only
                        // the pass's full name.
                        BoardingPassGlobalVariables.GetGlobalVariablesInstance.SelectedPersonList = new List<PersonNames>()
                        {
                            fullName
                        };

                        // A null PNR is sent as an empty string, and any other PNR is upper-cased,
                        // so "abc123" becomes "ABC123"; the lookup uses the PNR check-in type with
                        // plus grade turned off.
                        var checkInRQ = new PNRLookupRQ()
                        {
                            pnr = boardingPass.PNR != null ? boardingPass.PNR.ToUpper() : "",
                            CheckInType = CheckInType.PNR,
                            lastname = boardingPass.LastName,
                            EnablePlusGrade = false
                        };
                        var service = new CheckInService(new ApiCheckInService());
                        using (new HUD())
                        {
                            // Connectivity is checked inside the HUD block, so the offline
                            // navigation also happens while the HUD is showing.
                            if (CrossConnectivity.Current.IsConnected)
                            {
                                var pnrDetail = await service.GetCheckInInformationAsync(Priority.UserInitiated, checkInRQ);
                                if (pnrDetail != null)
                                {
                                    if (pnrDetail.StatusAPI != null)
                                    {
                                        // The status is compared to the enum member's name as a
                                        // string, so "OK" must match the name exactly, including
                                        // case.
                                        if (pnrDetail.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.OK))
                                        {
                                            ViewModel.GetBoardingPass(pnrDetail);
                                        }
                                        else
                                        {
                                            // When the status is not OK, the fallbacks run in
                                            // order: the error list joined with commas (["A","B"]
                                            // gives "A,B"), then MessageAPI as an error toast,
                                            // then a generic not-OK message.
                                            if (pnrDetail.ErrorList != null && pnrDetail.ErrorList.Count > 0)
                                            {
                                                AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", pnrDetail.ErrorList));
                                            }
                                            else if (pnrDetail.MessageAPI != null)
                                            {
                                                pnrDetail.MessageAPI.ToToast(ToastNotificationType.Error);
                                            }
                                            else
                                            {
                                                AppUserFreindlyMessage.StatusNotOkMessage(null);
                                            }
                                        }
                                    }
                                    else if (pnrDetail.MessageAPI != null)
                                    {
                                        // With no status at all, a MessageAPI is still shown as an
                                        // error toast, and with neither field the null-value
                                        // message is shown.
                                        pnrDetail.MessageAPI.ToToast(ToastNotificationType.Error);
                                    }
                                    else
                                    {
                                        AppUserFreindlyMessage.NullValueMessage();
                                    }

                                }
                                else
                                {
                                    // A null response gets the same null-value message as a
                                    // response that has neither a status nor a message.
                                    AppUserFreindlyMessage.NullValueMessage();
                                }
                            }
                            else
                            {
                                // Offline, the boarding pass page is built without lookup results;
                                // only Android and iOS navigate, so on any other platform nothing
                                // is pushed.
                                var boardingPassPage = new BoardingPassPage(false, null, null);

                                if (Device.RuntimePlatform == "Android")
                                {
                                    await PageService.GetPageServiceInstance.OnPushModalAsync(boardingPassPage);
                                }
                                else if (Device.RuntimePlatform == "iOS")
                                {
                                    await PageService.GetPageServiceInstance.OnPushAsync(boardingPassPage);
                                }
                            }
                        }
                    }
                };
        }

        protected override async void Initialize()
        {
            using (new HUD())
            {
                await ViewModel.PrepareMyBoardingPassList();
                // NoReservation is true exactly when the list is empty, which requires
                // MyBoardingPassList to be non-null after PrepareMyBoardingPassList.
                ViewModel.NoReservation = ViewModel.MyBoardingPassList.Count > 0 ? false : true;
            }
        }

        public async void OnRefreshing(object sender, EventArgs e)
        {
            if (IsBusy)
            {
                return;
            }

            // The Busy scope is disposed when the block ends, even if the load throws, and
            // EndRefresh runs inside it after the HUD has been disposed.
            using (new BaseViewModel.Busy(ViewModel))
            {
                using (new HUD())
                {
                    await ViewModel.PrepareMyBoardingPassList();
                    ViewModel.NoReservation = ViewModel.MyBoardingPassList.Count > 0 ? false : true;
                }

                // EndRefresh stops the list's pull-to-refresh indicator once the reload has
                // finished.
                MyBoardingPassListView.EndRefresh();
            }
        }

        public async void FlightCheckInButton_Clicked(object source, EventArgs args)
        {
            if (IsBusy)
            {
                return;
            }

            using (new BaseViewModel.Busy(ViewModel))
            {
                // A new CheckInTabbedPage is built on every press, and the Busy scope lasts until
                // the push has completed.
                var checkInTabbedPage = new CheckInTabbedPage();
                await PageService.GetPageServiceInstance.OnPushAsync(checkInTabbedPage);
            }
        }
    }

    public partial class MyBoardingPassListPageXaml : BaseContentPage<MyBoardingPassListPageViewModel> { }
}
