/*
 * Request carrying only a FlyerID; it does not derive from CommonBOReq.
 */
namespace DallaVex.Shared
{
    public class MemberFetchRequest
    {
        public string FlyerID { get; set; }
    }
}
