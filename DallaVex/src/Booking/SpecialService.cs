/*
 * One special service choice: a code, a name, an English name and a display label.
 */
namespace DallaVex.Booking
{
    public class SpecialService
    {
        public string Code { get; set; }

        public string Name { get; set; }
        public string NameEN { get; set; }

        public string Label { get; set; }
    }
}
