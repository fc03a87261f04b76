/*
 * The shared OperationResult plus the list of titles returned by the service.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class TitlesResponse : OperationResult
    {
        public List<Title> lstTitleDetail { get; set; }
    }

}
