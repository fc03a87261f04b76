/*
 * Base request carrying the FlyerID that derived requests such as ActivityReq and MyStatusReq
 * inherit.
 */
namespace DallaVex.Shared
{
    public class CommonBOReq
    {
        public string FlyerID { get; set; }
    }
}
