/*
 * Shows error messages to the user as toasts. Each static method picks a localized Resources
 * string and passes it to ToToast with the Error type. StatusNotOkMessage shows the given message
 * when it has text, and Message simply forwards to it. The other methods take no input; each maps
 * one failure kind (bad request, unknown, server, network, unauthorized, missing airport) to its
 * fixed text, and several of them share the generic try-again text.
 */
namespace DallaVex.Shared
{
    public class AppUserFreindlyMessage
    {
        public static void NullValueMessage()
        {
            Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
        }

        public static void StatusNotOkMessage(string message)
        {
            // A null or empty server message would give a blank toast, so the generic try-again
            // text is shown in its place.
            if (!string.IsNullOrEmpty(message))
            {
                message.ToToast(ToastNotificationType.Error);
            }
            else
            {
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
            }
        }

        public static void Message(string message)
        {
            StatusNotOkMessage(message);
        }

        public static void UnableToGetAirportInformation()
        {
            Resources.NoAirportFound.ToToast(ToastNotificationType.Error);
        }

        public static void BadRequestMessage()
        {
            Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
        }

        public static void UnknownErrorMessage()
        {
            Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
        }

        public static void ServerErrorMessage()
        {
            Resources.ServerUnreachablePleaseTryAgain.ToToast(ToastNotificationType.Error);
        }


        public static void NetworErrorMessage()
        {
            Resources.SorryWeCantSeemToConnectPleaseCheckYourConnectionAndTryAgain.ToToast(ToastNotificationType.Error);
        }

        public static void UnauthorizedAccessErrorMessage()
        {
            Resources.YouAreNotLoggedInAccessIsDeniedForUnauthenticatedUser.ToToast(ToastNotificationType.Error);
        }
    }
}
