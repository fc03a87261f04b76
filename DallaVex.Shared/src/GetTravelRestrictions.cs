/*
 * Loads travel restrictions for one flow direction and exposes them as bindable collections on a
 * view model. GetTravelRestriction first reads stored responses through TravelRestrictions. If
 * none are stored, or none hold an entry for the requested flow or Both, it calls
 * GetTravelRestrictionResponsesAsync, which fetches one response from the API, gives it an Id and
 * saves it. Each kept response has its restriction list cut down to the matching entries, while
 * TravelRestrictionList gathers those entries across all responses. Both public properties are
 * replaced at the start of every call and raise change notifications, so bound views see each new
 * result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Shared
{
   /// <summary>
   /// View model whose two collection properties are refilled by each GetTravelRestriction call.
   /// </summary>
   public class GetTravelRestrictions:BaseViewModel
    {
        private ObservableCollection<TravelRestrictionResponse> travelRestrictionResponse;
        private ObservableCollection<TravelRestriction> travelRestrictionList;


        /// <summary>
        /// The setter raises SetPropertyChanged, so assigning a new collection notifies bindings;
        /// items added to the existing collection rely on ObservableCollection's own change events
        /// instead.
        /// </summary>
        public ObservableCollection<TravelRestrictionResponse> TravelRestrictionResponses
        {
            get { return travelRestrictionResponse; }
            set
            {
                travelRestrictionResponse = value;
                SetPropertyChanged();
            }
        }
        public ObservableCollection<TravelRestriction>TravelRestrictionList
        {
            get { return travelRestrictionList; }
            set
            {
                travelRestrictionList = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Returns the responses that have at least one restriction for travelRestrictionFlow or
        /// for Both, each trimmed to those entries. An empty collection comes back when nothing
        /// matches or any step throws; otherwise the returned object is the same instance as
        /// TravelRestrictionResponses.
        /// </summary>
        public async Task<ObservableCollection<TravelRestrictionResponse>> GetTravelRestriction(TravelRestrictionFlow travelRestrictionFlow)
        {
            
            try
            {
                // Fresh collections on every call keep results from an earlier flow from mixing
                // in, and the setters fire change notifications.
                TravelRestrictionList = new ObservableCollection<TravelRestriction>();
               TravelRestrictionResponses = new ObservableCollection<TravelRestrictionResponse>();
            using (var hud = new HUD())
            {
                try
                {
                    var service = new TravelRestrictionService(new ApiTravelRestrictionService());
                    // Stored responses come from TravelRestrictions, which
                    // GetTravelRestrictionResponsesAsync also uses to save what it fetches.
                    var travelRestrictions = await new TravelRestrictions().GetTravelRestrictionAsync();
                        if (travelRestrictions != null && travelRestrictions?.Count>0)
                        {
                            // Keeps only responses with at least one entry whose Flow is the
                            // requested one or Both; asking for one direction also keeps a
                            // response whose only entry has Flow Both.
                            var response = travelRestrictions?.Where(item => item.TravelRestrictionList.Any(x => x.Flow == travelRestrictionFlow || x.Flow == TravelRestrictionFlow.Both))?.ToList();
                            if(response!=null && response?.Count>0)
                            {
                                foreach(var item in response)
                                {
                                    // If two entries were gathered from earlier responses, start
                                    // is 2, and Skip(start) below yields exactly this response's
                                    // additions.
                                    var start = TravelRestrictionList.Count;
                                    foreach (var x in item?.TravelRestrictionList)
                                    {
                                        // Because && binds tighter than ||, this reads as (x not
                                        // null and Flow matches) or Flow is Both; a null x fails
                                        // both halves and is skipped.
                                        if (x!=null && x.Flow == travelRestrictionFlow || x?.Flow==TravelRestrictionFlow.Both)
                                        {
                                            // TravelRestrictionList collects the restrictions of
                                            // every response; only the entries added after start
                                            // belong to the current one.
                                            TravelRestrictionList.Add(x);
                                        }
                                    }
                                    if (TravelRestrictionList != null)
                                    {
                                        if (TravelRestrictionList?.Count > start)
                                        {
                                            if (item != null)
                                            {
                                                // The response object's list is replaced rather than
                                                // filtered in place, so it ends up holding only its
                                                // matching entries in their original order.
                                                item.TravelRestrictionList = new List<TravelRestriction>();
                                                foreach (var x in TravelRestrictionList.Skip(start))
                                                {
                                                    item?.TravelRestrictionList.Add(x);
                                                }
                                            }
                                        }
                                    }
                                    // Only responses kept by the filter above reach here, so every
                                    // added response has at least one matching entry.
                                    if (item != null)
                                    {
                                        TravelRestrictionResponses.Add(item);
                                    }
                                    
                                }
                            }
                            else
                            {
                                // Stored responses exist but none match the flow, so a fresh
                                // response is fetched and saved before the same filtering is
                                // applied.
                                var data = await GetTravelRestrictionResponsesAsync();
                                if (data != null)
                                {
                                    if (data?.Count > 0)
                                    {
                                        var myresponse = data?.Where(x => x.TravelRestrictionList.Any(y => y.Flow == travelRestrictionFlow || y.Flow == TravelRestrictionFlow.Both))?.ToList();
                                        if (myresponse != null)
                                        {
                                            if (myresponse?.Count > 0)
                                            {
                                                foreach (var x in myresponse)
                                                {
                                                    foreach (var y in x?.TravelRestrictionList)
                                                    {
                                                        if (y !=null && y.Flow == travelRestrictionFlow || y?.Flow==TravelRestrictionFlow.Both)
                                                        {
                                                            TravelRestrictionList.Add(y);
                                                        }
                                                    }
                                                    if (TravelRestrictionList != null)
                                                    {
                                                        if (TravelRestrictionList?.Count > 0)
                                                        {
                                                            if (x != null)
                                                            {
                                                                // GetTravelRestrictionResponsesAsync returns at most
                                                                // one response, so the whole of
                                                                // TravelRestrictionList here is exactly that
                                                                // response's matching entries.
                                                                x.TravelRestrictionList = new List<TravelRestriction>();
                                                                foreach (var y in TravelRestrictionList)
                                                                {
                                                                    x?.TravelRestrictionList.Add(y);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if (x != null)
                                                    {
                                                        TravelRestrictionResponses.Add(x);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                
                            }

                        }
                       else
                        {
                            // Nothing is stored yet, whether null or empty, so the response is
                            // fetched from the API; the steps below mirror the fallback branch
                            // above.
                            var data = await GetTravelRestrictionResponsesAsync();

                            if (data != null)
                            {
                                if (data?.Count > 0)
                                {
                                    var response = data?.Where(x => x.TravelRestrictionList.Any(y => y.Flow == travelRestrictionFlow || y.Flow == TravelRestrictionFlow.Both))?.ToList();
                                    if (response != null)
                                    {
                                        if (response?.Count > 0)
                                        {
                                            foreach (var item in response)
                                            {
                                                foreach (var x in item?.TravelRestrictionList)
                                                {
                                                    if (x != null && x.Flow == travelRestrictionFlow || x?.Flow == TravelRestrictionFlow.Both)
                                                    {
                                                        TravelRestrictionList.Add(x);
                                                    }
                                                }
                                                if (TravelRestrictionList != null)
                                                {
                                                    if (TravelRestrictionList?.Count > 0)
                                                    {
                                                        if (item != null)
                                                        {
                                                            item.TravelRestrictionList = new List<TravelRestriction>();
                                                            // As above, the fetched collection holds at most one
                                                            // response, so copying all of TravelRestrictionList
                                                            // gives it just its own matches.
                                                            foreach (var x in TravelRestrictionList)
                                                            {
                                                                item?.TravelRestrictionList.Add(x);
                                                            }
                                                        }
                                                    }
                                                }
                                                if (item != null)
                                                {
                                                    TravelRestrictionResponses.Add(item);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            
                        }
                }
                catch (Exception ex)
                {
                    // The log label joins the full type name with the short name, so the short
                    // name appears twice, for example
                    // "DallaVex.Shared.GetTravelRestrictions.GetTravelRestrictions".
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    // Failures inside the HUD scope are logged and yield a new empty collection,
                    // even if TravelRestrictionResponses was partly filled before the error.
                    return new ObservableCollection<TravelRestrictionResponse>();
                }
            }
            }
            catch (Exception ex)
            {
                // Catches what the inner handler does not, such as an exception raised while the
                // HUD is disposed.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                return new ObservableCollection<TravelRestrictionResponse>();
            }
            // A call with no matches returns a new empty collection rather than the property's own
            // empty instance.
            if (TravelRestrictionResponses != null)
            {
                if (TravelRestrictionResponses?.Count > 0)
                {

                    return TravelRestrictionResponses;
                }
            }
            return new ObservableCollection<TravelRestrictionResponse>();
        }

        /// <summary>
        /// Fetches one restriction response from the API, gives it an Id built from its first
        /// entry, saves it through TravelRestrictions and returns it in a one-item collection. A
        /// null response, an unsuccessful status or an exception each give an empty collection.
        /// </summary>
        public async Task<ObservableCollection<TravelRestrictionResponse>> GetTravelRestrictionResponsesAsync()
        {
            ObservableCollection<TravelRestrictionResponse> travelRestrictionResponses = new ObservableCollection<TravelRestrictionResponse>();
            try
            {
                using (new HUD())
                {
                    TravelRestrictionService service = new TravelRestrictionService(new ApiTravelRestrictionService());
                    TravelRestrictions travelRestrictions = new TravelRestrictions();
                    ObservableCollection<TravelRestrictionResponse> travelRestrictionResponseList = new ObservableCollection<TravelRestrictionResponse>();
                    string id = null;
                    // The request is sent with Fusillade's UserInitiated priority.
                    TravelRestrictionResponse item = await service?.GetTravelRestrictionAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    if (item != null)
                    {
                        // StatusAPI must equal the enum member's name text, "SUCCESS"; any other
                        // status returns an empty collection without saving.
                        if (item?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS))
                        {
                            if (item?.TravelRestrictionList != null)
                            {
                                if (item?.TravelRestrictionList?.Count > 0)
                                {
                                    var origin = item?.TravelRestrictionList?.FirstOrDefault()?.Origin;
                                    var destination = item?.TravelRestrictionList?.FirstOrDefault()?.Destination;
                                    var flow = item?.TravelRestrictionList?.FirstOrDefault()?.Flow;

                                    // Origin, destination and flow name are joined with no
                                    // separator: Origin "AAA", Destination "BBB" and Flow Both
                                    // give "AAABBBBoth". Null parts become empty text, so id is
                                    // non-null whenever the list has an entry.
                                    id = origin + destination + flow;
                                }
                            }

                            // With an empty restriction list id stays null and the response keeps
                            // whatever Id it arrived with.
                            if(id!=null)
                            {
                                item.Id = id;
                            }
                            travelRestrictionResponseList.Add(item);
                            // The save is awaited inside the HUD scope, so the item is stored
                            // before it is returned; a failing save lands in the catch and gives
                            // an empty collection.
                            await travelRestrictions.SaveTravelRestrictionAsync(item);
                            travelRestrictionResponses = travelRestrictionResponseList;

                        }
                        else
                        {
                            return new ObservableCollection<TravelRestrictionResponse>();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                return new ObservableCollection<TravelRestrictionResponse>();
            }
            // Still the empty collection from the start when the service returned null.
            return travelRestrictionResponses;
        }
    }
}
