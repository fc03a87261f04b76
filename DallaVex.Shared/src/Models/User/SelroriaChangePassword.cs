/*
 * Carries a flyer ID with the current, new and confirmation passwords; nothing here checks that
 * they match.
 */
namespace DallaVex.Shared.Models.User
{
    public class SelroriaChangePassword
        {
        public string FlyerID { get; set; }
        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }
        public string ConfirmPassword { get; set; }
    }
}
