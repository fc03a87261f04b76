/*
 * Holds one passenger's id, first, last and full name, and a label string.
 */
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade {
    public class CheckInPassenger {

        public int Id { get; set; }
        public string PassengerId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public string Label { get; set; }
    }
}
