/*
 * Asks to initialize seats for a reservation, giving its PNR, a last name and an MTOType.
 */
using DallaVex.Shared;

namespace DallaVex.Shared
{
    public class InitializeSeatsMTORequest
    {
        public string PNR { get; set; }
        public string LastName { get; set; }
        public MTOType MTOType { get; set; }
    }
}
