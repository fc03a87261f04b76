namespace DallaVex.Shared {
    public partial class Resources {
        
        public static string WhoWhouldYouLikeToCkeckIn {
            get {
                return ResourceManager.GetString("WhoWhouldYouLikeToCkeckIn", resourceCulture);
            }
        }
        
        public static string WorkingHours {
            get {
                return ResourceManager.GetString("WorkingHours", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToReceiveMoreInformationAboutSpecialOffersRaldaVel {
            get {
                return ResourceManager.GetString("WouldYouLikeToReceiveMoreInformationAboutSpecialOffersRaldaVel", resourceCulture);
            }
        }
        
        public static string Year {
            get {
                return ResourceManager.GetString("Year", resourceCulture);
            }
        }
        
        public static string Year_Star {
            get {
                return ResourceManager.GetString("Year_Star", resourceCulture);
            }
        }
        
        public static string YearIsRequired {
            get {
                return ResourceManager.GetString("YearIsRequired", resourceCulture);
            }
        }
        
        public static string YearMustBe12Plus {
            get {
                return ResourceManager.GetString("YearMustBe12Plus", resourceCulture);
            }
        }
        
        public static string Years2To11 {
            get {
                return ResourceManager.GetString("Years2To11", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string YesIHoldOneOfTheDocuments {
            get {
                return ResourceManager.GetString("YesIHoldOneOfTheDocuments", resourceCulture);
            }
        }
        
        public static string Yesterday {
            get {
                return ResourceManager.GetString("Yesterday", resourceCulture);
            }
        }
        
        public static string YouAreNotLoggedInAccessIsDeniedForUnauthenticatedUser {
            get {
                return ResourceManager.GetString("YouAreNotLoggedInAccessIsDeniedForUnauthenticatedUser", resourceCulture);
            }
        }
        
        public static string YouAreOffline {
            get {
                return ResourceManager.GetString("YouAreOffline", resourceCulture);
            }
        }
        
        public static string YouAreSuccessfullyLoggedOut {
            get {
                return ResourceManager.GetString("YouAreSuccessfullyLoggedOut", resourceCulture);
            }
        }
        
        public static string YouAreUsingOutDatedAppVersionInfo {
            get {
                return ResourceManager.GetString("YouAreUsingOutDatedAppVersionInfo", resourceCulture);
            }
        }
        
        public static string YouAreUsingOutDatedAppVersionWarning {
            get {
                return ResourceManager.GetString("YouAreUsingOutDatedAppVersionWarning", resourceCulture);
            }
        }
        
        public static string YouCanBookForTheFacilitiesIfYouAre {
            get {
                return ResourceManager.GetString("YouCanBookForTheFacilitiesIfYouAre", resourceCulture);
            }
        }
        
        public static string YouCanBuyTheMilesYouNeed {
            get {
                return ResourceManager.GetString("YouCanBuyTheMilesYouNeed", resourceCulture);
            }
        }
        
        public static string YouCanFindOtherAirlineBookingReferencesOnYourReservationEmailSent {
            get {
                return ResourceManager.GetString("YouCanFindOtherAirlineBookingReferencesOnYourReservationEmailSent", resourceCulture);
            }
        }
        
        public static string YouCanNavigateThroughTheDishes {
            get {
                return ResourceManager.GetString("YouCanNavigateThroughTheDishes", resourceCulture);
            }
        }
        
        public static string YouCanNotAddMoreThan6Destinations {
            get {
                return ResourceManager.GetString("YouCanNotAddMoreThan6Destinations", resourceCulture);
            }
        }
        
        public static string YouCanNotChangePassengerInfoForPastReservation {
            get {
                return ResourceManager.GetString("YouCanNotChangePassengerInfoForPastReservation", resourceCulture);
            }
        }
        
        public static string YouCannotRemoveTheBundle {
            get {
                return ResourceManager.GetString("YouCannotRemoveTheBundle", resourceCulture);
            }
        }
        
        public static string YouCanPayTheRestWithTheFollowingPaymentOptions {
            get {
                return ResourceManager.GetString("YouCanPayTheRestWithTheFollowingPaymentOptions", resourceCulture);
            }
        }
        
        public static string YouCanProceedToBookingBySelectingDate {
            get {
                return ResourceManager.GetString("YouCanProceedToBookingBySelectingDate", resourceCulture);
            }
        }
        
        public static string YouCanRequestToChangeYourTravel {
            get {
                return ResourceManager.GetString("YouCanRequestToChangeYourTravel", resourceCulture);
            }
        }
        
        public static string YouCanReserveSeatPremiumOrFree {
            get {
                return ResourceManager.GetString("YouCanReserveSeatPremiumOrFree", resourceCulture);
            }
        }
        
        public static string YouCanSelectAMaximumOf6Destinations {
            get {
                return ResourceManager.GetString("YouCanSelectAMaximumOf6Destinations", resourceCulture);
            }
        }
        
        public static string Youcanstillearnmilesforflightsalreadytaken {
            get {
                return ResourceManager.GetString("Youcanstillearnmilesforflightsalreadytaken", resourceCulture);
            }
        }
        
        public static string YoucantaddFFPforinfant {
            get {
                return ResourceManager.GetString("YoucantaddFFPforinfant", resourceCulture);
            }
        }
        
        public static string YouCantChangeSeatForThePastReservation {
            get {
                return ResourceManager.GetString("YouCantChangeSeatForThePastReservation", resourceCulture);
            }
        }
        
        public static string YouDontHaveEnoughMilesForTheUpgrade {
            get {
                return ResourceManager.GetString("YouDontHaveEnoughMilesForTheUpgrade", resourceCulture);
            }
        }
        
        public static string YouHaveAnInternationalFlightByRaldaVel {
            get {
                return ResourceManager.GetString("YouHaveAnInternationalFlightByRaldaVel", resourceCulture);
            }
        }
        
        public static string YouHaveAProofOfResidenceInEthiopia {
            get {
                return ResourceManager.GetString("YouHaveAProofOfResidenceInEthiopia", resourceCulture);
            }
        }
        
        public static string YouHaveMadeNoChangeOnTheSegment {
            get {
                return ResourceManager.GetString("YouHaveMadeNoChangeOnTheSegment", resourceCulture);
            }
        }
        
        public static string YouHaveMadeNoChangeOnTheSegmentWantToContinue {
            get {
                return ResourceManager.GetString("YouHaveMadeNoChangeOnTheSegmentWantToContinue", resourceCulture);
            }
        }
        
        public static string YouHaveNoRecentlySavedProfile {
            get {
                return ResourceManager.GetString("YouHaveNoRecentlySavedProfile", resourceCulture);
            }
        }
        
        public static string YouHaveNoRecentSearchesToDisplay {
            get {
                return ResourceManager.GetString("YouHaveNoRecentSearchesToDisplay", resourceCulture);
            }
        }
        
        public static string YouHaveNowAWorldOfOpportunitiesInFrontOfYouToEarnMilesBookNow {
            get {
                return ResourceManager.GetString("YouHaveNowAWorldOfOpportunitiesInFrontOfYouToEarnMilesBookNow", resourceCulture);
            }
        }
        
        public static string YouHaveSuccessfullyEnrolledForTheSelroRiaProgram {
            get {
                return ResourceManager.GetString("YouHaveSuccessfullyEnrolledForTheSelroRiaProgram", resourceCulture);
            }
        }
        
        public static string YouHaveTheRightToWithDrawYourConsentAtAnyTime {
            get {
                return ResourceManager.GetString("YouHaveTheRightToWithDrawYourConsentAtAnyTime", resourceCulture);
            }
        }
        
        public static string YouHaveToCheckInFrist {
            get {
                return ResourceManager.GetString("YouHaveToCheckInFrist", resourceCulture);
            }
        }
        
        public static string YouMustLoginToBookWithMiles {
            get {
                return ResourceManager.GetString("YouMustLoginToBookWithMiles", resourceCulture);
            }
        }
        
        public static string YourAccountIsAttachedWithThisBooking {
            get {
                return ResourceManager.GetString("YourAccountIsAttachedWithThisBooking", resourceCulture);
            }
        }
        
        public static string YourAccountIsAttachedWithThisReservationToMakeRedemptionBooking {
            get {
                return ResourceManager.GetString("YourAccountIsAttachedWithThisReservationToMakeRedemptionBooking", resourceCulture);
            }
        }
        
        public static string YourAppLanguageWillBeChanged {
            get {
                return ResourceManager.GetString("YourAppLanguageWillBeChanged", resourceCulture);
            }
        }
        
        public static string YourAppWillBeChangedDeploymentEnvironment {
            get {
                return ResourceManager.GetString("YourAppWillBeChangedDeploymentEnvironment", resourceCulture);
            }
        }
        
        public static string YourBalanceIsInsuffient {
            get {
                return ResourceManager.GetString("YourBalanceIsInsuffient", resourceCulture);
            }
        }
        
        public static string YourBalanceIsSuffient {
            get {
                return ResourceManager.GetString("YourBalanceIsSuffient", resourceCulture);
            }
        }
        
        public static string YourBoardingPassWillBeSentToYourEmailUpOnSuccessfulCheckIn {
            get {
                return ResourceManager.GetString("YourBoardingPassWillBeSentToYourEmailUpOnSuccessfulCheckIn", resourceCulture);
            }
        }
        
        public static string YourBookingDoesntQulifiyAddisTransfer {
            get {
                return ResourceManager.GetString("YourBookingDoesntQulifiyAddisTransfer", resourceCulture);
            }
        }
        
        public static string YourBookingHasBeenReserved {
            get {
                return ResourceManager.GetString("YourBookingHasBeenReserved", resourceCulture);
            }
        }
        
        public static string YourBookingHasBeenReservedPNR {
            get {
                return ResourceManager.GetString("YourBookingHasBeenReservedPNR", resourceCulture);
            }
        }
        
        public static string YourBookingIsConfirmed {
            get {
                return ResourceManager.GetString("YourBookingIsConfirmed", resourceCulture);
            }
        }
        
        public static string YourbookingqualifiesforAddisTransfer {
            get {
                return ResourceManager.GetString("YourbookingqualifiesforAddisTransfer", resourceCulture);
            }
        }
        
        public static string YourbookingqualifiesforAddisTransferClickontheGetvoucherbuttontogetyourHotelandevisavoucher {
            get {
                return ResourceManager.GetString("YourbookingqualifiesforAddisTransferClickontheGetvoucherbuttontogetyourHotelandevisavo" +
                        "ucher", resourceCulture);
            }
        }
        
        public static string YourContactDetail {
            get {
                return ResourceManager.GetString("YourContactDetail", resourceCulture);
            }
        }
        
        public static string YourCurrentBalanceIs {
            get {
                return ResourceManager.GetString("YourCurrentBalanceIs", resourceCulture);
            }
        }
        
        public static string YourExchangeRequestSubmittedWithCaseID {
            get {
                return ResourceManager.GetString("YourExchangeRequestSubmittedWithCaseID", resourceCulture);
            }
        }
        
        public static string YourFlightIsDomesticNotEligibleForHotelandEvisa {
            get {
                return ResourceManager.GetString("YourFlightIsDomesticNotEligibleForHotelandEvisa", resourceCulture);
            }
        }
        
        public static string YourFlightIsEligibleWouldYouLikeToContinue {
            get {
                return ResourceManager.GetString("YourFlightIsEligibleWouldYouLikeToContinue", resourceCulture);
            }
        }
        
        public static string YourLoungeSelectionIsConfirmed {
            get {
                return ResourceManager.GetString("YourLoungeSelectionIsConfirmed", resourceCulture);
            }
        }
        
        public static string YourLoungeSelectionIsSuccessful {
            get {
                return ResourceManager.GetString("YourLoungeSelectionIsSuccessful", resourceCulture);
            }
        }
        
        public static string YourMealSelectionIsConfirmed {
            get {
                return ResourceManager.GetString("YourMealSelectionIsConfirmed", resourceCulture);
            }
        }
        
        public static string YourMembershipIDIs {
            get {
                return ResourceManager.GetString("YourMembershipIDIs", resourceCulture);
            }
        }
        
        public static string YourPaymentDetails {
            get {
                return ResourceManager.GetString("YourPaymentDetails", resourceCulture);
            }
        }
        
        public static string YourPersonalDetail {
            get {
                return ResourceManager.GetString("YourPersonalDetail", resourceCulture);
            }
        }
        
        public static string YourPersonalDetial {
            get {
                return ResourceManager.GetString("YourPersonalDetial", resourceCulture);
            }
        }
        
        public static string YourPhoneRunsOutOfMemory {
            get {
                return ResourceManager.GetString("YourPhoneRunsOutOfMemory", resourceCulture);
            }
        }
        
        public static string YourPinIsSucessfullyResetd {
            get {
                return ResourceManager.GetString("YourPinIsSucessfullyResetd", resourceCulture);
            }
        }
        
        public static string YourPINMustBeFourCharacter {
            get {
                return ResourceManager.GetString("YourPINMustBeFourCharacter", resourceCulture);
            }
        }
        
        public static string YourRefundRequestSubmittedWithCaseID {
            get {
                return ResourceManager.GetString("YourRefundRequestSubmittedWithCaseID", resourceCulture);
            }
        }
        
        public static string YourReservationCodeIs {
            get {
                return ResourceManager.GetString("YourReservationCodeIs", resourceCulture);
            }
        }
        
        public static string YourSeatHasBeenReserved {
            get {
                return ResourceManager.GetString("YourSeatHasBeenReserved", resourceCulture);
            }
        }
        
        public static string YourSelection {
            get {
                return ResourceManager.GetString("YourSelection", resourceCulture);
            }
        }
        
        public static string YourSessionHasExpired {
            get {
                return ResourceManager.GetString("YourSessionHasExpired", resourceCulture);
            }
        }
        
        public static string YourSessionHasExpiredPleaseLoginToViewYourTrip {
            get {
                return ResourceManager.GetString("YourSessionHasExpiredPleaseLoginToViewYourTrip", resourceCulture);
            }
        }
        
        public static string YourSubscriptionHasBeenConfirmed {
            get {
                return ResourceManager.GetString("YourSubscriptionHasBeenConfirmed", resourceCulture);
            }
        }
        
        public static string YourTicketNumberIs13DigitNumber {
            get {
                return ResourceManager.GetString("YourTicketNumberIs13DigitNumber", resourceCulture);
            }
        }
        
        public static string YourYearToDateStatus {
            get {
                return ResourceManager.GetString("YourYearToDateStatus", resourceCulture);
            }
        }
        
        public static string YouShouldNotCarryHazardousMaterials {
            get {
                return ResourceManager.GetString("YouShouldNotCarryHazardousMaterials", resourceCulture);
            }
        }
        
        public static string YouWillBeRedirectedToHomePage {
            get {
                return ResourceManager.GetString("YouWillBeRedirectedToHomePage", resourceCulture);
            }
        }
        
        public static string YouWillLossAllSavedProfiles {
            get {
                return ResourceManager.GetString("YouWillLossAllSavedProfiles", resourceCulture);
            }
        }
        
        public static string YouWillLossRecentlySearchedFlights {
            get {
                return ResourceManager.GetString("YouWillLossRecentlySearchedFlights", resourceCulture);
            }
        }
        
        public static string YouWillReceiveANotificationWhenItIsYourTurn {
            get {
                return ResourceManager.GetString("YouWillReceiveANotificationWhenItIsYourTurn", resourceCulture);
            }
        }
        
        public static string YouWillReceiveEmailsFromRaldaVelRegarding {
            get {
                return ResourceManager.GetString("YouWillReceiveEmailsFromRaldaVelRegarding", resourceCulture);
            }
        }
        
        public static string YouWillReceiveEmailsFromVeldeFenRegarding {
            get {
                return ResourceManager.GetString("YouWillReceiveEmailsFromVeldeFenRegarding", resourceCulture);
            }
        }
        
        public static string YouWillReceiveTextMessageFromRaldaVelInSomeSpecialOccasionsRegarding {
            get {
                return ResourceManager.GetString("YouWillReceiveTextMessageFromRaldaVelInSomeSpecialOccasionsRegarding", resourceCulture);
            }
        }
        
        public static string ZipCode {
            get {
                return ResourceManager.GetString("ZipCode", resourceCulture);
            }
        }
        
        public static string ZipCode_Star {
            get {
                return ResourceManager.GetString("ZipCode_Star", resourceCulture);
            }
        }
        
        public static string ZipCodeIsRequired {
            get {
                return ResourceManager.GetString("ZipCodeIsRequired", resourceCulture);
            }
        }
        
        public static string Zone {
            get {
                return ResourceManager.GetString("Zone", resourceCulture);
            }
        }
        
        public static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        public static string Zone_Colon {
            get {
                return ResourceManager.GetString("Zone_Colon", resourceCulture);
            }
        }
    }
}
