/*
 * Frequent flyer details to add for one passenger, all held as text.
 */
namespace DallaVex.CheckInUpgrade
{
    public class DocumentsFrequentFlyerRQ
    {
        public string passengerId { get; set; }
        public string airline { get; set; }
        public string number { get; set; }
    }
}
