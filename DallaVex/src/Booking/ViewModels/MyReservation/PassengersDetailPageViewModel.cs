/*
 * Builds the per-passenger document list shown on a reservation's passenger detail page.
 * PreparePaxDetails loads the stored reservations and picks the one whose PNR matches the PNR
 * property. It groups that reservation's itinerary documents by passenger reference and produces
 * one PAXDetail per passenger. Each PAXDetail holds PAXDocDetail rows with three display columns,
 * built after missing ticket numbers are filled in; repeated EMD rows are then pruned. PNR must be
 * set before the call, and an exception is logged and leaves PAXDetailList holding whatever was
 * built up to that point.
 */
using DallaVex.Booking;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking.ViewModels.MyReservation
{
    /// <summary>
    /// One passenger as displayed: a name taken from the first document of the passenger's group,
    /// plus the rows built for all of that passenger's documents.
    /// </summary>
    public class PAXDetail
    {
        public string FullName { get; set; }
        public List<PAXDocDetail> pAXDocDetails { get; set; }
    }
    /// <summary>
    /// One display row: FirstCol, SecondCol and ThirdCol hold formatted text, while the other
    /// properties keep raw values copied from the itinerary document and its passenger entry.
    /// </summary>
    public class PAXDocDetail
    {
        /// <summary>
        /// Either "FlightNumber(Origin-Destination)" on a seat row or the document type on other
        /// rows.
        /// </summary>
        public string FirstCol { get; set; }
        /// <summary>
        /// Set only on seat rows, as the seat label followed by the seat code; other rows leave it
        /// null.
        /// </summary>
        public string SecondCol { get; set; }
        public string ThirdCol { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string FlightNumber { get; set; }
        public SeatInitInitializeSeats Seat { get; set; }
        public string eTicketNumber { get; set; }
    }

    public class PassengersDetailPageViewModel : BaseViewModel
    {
        private readonly IMyReservation myReservation;
        /// <summary>
        /// Must be set before PreparePaxDetails; it is compared with exact, case-sensitive string
        /// equality against each stored reservation's PNR.
        /// </summary>
        public string _pnr = null;
        private string _origin = null;
        private string _destination;
        private ObservableCollection<PassengerItineraryDoc> selectedPAXList = null;
        private ObservableCollection<PAXDetail> pAXDetailList;

        public string PNR { get { return _pnr; } set { SetPropertyChanged(ref _pnr, value); } }
        public string Origin { get { return _origin; } set { SetPropertyChanged(ref _origin, value); } }
        public string Destination { get { return _destination; } set { SetPropertyChanged(ref _destination, value); } }
        public ObservableCollection<PassengerItineraryDoc> SelectedPAXList { get { return selectedPAXList; } set { SetPropertyChanged(ref selectedPAXList, value); } }
        public ObservableCollection<PAXDetail> PAXDetailList { get { return pAXDetailList; } set { SetPropertyChanged(ref pAXDetailList, value); } }
        public PassengersDetailPageViewModel()
        {
            myReservation = new DallaVex.Booking.MyReservation();
            PreviewInfoButtonClicked = new Command(async () => await PreviewInfoButton_Clicked());
        }

        public ICommand PreviewInfoButtonClicked { get; private set; }
        /// <summary>
        /// Only pops the current page; nothing is saved or changed.
        /// </summary>
        public async Task PreviewInfoButton_Clicked()
        {
            await PageService.GetPageServiceInstance.OnPopAsync();
        }
        public async Task PreparePaxDetails()
        {
            try
            {
                List<DallaVex.Booking.MyReservation> items = await myReservation.GetMyReservationsAsync();
                if (items != null && items?.Count > 0)
                {
                    // When several stored reservations share the PNR, only the first is used; when
                    // none matches, PAXDetailList keeps its previous value.
                    var selectedReservation = items.Where(r => r.PNR == PNR).FirstOrDefault();
                    if (selectedReservation != null)
                    {
                        var reservation = JsonConvert.SerializeObject(selectedReservation);

                        if (selectedReservation.PassengerItineraryDocs != null)
                        {
                            if (selectedReservation.PassengerItineraryDocs?.Count > 0)
                            {
                                List<PAXDetail> lstpaxList = new List<PAXDetail>();
                                // Replaced before any rows are added, so the bound list is rebuilt
                                // from scratch on every call and fills in one passenger at a time.
                                PAXDetailList = new ObservableCollection<PAXDetail>();
                                // Documents are grouped by the PassengerRef of their first
                                // passenger entry. Documents whose paxDetails is null share one
                                // group with a null key, while an empty paxDetails throws on the
                                // index and lands in the catch block.
                                var paxlist = selectedReservation.PassengerItineraryDocs.GroupBy(item => item.paxDetails?[0]?.PassengerRef);
                                if (paxlist != null)
                                {
                                    foreach (var pax in paxlist)
                                    {
                                        PAXDetail pAXDetail = new PAXDetail();
                                        // The name comes from the same entry the group key was
                                        // read from: the first passenger entry of the group's
                                        // first document.
                                        pAXDetail.FullName = pax.FirstOrDefault()?.paxDetails?[0]?.FullName;

                                        if (pax != null)
                                        {
                                            List<PAXDocDetail> pAXDocDetail = new List<PAXDocDetail>();
                                            foreach (var paxItem in pax)
                                            {
                                                // Entries with neither a ticket number nor a
                                                // document type receive the ticket number of the
                                                // first VCR entry in the same document. This must
                                                // run before the row loop below, which copies
                                                // eticketNumber into each row. For example, an
                                                // untyped entry with no ticket beside a VCR entry
                                                // with ticket 123 then shows 123; with no VCR entry
                                                // it stays null.
                                                var removeUneticketNumber = paxItem.paxDetails?.Where(uneticketNumber => uneticketNumber.eticketNumber == null && uneticketNumber.DocumentType == null);
                                                if (removeUneticketNumber == null)
                                                    continue;
                                                removeUneticketNumber.ForEach(items =>
                                                {
                                                    items.eticketNumber = paxItem.paxDetails.Where(item => item.eticketNumber != null && item.DocumentType == "VCR").Select(eticketNumber => eticketNumber.eticketNumber).FirstOrDefault();
                                                });


                                                // A document with no passenger entries or no ref
                                                // yields no rows, but its passenger group still gets
                                                // a PAXDetail, possibly with an empty row list.
                                                if (paxItem.paxDetails != null && paxItem.@ref != null)
                                                {
                                                    var lstpaxItems = JsonConvert.SerializeObject(paxItem.paxDetails);
                                                    foreach (var paxDetail in paxItem.paxDetails)
                                                    {
                                                        if (paxDetail != null)
                                                        {
                                                            PAXDocDetail docDetail = new PAXDocDetail();

                                                            docDetail.Destination = paxItem.Destination;
                                                            docDetail.Origin = paxItem.Origin;
                                                            docDetail.eTicketNumber = paxDetail.eticketNumber;
                                                            docDetail.FlightNumber = paxItem.FlightNumber;
                                                            docDetail.Seat = paxDetail.seat;
                                                            // Seat-applicable entries become flight rows with
                                                            // all three columns filled. For flight AB12 from XXX
                                                            // to YYY with seat 14C, FirstCol is "AB12(XXX-YYY)"
                                                            // and SecondCol is the seat label plus ": 14C". A
                                                            // null seat leaves only the label and ": ".
                                                            if (paxDetail.IsSeatApplicable)
                                                            {
                                                                docDetail.FirstCol = docDetail.FlightNumber + "(" + docDetail.Origin + "-" + docDetail.Destination + ")";
                                                                docDetail.SecondCol = Resources.Seat + ": " + docDetail.Seat?.seatCode;
                                                                docDetail.ThirdCol = Resources.eTicketNumber + ": " + docDetail.eTicketNumber;
                                                            }
                                                            else
                                                            {
                                                                // VCR ticket entries without a seat are skipped
                                                                // because the ticket number already appears on the
                                                                // seat rows. Entries with a null DocumentType are
                                                                // kept with an empty first column.
                                                                if (paxDetail.DocumentType == "VCR")
                                                                    continue;
                                                                // Non-seat rows leave SecondCol null and take the
                                                                // ticket number straight from the entry, which may
                                                                // have been filled in above.
                                                                docDetail.FirstCol = paxDetail.DocumentType;
                                                                docDetail.ThirdCol = Resources.eTicketNumber + ": " + paxDetail.eticketNumber;
                                                            }
                                                            pAXDocDetail.Add(docDetail);
                                                        }
                                                    }
                                                }
                                            }
                                            // Pruning below edits this list in place; rows with
                                            // the same eTicketNumber, null included, count as
                                            // duplicates.
                                            pAXDetail.pAXDocDetails = pAXDocDetail;
                                            // For each ticket number found on more than one row,
                                            // only the first EMD row with that number is kept, and
                                            // seat rows are left alone. For example, one seat row
                                            // and three EMD rows on ticket X leave the seat row
                                            // and the first EMD row.
                                            var duplicateDocuments = pAXDetail.pAXDocDetails.GroupBy(x => x.eTicketNumber)
                                                   .Where(group => group.Count() > 1)
                                                   .Select(group => group.Key).ToList();
                                            if (duplicateDocuments != null && duplicateDocuments.Count > 0)
                                            {
                                                foreach (var vardeplicateemd in duplicateDocuments)
                                                {
                                                    // Removal is by object reference, and starting at
                                                    // index 1 keeps the earliest EMD row in list order.
                                                    var duplicateDocumentsemd = pAXDetail.pAXDocDetails.Where(Item => Item.eTicketNumber == vardeplicateemd && Item.FirstCol == "EMD")?.ToList();
                                                    if (duplicateDocumentsemd != null && duplicateDocumentsemd.Count > 0)
                                                    {
                                                        for (int i = 1; i < duplicateDocumentsemd.Count; i++)
                                                        {
                                                            pAXDetail.pAXDocDetails.Remove(duplicateDocumentsemd[i]);
                                                        }
                                                    }
                                                    else
                                                        continue;
                                                }
                                            }

                                            var duplicateDocuments_ = pAXDetail.pAXDocDetails.GroupBy(x => x.eTicketNumber)
                                                  .Where(group => group.Count() > 1)
                                                  .Select(group => group.Key).ToList();
                                            if (duplicateDocuments_ != null && duplicateDocuments_.Count > 0)
                                            {
                                                foreach (var dpulicate in duplicateDocuments_)
                                                {
                                                    var duplicateDocumentsvcr = pAXDetail.pAXDocDetails.Where(Item => Item.eTicketNumber == dpulicate && Item.FirstCol == "VCR").FirstOrDefault();
                                                    if (duplicateDocumentsvcr != null)
                                                    {
                                                        pAXDetail.pAXDocDetails.Remove(duplicateDocumentsvcr);
                                                    }
                                                    else
                                                        continue;
                                                }
                                            }

                                        }
                                        // Every passenger group is added, even with no rows left,
                                        // in the order its key first appears among the documents.
                                        lstpaxList.Add(pAXDetail);
                                        PAXDetailList.Add(pAXDetail);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Logs with the view model's full type name and short name; the caller is not told
                // the preparation failed.
                Utility.ErrorLog(ex, $"{ this.GetType().FullName}.{ this.GetType().Name}");
            }
        }

    }
}
