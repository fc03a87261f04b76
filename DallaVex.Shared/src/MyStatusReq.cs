/*
 * Status request that adds nothing to the FlyerID inherited from CommonBOReq.
 */
namespace DallaVex.Shared
{
    public class MyStatusReq : CommonBOReq
    {
        
    }
}
