/*
 * Holds the data for a lounge detail view. It fills its bindable properties from SelectedLounge
 * when InitializeDetailView is called. That method copies the name and location fields, parses the
 * semicolon-separated OpeningTimes text into day and time rows, and gathers the names of available
 * products in available facilities. Both results are then published as new ObservableCollections.
 * SelectedLounge must be set before the call. Every property setter goes through
 * SetPropertyChanged, so bound views see each change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DallaVex.Models.Lounge_Finder;
using DallaVex.Shared;

namespace DallaVex.ViewModels
{
    public class StarAllianceLoungeViewViewModel : BaseViewModel
    {
        ObservableCollection<LoungeSearchResModel.LoungeDetail> _starAllianceLoungeLists;

        public ObservableCollection<LoungeSearchResModel.LoungeDetail> StarAllianceLoungeLists
        {
            get { return _starAllianceLoungeLists; }
            set { SetPropertyChanged(ref _starAllianceLoungeLists, value); }
        }


        LoungeSearchResModel.LoungeDetail _selectedLounge;
        public LoungeSearchResModel.LoungeDetail SelectedLounge
        {
            get { return _selectedLounge; }
            set
            {
                SetPropertyChanged(ref _selectedLounge, value);
            }
        }

        LoungeSearchResModel.LoungeDetail _tappedLounge;
        public LoungeSearchResModel.LoungeDetail TappedLounge
        {
            get { return _tappedLounge; }
            set { SetPropertyChanged(ref _tappedLounge, value); }
        }

        ObservableCollection<OpearationHours> _OperationHoursList;
        public ObservableCollection<OpearationHours> OperationHoursLists
        {
            get { return _OperationHoursList; }
            set { SetPropertyChanged(ref _OperationHoursList, value); }
        }

        ObservableCollection<string> _amenitiesList;
        public ObservableCollection<string> AmenitiesList
        {
            get { return _amenitiesList; }
            set
            {
                SetPropertyChanged(ref _amenitiesList, value);
            }
        }

        /// <summary>
        /// These are working lists filled by InitializeDetailView. Setting them raises no change
        /// notification, so views bind to AmenitiesList and OperationHoursLists instead.
        /// </summary>
        public List<string> Amenities { get; set; }
        public List<string> OperationHours { get; set; }
        List<OpearationHours> _operationList;
        public List<OpearationHours> OperationList
        {
            get { return _operationList; }
            set
            {
                SetPropertyChanged(ref _operationList, value);
            }
        }

        string _loungeName;
        public string LoungeName
        {
            get { return _loungeName; }
            set
            {
                SetPropertyChanged(ref _loungeName, value);
            }
        }

        string _terminal;
        public string Terminal
        {
            get { return _terminal; }
            set
            {
                SetPropertyChanged(ref _terminal, value);
            }
        }

        string _floor;
        public string Floor
        {
            get { return _floor; }
            set
            {
                SetPropertyChanged(ref _floor, value);
            }
        }

        string _gate;
        public string Gate
        {
            get { return _gate; }
            set
            {
                SetPropertyChanged(ref _gate, value);
            }
        }
        string _memberAirlineCode;
        public string MemberAirlineCode
        {
            get { return _memberAirlineCode; }
            set
            {
                SetPropertyChanged(ref _memberAirlineCode, value);
            }
        }



        public StarAllianceLoungeViewViewModel()
        {

        }

        /// <summary>
        /// SelectedLounge is dereferenced without a null check. When it is null, the exception is
        /// caught and logged, and no property is changed.
        /// </summary>
        internal void InitializeDetailView()
        {
            try
            {
                Amenities = new List<string>();

                LoungeName = SelectedLounge.LoungeName;
                Terminal = SelectedLounge.Terminal;
                MemberAirlineCode = SelectedLounge.MemberAirlineCode;
                Floor = SelectedLounge.Floor;
                Gate = SelectedLounge.Gate;

                // OpeningTimes is split on ';'. For example, "MON 08:00-22:00;TUE 09:00-21:00;"
                // gives three entries, and the trailing empty one is skipped below.
                OperationHours = SelectedLounge?.OpeningTimes?.Split(';').ToList();
                OperationList = new List<OpearationHours>();
                if (OperationHours != null && OperationHours.Count > 0)
                {
                    foreach (var item in OperationHours)
                    {
                        if (item != "")
                        {
                            var operation = item;
                            operation = operation.Trim();
                            // The fixed positions expect the form "DDD HH:MM-HH:MM". For "MON
                            // 08:00-22:00" this yields "MON", "08:00" and "22:00". An entry
                            // shorter than 15 characters throws, which stops parsing and skips the
                            // amenities step.
                            var day = operation?.Substring(0, 3);
                            var sTime = operation?.Substring(4, 5);
                            var eTime = operation?.Substring(10, 5);
                            // The times are parsed with the current culture and rewritten in
                            // 12-hour form, so "22:00" becomes something like "10:00 PM".
                            string startTime = Convert.ToDateTime(sTime).ToString("hh:mm tt");
                            string endTime = Convert.ToDateTime(eTime).ToString("hh:mm tt");
                            // A three-letter code is replaced by the full day name, and any other
                            // code keeps its original text.
                            switch (day?.Trim())
                            {
                                case "MON":
                                    day = "Monday";
                                    break;
                                case "TUE":
                                    day = "Tuesday ";
                                    break;
                                case "WED":
                                    day = "Wednesday ";
                                    break;
                                case "THU":
                                    day = "Thursday ";
                                    break;
                                case "FRI":
                                    day = "Friday ";
                                    break;
                                case "SAT":
                                    day = "Saturday ";
                                    break;
                                case "SUN":
                                    day = "Sunday ";
                                    break;
                                default:
                                    break;
                            }
                            OperationList.Add(new OpearationHours { Day = day, StartTime = startTime, EndTime = endTime });
                        }
                    }
                }
                // OperationHoursLists is replaced on every call, and is empty when no entry was parsed.
                if (OperationList != null)
                {
                    OperationHoursLists = new ObservableCollection<OpearationHours>(OperationList);
                }


                // Only products marked available inside facilities marked available are collected.
                // Names are added in facility order, and duplicates are kept.
                if (SelectedLounge?.LoungeFacilities != null)
                {
                    if (SelectedLounge?.LoungeFacilities?.Count > 0)
                    {
                        foreach (var i in SelectedLounge?.LoungeFacilities)
                        {
                            if (i.isAvailable == true)
                            {
                                foreach (var s in i.products)
                                {
                                    if (s.isAvailable == true)
                                    {
                                        Amenities.Add(s.name);
                                    }
                                }
                            }
                        }
                    }
                }

                // As with the hours, an empty result gives an empty AmenitiesList.
                if (Amenities != null)
                {
                    AmenitiesList = new ObservableCollection<string>(Amenities);
                }
            }
            catch (Exception ex)
            {
                // A failure part way through leaves the properties already set, while the
                // collections keep their earlier values.
                DallaVex.Shared.Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }

    /// <summary>
    /// One display row of opening hours: the day text plus the formatted start and end times.
    /// </summary>
    public class OpearationHours
    {
        public string Day { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
    }
}
