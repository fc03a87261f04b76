/*
 * Residence or destination address kind; value 0 has no name.
 */
namespace DallaVex.CheckInUpgrade
{
    public enum AddressType
    {
        Residence = 1,
        Destination = 2
    }
}
