/*
 * Bag limits held as whole numbers, in both pounds and kilograms.
 */
namespace DallaVex.Booking.Models.Ancillary
{
    public class BagCharacteristics
    {
        public int POUNDS { get; set; }
        public int KILOGRAMS { get; set; }
    }
}
