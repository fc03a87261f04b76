using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{
  /// <summary>
  /// View model for the summary of a tracked bag. It takes its header values from currentBagStatus
  /// and the route ends, and it opens the detail page.
  /// </summary>
  public class BagTrackingStatusViewModel : BaseViewModel
  {
    #region  Private members

    string _bagTagNumber;
    string _flightNumber;
    string _currentStatus;
    string _statusUpdateDate;
    string _outboundStatus;
    string _station;
    string _scheduledDepartureDate;
    string _route;
    string _origin;
    string _destination;
    string _lastBagSatus;
    string _inboundStatusDesc;
    double _planIconRotation;
    BagTrackResponse _bagTrackingRes;
    ObservableCollection<BagTrackingStatusViewModel> _bagTrackingStatusList;
    #endregion

    #region Public Properties
    /// <summary>
    /// Bag Tag number as string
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
    /// Flight Number of currently opted bagrecord as string
    /// </summary>
    public string FlightNumber
    {
      get { return _flightNumber; }
      set
      {
        _flightNumber = value;
        SetPropertyChanged("FlightNumber");
      }
    }

    /// <summary>
    /// Current status of currently selected bagtag
    /// </summary>
    public string CurrentStatus
    {
      get { return _currentStatus; }
      set
      {
        _currentStatus = value;
        SetPropertyChanged("CurrentStatus");
      }
    }

    /// <summary>
    /// Status Update date and time of bag in string
    /// </summary>
    public string StatusUpdateDate
    {
      get { return _statusUpdateDate; }
      set
      {
        _statusUpdateDate = value;
        SetPropertyChanged("StatusUpdateDate");
      }
    }

    /// <summary>
    ///  Scheduled Departure date of currently selected bag 
    /// </summary>
    public string ScheduledDepartureDate
    {
      get { return _scheduledDepartureDate; }
      set
      {
        _scheduledDepartureDate = value;
        SetPropertyChanged("ScheduledDepartureDate");
      }
    }

    /// <summary>
    /// Route of currently selected bag(Origin to destination)
    /// </summary>
    public string Route
    {
      get { return _route; }
      set
      {
        _route = value;
        SetPropertyChanged("Route");
      }
    }

    /// <summary>
    /// Origin of currently selected bag
    /// </summary>
    public string Origin
    {
      get { return _origin; }
      set
      {
        _origin = value;
        SetPropertyChanged("Origin");
      }
    }

    /// <summary>
    /// Destination of currently selected bag
    /// </summary>
    public string Destination
    {
      get { return _destination; }
      set
      {
        _destination = value;
        SetPropertyChanged("Destination");
      }
    }

    /// <summary>
    /// Last Status of Bag(particularly for backage reclaim flight) 
    /// </summary>
    public string LastBagSatus
    {
      get { return _lastBagSatus; }
      set
      {
        _lastBagSatus = value;
        SetPropertyChanged("LastBagSatus");
      }
    }

    /// <summary>
    /// Last Status Station of Bag  
    /// </summary>
    public string Station
    {
      get { return _station; }
      set
      {
        _station = value;
        SetPropertyChanged("Station");
      }
    }

    /// <summary>
    /// Last Status outbound Desc Code of Bag  
    /// </summary>
    public string OutboundStatusDesc
    {
      get { return _outboundStatus; }
      set
      {
        _outboundStatus = value;
        SetPropertyChanged("OutboundStatusDesc");
      }
    }
    public string InboundStatusDesc
    {
      get { return _inboundStatusDesc; }
      set
      {
        _inboundStatusDesc = value;
        SetPropertyChanged("InboundStatusDesc");
      }
    }

    /// <summary>
    /// Plan icon portrait and landscape condition hadled based on language. For arabic language plan icon rotation -90d
    /// </summary>
    public double PlanIconRotation
    {
      get { return _planIconRotation; }
      set
      {
        _planIconRotation = value;
        SetPropertyChanged("PlanIconRotation");
      }
    }

    /// <summary>
    /// Bag Tracking respose as BagTrackResponse object
    /// </summary>
    public BagTrackResponse BagTrackingRes
    {
      get { return _bagTrackingRes; }
      set
      {
        _bagTrackingRes = value;
        SetPropertyChanged("BagTrackResponse");
      }
    }

    /// <summary>
    /// List of BagTrackingStatusViewModel
    /// </summary>
    public ObservableCollection<BagTrackingStatusViewModel> BagTrackingStatusList
    {
      get { return _bagTrackingStatusList; }
      set
      {
        _bagTrackingStatusList = value;
        SetPropertyChanged("BagTrackingStatusList");
      }
    }

    /// <summary>
    /// ICommand attribute for Bag tracking summary button
    /// </summary>
    public ICommand BagTrackingSummaryCommand { get; private set; }
    #endregion

    /// <summary>
    /// The plane icon starts unrotated. Initialize rotates it for Arabic.
    /// </summary>
    public BagTrackingStatusViewModel()
    {
      BagTrackingSummaryCommand = new Command(async () => await BagTrackingSummary_Clicked());
      PlanIconRotation = 0d;
    }

    /// <summary>
    /// BagTracking summary button clicked method
    /// </summary>
    private async Task BagTrackingSummary_Clicked()
    {
      try
      {
        // The detail page receives the same response object and builds its own rows from it.
        await PageService.GetPageServiceInstance.OnPushAsync(new BagTrackingStatusDetail(BagTrackingRes));
      }
      catch (Exception ex)
      {
        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
      }
    }

    /// <summary>
    /// Fills the summary from BagTrackingRes. Nothing happens when the response is null or the
    /// route is null or empty. The route is read as newest first: the first entry gives the
    /// destination and the last gives the origin.
    /// </summary>
    public void Initialize()
    {
      if (BagTrackingRes != null)
      {

        if (BagTrackingRes.route?.Count > 0)
        {
          var route = BagTrackingRes?.route;
          // Same rule as the detail rows: a tag containing "0071" loses its first four characters.
          BagTagNumber = BagTrackingRes?.currentBagStatus?.bagDetails?.bagTagNumber?.Contains("0071") == true ? BagTrackingRes?.currentBagStatus?.bagDetails?.bagTagNumber.Substring(4) : BagTrackingRes?.currentBagStatus?.bagDetails?.bagTagNumber;
          FlightNumber = BagTrackingRes?.currentBagStatus?.outBound?.flightNumber;
          StatusUpdateDate = Convert.ToDateTime(BagTrackingRes?.currentBagStatus?.bagDetails?.latestStatusTimestamp).ToString("ddd, dd MMM yyyy HH:mm", Resources.Culture);
          OutboundStatusDesc = BagTrackingRes?.currentBagStatus?.bagDetails?.outboundStatusDesc;
          Station = BagTrackingRes?.currentBagStatus?.station;
          // A missing departure date is left null here, not shown as " - ".
          ScheduledDepartureDate = BagTrackingRes?.currentBagStatus?.outBound?.scheduledDepartureDate == null ? null : Convert.ToDateTime(BagTrackingRes?.currentBagStatus?.outBound?.scheduledDepartureDate).ToString("ddd, dd MMM yyyy", Resources.Culture);
          if (route?.Count > 0)
          {
            //for transit
            Route = ((route?.LastOrDefault()?.inBound != null ? route?.LastOrDefault()?.inBound.origin : route?.LastOrDefault()?.station) + " - " + (route?.FirstOrDefault()?.outBound != null ? route?.FirstOrDefault()?.outBound?.destination : route?.FirstOrDefault()?.station));
          }
          // The origin is the inbound origin of the oldest entry, or its station when it has no
          // inbound leg.
          Origin = route?.LastOrDefault()?.inBound != null ? route?.LastOrDefault()?.inBound?.origin : route?.LastOrDefault()?.station;
          // The destination is the outbound destination of the newest entry, or its station when
          // it has no outbound leg.
          Destination = route?.FirstOrDefault()?.outBound != null ? route?.FirstOrDefault()?.outBound.destination : route?.FirstOrDefault()?.station;

          //To Handle Last Bag Status (particularly for bag transit cases)
          string outboundstatus = "";
          string inboundstatus = "";
          // Scans from the newest entry and stops at the first entry with any status text. Within
          // one entry the outbound status is preferred over the inbound one. Because of the break,
          // at most one of the two strings is ever set.
          for (int i = 0; i < route?.Count; i++)
          {
            if (route[i]?.outBound != null && !string.IsNullOrEmpty(route[i]?.outBound?.outboundStatusDesc))
            {
              outboundstatus = route[i]?.outBound?.outboundStatusDesc;
              break;
            }
            else if (route[i]?.inBound != null && !string.IsNullOrEmpty(route[i]?.inBound?.inboundStatusDesc))
            {
              inboundstatus = route[i]?.inBound?.inboundStatusDesc;
              break;
            }
          }
          // Takes whichever status the scan found. Both are empty when no entry had any status
          // text.
          LastBagSatus = !string.IsNullOrEmpty(outboundstatus) ? outboundstatus : inboundstatus;

          //if last status is not loaded to belt then just only outbund status for last segment needed
          if (string.IsNullOrEmpty(LastBagSatus))
          {
            // Fallback to the current outbound status. LastBagSatus can still end up null here.
            LastBagSatus = BagTrackingRes?.currentBagStatus?.outBound != null ? BagTrackingRes?.currentBagStatus?.outBound?.outboundStatusDesc : BagTrackingRes?.currentBagStatus?.outBound?.outboundStatusDesc;
          }

          // Arabic gets the plane icon turned by -90 degrees to match the reversed layout
          // direction.
          if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.Arabic))
          {
            PlanIconRotation = -90d;
          }
        }

      }
    }
  }
}
