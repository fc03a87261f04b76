/*
 * Address update request for one passenger. Both address lists start empty rather than null, and
 * applyToAll and applyToInfant default to false.
 */
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class DocumentsAddressRQ
    {
        public DocumentsAddressRQ()
        {
            address = new List<Address>();
            infantAddress = new List<Address>();
        }

        public string passengerId { get; set; }
        public bool applyToAll { get; set; }
        public bool applyToInfant { get; set; }
        public List<Address> address { get; set; }
        public List<Address> infantAddress { get; set; }
    }
}
