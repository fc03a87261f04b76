/*
 * Says whether an instant upgrade is allowed, why it is refused if not, and its cash and points
 * amounts.
 */
namespace DallaVex.Shared
{
    public class InstantUpgrade
    {
        public bool eligible { get; set; }
        public string ineligibleReason { get; set; }
        public string amount { get; set; }
        public string pointsAmount { get; set; }
    }
}
