/*
 * Weight category and fiscal code for one passenger, all held as strings.
 */
namespace DallaVex.CheckInUpgrade
{
    public class DocumentsWeightCategoryRQ
    {
        public string weightCategory { get; set; }
        public string passengerId { get; set; }
        public string fiscalCode { get; set; }

    }
}
