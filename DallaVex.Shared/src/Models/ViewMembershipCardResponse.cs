/*
 * Adds a card image URL, a local image file location and an iOS wallet flag to
 * OperationResultStatus.
 */
namespace DallaVex.Shared.Models
{
    public class ViewMembershipCardResponse : OperationResultStatus
    {
        public string ImageUrl { get; set; }
        public string ImageFileLocation { get; set; }
        public bool iOSWallet { get; set; }
    }
}
