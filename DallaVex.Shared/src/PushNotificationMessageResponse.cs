/*
 * Cached notification entry. NotificationMessage matches and updates entries by Id.
 */
namespace DallaVex.Shared
{
    public class PushNotificationMessageResponse: OperationResult
    {
            public string Instruction { get; set; }
            public bool IsMessageHtml { get; set; }
            public string Id { get; set; }
    }
}
