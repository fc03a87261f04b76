/*
 * Sets up the membership card page from a response. The constructor passes the response and image
 * location to the view model and loads the card image when ImageUrl is set. It then chooses save
 * buttons by platform: Android keeps the GPay and gallery buttons. iOS shows either the wallet
 * button or the iOS gallery button, depending on whether PassKit is available. Any exception
 * during setup is logged with the namespace-qualified type name.
 */
using System;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared.Models;
using DallaVex.Booking;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public partial class ViewDigitalMembershipCardPage : ViewDigitalMembershipCardPageXaml
    {
        public ViewDigitalMembershipCardPage(ViewMembershipCardResponse viewMembershipCardResponse, bool isCountrySupported)
        {
            try
            {
                InitializeComponent();
                IFileSystem iFileSystem = DependencyService.Get<IFileSystem>();
                ViewModel.viewMembershipCardResponse = viewMembershipCardResponse;
                if (viewMembershipCardResponse?.ImageUrl != null)
                {
                    Uri url = new Uri(viewMembershipCardResponse.ImageUrl);
                    ImageLoding.Source = ImageSource.FromUri(url);
                    ViewModel._imageSourceLocation = url;
                }
                ViewModel._saveToWallet = viewMembershipCardResponse.iOSWallet;
                SaveToGPayButton.IsVisible = true;
                SaveToGalleryButton.IsVisible = true;
                // Exactly one of these two is visible at this point. The platform checks below
                // then hide both on Android, and hide the GPay and gallery buttons on iOS.
                SaveToGalleryiOS.IsVisible = !iFileSystem.IsPasskitAvalble();
                SaveToWallet.IsVisible = iFileSystem.IsPasskitAvalble();
                if (Device.RuntimePlatform == "Android")
                {
                    SaveToGalleryiOS.IsVisible = false;
                    SaveToWallet.IsVisible = false;
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    SaveToGPayButton.IsVisible = false;
                    SaveToGalleryButton.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().Namespace + "." + GetType().FullName);
            }
        }
    }
}
