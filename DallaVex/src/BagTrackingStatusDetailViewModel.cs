/*
 * Builds the rows of the bag-tracking detail page. GetAllAirportList fetches the airport table and
 * runs Initialize only when that table holds at least one airport. Initialize reads
 * BagTrackingRes, so the response must be set before then. It turns each route entry into a
 * BagTrackingDetail, uses airportList to swap station and destination codes for readable names,
 * sorts the rows newest first and publishes them through BagTrackingStatusList and BagTagNumber.
 * The close command asks for confirmation before popping back to the root page.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex
{
  public class BagTrackingStatusDetailViewModel : BaseViewModel
  {
    #region  Private members

    BagTrackResponse _bagTrackingRes;
    string _bagTagNumber;
    ObservableCollection<BagTrackingDetail> _bagTrackingStatusList;
    /// <summary>
    /// Working list that each Initialize call rebuilds; if Initialize fails, its catch block
    /// publishes whatever this list holds at that point.
    /// </summary>
    List<BagTrackingDetail> bagTrackinglist;

    private readonly IAirportService _iAirportService;

    /// <summary>
    /// Airport table from the last fetch; Initialize adds airport names only when it is non-null
    /// and non-empty.
    /// </summary>
    private AirportsResponse airportList;
    #endregion

    #region Public Properties

    /// <summary>
    /// Bag Tracking respose as BagTrackResponse object
    /// </summary>
    public BagTrackResponse BagTrackingRes
    {
      get { return _bagTrackingRes; }
      // Setting the response does not rebuild the rows; Initialize has to run again before the
      // list reflects it.
      set
      {
        _bagTrackingRes = value;
        SetPropertyChanged("BagTrackResponse");
      }
    }

    /// <summary>
    /// List of BagTrackingDetail
    /// </summary>
    public ObservableCollection<BagTrackingDetail> BagTrackingStatusList
    {
      get { return _bagTrackingStatusList; }
      set
      {
        _bagTrackingStatusList = value;
        SetPropertyChanged("BagTrackingStatusList");
      }
    }

    /// <summary>
    /// Bag Tag Number 
    /// </summary>
    public string BagTagNumber
    {
      get { return _bagTagNumber; }
      set
      {
        _bagTagNumber = value;
        SetPropertyChanged("BagTagNumber");
      }
    }

    /// <summary>
    /// ICommand attribute for close button
    /// </summary>
    public ICommand OnCloseButtonClicked { get; set; }
    #endregion

    #region Constructors
    public BagTrackingStatusDetailViewModel()
    {
      // The command ignores the returned task, and OnCloseButton_Clicked catches and logs its own
      // errors.
      OnCloseButtonClicked = new Command(() => OnCloseButton_Clicked());
      _iAirportService = new AirportService(new ApiService(Keys.MicroServiceUrl));
    }

    #endregion

    #region Public Methods


    public async Task GetAllAirportList()
    {
      try
      {
        // The HUD stays on screen until the fetch and Initialize both finish, because it is
        // disposed only when the using block ends.
        using (new HUD())
        {
          airportList = new AirportsResponse();
          airportList = await _iAirportService.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
          if (airportList != null)
          {
            if (airportList.AirportList?.Count > 0)
            {
              // With a null or empty airport table this method never calls Initialize, so the rows
              // stay unbuilt.
              Initialize();
            }
          }
        }
      }
      catch (Exception)
      {

      }
    }

    /// <summary>
    /// Close button clicked
    /// </summary>
    private async Task OnCloseButton_Clicked()
    {
      try
      {
        var confirm = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYouWantToNavigateToHomePage, Resources.Yes, Resources.No);
        // Choosing No leaves the user on the current page.
        if (!confirm) return;
        await PageService.GetPageServiceInstance.OnPopToRoot();
      }
      catch (Exception ex)
      {
        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
      }
    }

    /// <summary>
    /// Initialize method to set view properties
    /// </summary>
    public void Initialize()
    {
      try
      {
        BagTrackingDetail bagTrackingItem = new BagTrackingDetail();
        bagTrackinglist = new List<BagTrackingDetail>();

        if (BagTrackingRes?.route?.Count > 0)
        {

          foreach (var data in BagTrackingRes?.route)
          {
            bagTrackingItem = new BagTrackingDetail();
            // "0071" may match anywhere, but the first four characters are always the ones cut,
            // e.g. "0071123456" becomes "123456".
            bagTrackingItem.BagTagNumber = data?.bagDetails?.bagTagNumber?.Contains("0071") == true ? data?.bagDetails?.bagTagNumber.Substring(4) : data?.bagDetails?.bagTagNumber;
            // Uses the outbound flight first, then the inbound flight, then the " - " placeholder
            // when the entry has neither leg.
            bagTrackingItem.FlightNumber = data?.outBound != null ? data?.outBound?.flightNumber : data?.inBound != null ? data?.inBound?.flightNumber : " - ";
            bagTrackingItem.ScheduledDepartureDate = data?.outBound == null ? " - " : Convert.ToDateTime(data?.outBound?.scheduledDepartureDate).ToString("ddd, dd MMM yyyy", Resources.Culture);
            bagTrackingItem.Station = data?.station;
            bagTrackingItem.Origin = data?.inBound != null ? data?.inBound?.origin : data?.station;
            bagTrackingItem.Destination = data?.outBound != null ? data?.outBound?.destination : " - ";
            if (airportList != null && airportList.AirportList?.Count > 0)
            {
              // Matches the raw code exactly; e.g. station "ABC" with short name "Sample " becomes
              // "Sample (ABC)", and an unknown code stays as it is.
              var airPortName = airportList?.AirportList?.Where(x => x.AirportCode == bagTrackingItem.Station).Select(y => y.AirportShortName).FirstOrDefault();
              if (!string.IsNullOrEmpty(airPortName))
              {
                bagTrackingItem.Station = airPortName.Trim() + " (" + bagTrackingItem.Station.Trim() + ")";
              }

              // Destination gets the same name-and-code format; the " - " placeholder normally
              // finds no airport and stays unchanged.
              var originAirPortName = airportList?.AirportList?.Where(x => x.AirportCode == bagTrackingItem.Destination).Select(y => y.AirportShortName).FirstOrDefault();
              if (!string.IsNullOrEmpty(originAirPortName))
              {
                bagTrackingItem.Destination = originAirPortName.Trim() + " (" + bagTrackingItem.Destination.Trim() + ")";
              }

            }
            bagTrackingItem.OutboundStatusDesc = data?.outBound != null && data?.outBound?.outboundStatusDesc != null ? data?.outBound?.outboundStatusDesc : " - ";
            bagTrackingItem.InboundStatusDesc = data?.inBound != null && data?.inBound?.inboundStatusDesc != null ? data?.inBound?.inboundStatusDesc : " - ";
            bagTrackingItem.StatusUpdateDate = Convert.ToDateTime(data?.bagDetails?.latestStatusTimestamp).ToString("ddd, dd MMM yyyy HH:mm", Resources.Culture);
            // This DateTime is only the sort key; the text above is only for display. A missing
            // timestamp gives DateTime.MinValue, so such rows sort to the end.
            bagTrackingItem.StautsUpdateTimeStamp = Convert.ToDateTime(data?.bagDetails?.latestStatusTimestamp, System.Globalization.CultureInfo.InvariantCulture);
            bagTrackingItem.OriginLabel = Resources.From;
            bagTrackingItem.DestinationLabel = Resources.To;

            // An inbound-only entry is treated as the final arrival: one status, a named
            // LastSegmentStation and the inbound scheduled date.
            if (data?.outBound == null && data?.inBound != null)
            {
              bagTrackingItem.LastSegmentStation = data?.station;
              if (airportList != null && airportList.AirportList?.Count > 0)
              {
                var LastSegmentAirPortName = airportList?.AirportList?.Where(x => x.AirportCode == bagTrackingItem.LastSegmentStation).Select(y => y.AirportShortName).FirstOrDefault();
                if (!string.IsNullOrEmpty(LastSegmentAirPortName))
                {
                  bagTrackingItem.LastSegmentStation = LastSegmentAirPortName.Trim() + " (" + bagTrackingItem.LastSegmentStation.Trim() + ")";
                }
              }
              bagTrackingItem.LastInboundStatus = data?.inBound?.inboundStatusDesc;
              bagTrackingItem.IsLastSegment = true;
              bagTrackingItem.IsMultipleStatus = false;
              bagTrackingItem.IsSingleStatus = true;
              bagTrackingItem.ScheduledDepartureDate = data?.inBound == null ? " - " : Convert.ToDateTime(data?.inBound?.scheduledDepartureDate).ToString("ddd, dd MMM yyyy", Resources.Culture);
            }
            else
            {
              bagTrackingItem.IsMultipleStatus = true;
              bagTrackingItem.IsSingleStatus = false;
            }

            bagTrackinglist.Add(bagTrackingItem);
          }
          //To Order List on the basis of statusupdatedate
          bagTrackinglist = bagTrackinglist.OrderByDescending(x => x.StautsUpdateTimeStamp).ToList();

          // After the descending sort the oldest row gets the Origin label and the newest gets
          // Destination. For example, rows at 10:00, 12:00 and 11:00 sort to 12:00, 11:00, 10:00.
          // With a single row, both labels land on that one row.
          if (bagTrackinglist != null && bagTrackinglist.Count > 0)
          {
            (bagTrackinglist.LastOrDefault()).OriginLabel = Resources.Origin;
            (bagTrackinglist.FirstOrDefault()).DestinationLabel = Resources.Destination;
          }

          if (bagTrackinglist != null && bagTrackinglist.Count > 0)
          {
            // The header tag number comes from the newest row.
            BagTagNumber = bagTrackinglist.FirstOrDefault()?.BagTagNumber;
            BagTrackingStatusList = new ObservableCollection<BagTrackingDetail>(bagTrackinglist);
          }
        }

      }
      catch (Exception ex)
      {
        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
        // Shows the rows built before the failure, unsorted and still carrying the From/To labels.
        BagTrackingStatusList = new ObservableCollection<BagTrackingDetail>(bagTrackinglist);
      }
    }

    #endregion
  }
}
