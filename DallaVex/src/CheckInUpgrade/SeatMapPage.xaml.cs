/*
 * Builds a tappable aircraft seat map for one passenger on one flight segment, from a seat-map
 * response. ReconstructSeatMap first turns the first cabin into a column list, with one inserted
 * AISLE column, and into rows that hold one slot per column. ConstructSeatMap then lays the rows
 * out in a Xamarin.Forms Grid with the axes swapped, so aircraft rows become grid columns. It
 * picks an icon for each seat from its status, price, exit row and any existing assignment, and
 * records tappable seats in SeatMapCustomButtonList. A tap goes through FindTheSelectedSeat and
 * ShadeTheSelectedSeat, which keep the pending seat in LastSelectedSeatButton and ask the user to
 * confirm. On confirmation, selectSeat_Clicked passes the chosen seat, with its price when known,
 * to the caller's callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Extensions = DallaVex.Shared.Extensions;

namespace DallaVex.CheckInUpgrade
{
    public partial class SeatMapPage : SeatMapPageXaml
    {
        /// <summary>
        /// Seat columns of the first cabin in response order, plus at most one AISLE column after
        /// each aisle-marked pair. Its count sets the number of grid rows and the number of cabin
        /// label rows.
        /// </summary>
        public List<Column> SeatColumnsList { get; set; }

        /// <summary>
        /// Image sources for seat states. Only seat_exit carries a file extension.
        /// </summary>
        const string seat_premium = "seat_premium";
        const string seat_exit = "seat_exit.jpg";
        const string seat_available = "seat_available";
        const string seat_unavailable = "seat_unavailable";
        const string seat_recently_selected = "seat_recently_selected";
        const string seats_currently_selected = "seats_currently_selected";

        /// <summary>
        /// One entry per seat a tap can act on, linked to its Image through ButtonId.
        /// FindTheSelectedSeat finds the tapped seat only through this list, so an image missing
        /// from it ignores taps.
        /// </summary>
        private List<SeatMapCustomLabel> SeatMapCustomButtonList = new List<SeatMapCustomLabel>();
        /// <summary>
        /// The seat currently pending confirmation, or null when none is pending. It is set on
        /// shading, cleared after the callback or on deselect, and may start as the passenger's own
        /// seat taken from OtherPassengerSeatNumbers.
        /// </summary>
        private SeatMapCustomLabel LastSelectedSeatButton = null;
        private SeatMapPartialPassengerInfo seatMapPartialPassengerInfo = new SeatMapPartialPassengerInfo();
        /// <summary>
        /// The reconstructed rows, where each row has exactly SeatColumnsList.Count slots in column
        /// order.
        /// </summary>
        private SeatMapRowAndCol seatMapInfoDetial { get; set; }
        SeatMapsResponse SeatMapInfo = null;
        /// <summary>
        /// Caller's callback, run once per confirmed selection.
        /// </summary>
        Action<SeatFlightInfo> SeatSelectedAction;
        /// <summary>
        /// Guards Initialize so the map is built at most once.
        /// </summary>
        bool isViewModelInitialized;
        /// <summary>
        /// Seats already held on this booking, used to mark other passengers' seats and to
        /// preselect this passenger's own seat.
        /// </summary>
        List<OtherPassengerSeat> OtherPassengerSeatNumbers;
        public SeatMapPage(SeatMapsResponse seatMap, SeatMapPartialPassengerInfo seatMapPartialPassengerInfo, Action<SeatFlightInfo> seatSelectedAction, List<OtherPassengerSeat> otherPassengerSeatNumbers = null)
        {
            try
            {
                SeatMapInfo = seatMap;
                ViewModel.LoadingMessage = Shared.Resources.Loading;
                ViewModel.IsBusy = true;
                ViewModel.IsNotBusy = false;
                SeatSelectedAction = seatSelectedAction;
                this.seatMapPartialPassengerInfo = seatMapPartialPassengerInfo;
                InitializeComponent();
                OtherPassengerSeatNumbers = otherPassengerSeatNumbers;
                // One recognizer serves both arrow icons as a toggle. If the view has scrolled
                // less than half its own width it jumps to the far end, otherwise back to 0. For
                // example, with a 400-wide view, ScrollX 100 scrolls to the end and ScrollX 300
                // scrolls to the start.
                var tapRightGestureRecognizer = new TapGestureRecognizer();
                tapRightGestureRecognizer.Tapped += (source, eventArgs) =>
                {
                    if (ScrollViewSeatMapContainer.ScrollX < ScrollViewSeatMapContainer.Width / 2)
                        ScrollViewSeatMapContainer.ScrollToAsync(StackLayoutSeatMapContainer.Width, 0, true);
                    else
                        ScrollViewSeatMapContainer.ScrollToAsync(0, 0, true);
                };
                //Change scroll direction button arrow
                rightScrollIcon.GestureRecognizers.Add(tapRightGestureRecognizer);
                leftScrollIcon.GestureRecognizers.Add(tapRightGestureRecognizer);
                //Assing scrollEvent
                ScrollViewSeatMapContainer.Scrolled += EventHandler;

                // Initialize is async void and is not awaited, so the constructor returns while
                // the map is still being built.
                Initialize();
            }
            catch (Exception ex)
            {
                // A failure here is only logged. The page is still created but may have no map.
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
            }
        }
        void EventHandler(object sender, ScrolledEventArgs e)
        {
            if (sender is ScrollView SeatDetailScroll)
            {
                var contentX = SeatDetailScroll.ContentSize.Width;
                var viewPortX = SeatDetailScroll.Width;
            }
        }
        /// <summary>
        /// Builds the map once, then clears the busy state. If the response or the passenger info
        /// is null, it shows an error toast and the busy state stays set.
        /// </summary>
        protected override async void Initialize()
        {
            if (!isViewModelInitialized)
            {
                isViewModelInitialized = true;

                if (SeatMapInfo!=null && seatMapPartialPassengerInfo!=null)
                {
                    await ConstructSeatMap();
                    ViewModel.IsBusy = false;
                    ViewModel.IsNotBusy = true;
                }
                else
                {
                    Shared.Resources.SeatMapInformationNotFound.ToToast(ToastNotificationType.Error);
                }
            }
        }

        /// <summary>
        /// Turns the reconstructed rows into Image and Label children of a new grid, then adds that
        /// grid and the matching column-label strip to the page. Each slot takes exactly one grid
        /// row slot, whether or not anything is drawn in it.
        /// </summary>
        async Task ConstructSeatMap()
        {
            try
            {
                //Reconstruct seatmap
                await ReconstructSeatMap();

                // The axes are swapped: aircraft rows become grid columns and seat columns become
                // grid rows. With 30 rows and columns A,B,C,AISLE,D,E,F, the grid gets 30 columns
                // and 7 rows.
                ViewModel.NumberOfColumns = seatMapInfoDetial.Row.Count;
                ViewModel.NumberOfRows = SeatColumnsList.Count;

                var seatMapGrid = CreateSeatMapGrid();
                // rowCount is the grid column, one per aircraft row. colCount is the grid row,
                // counted down per slot.
                var colCount = 0;
                var rowCount = 0;
                ViewModel.Origin = SeatMapInfo.segment.DepartureAirport;
                ViewModel.Destination = SeatMapInfo.segment.ArrivalAirport;
                ViewModel.DepartureDate = SeatMapInfo.segment.DepartureTime;
                // Combines airline, flight number and equipment, for example "XY123 - 320".
                ViewModel.FlightNumber = string.Format("{0}{1} - {2}", SeatMapInfo.segment.OperatingAirline, SeatMapInfo?.segment?.FlightNumber, SeatMapInfo?.segment?.Equipment);

                if (seatMapPartialPassengerInfo != null)
                {
                    // The name is shown as LAST/FIRST.
                    ViewModel.FullName = string.Format("{0}/{1}", seatMapPartialPassengerInfo.LastName, seatMapPartialPassengerInfo.FirstName);
                }

                var seatMaprow = JsonConvert.SerializeObject(seatMapInfoDetial);
                foreach (var row in seatMapInfoDetial.Row)
                {
                    // Restarts at the column count for every aircraft row. With 7 columns, A lands
                    // on grid row 7, the aisle on 4 and F on 1, so grid row 0 stays empty.
                    colCount = SeatColumnsList.Count;
                    foreach (var slot in row.slot)
                    {
                        var tempColCount = 0;
                        // Used to spot slots that drew nothing, so that colCount still moves on
                        // for them.
                        var previousColCount = colCount;
                        if (slot.seat.statusEnum == SeatMapStatus.Available)
                        {
                            var isAlreadySelected = false;
                            // The passenger's current seat, matched case-insensitively, gets the
                            // recently-selected icon with no tap handler and no list entry, so it
                            // can't be tapped. isAlreadySelected skips every later branch for this
                            // slot.
                            if (seatMapPartialPassengerInfo?.SeatNumber != null && !string.IsNullOrWhiteSpace(seatMapPartialPassengerInfo?.SeatNumber?.Trim())
                                && seatMapPartialPassengerInfo.SeatNumber.Equals(slot.seat.number, StringComparison.OrdinalIgnoreCase))
                            {

                                isAlreadySelected = true;
                                var btnCurrentlySelected = GetSeatButton(slot.seat.number, seat_recently_selected, true);
                                seatMapGrid.Children.Add(btnCurrentlySelected, rowCount, colCount--);
                            }
                            if (OtherPassengerSeatNumbers != null && !isAlreadySelected)
                            {
                                // Counts as another passenger's seat only when the entry has the
                                // same origin, destination and departure time as this passenger,
                                // so seats on other legs are ignored.
                                var isOtherPassengerSlectedSeat = OtherPassengerSeatNumbers?.Where(s =>
                            {
                                if (s.SeatNumber != null && s?.Origin == seatMapPartialPassengerInfo?.Origin &&
                                s?.Destination == seatMapPartialPassengerInfo?.Destination && s?.DepartureTime == seatMapPartialPassengerInfo?.DepartureTime)
                                        return s.SeatNumber.Equals(slot.seat.number, StringComparison.OrdinalIgnoreCase);
                                    return false;
                                }).ToList().Count > 0;
                                if (isOtherPassengerSlectedSeat)
                                {
                                    // Marks the slot as drawn so the default available-seat path
                                    // below is skipped.
                                    tempColCount = 1;
                                    // This second filter matches on PassengerId, origin and
                                    // destination but not departure time. A match means the held
                                    // seat belongs to this passenger, so it is preselected and
                                    // stays tappable.
                                    var isCurrentlySelectedSeat = OtherPassengerSeatNumbers?.Where(s =>
                                    {
                                        if (s.SeatNumber != null && s?.PassengerId == seatMapPartialPassengerInfo?.PassengerId
                                        && s?.Origin == seatMapPartialPassengerInfo?.Origin &&
                                s?.Destination == seatMapPartialPassengerInfo?.Destination)
                                            return s.SeatNumber.Equals(slot.seat.number, StringComparison.OrdinalIgnoreCase);
                                        return false;
                                    }).ToList();
                                    if (isCurrentlySelectedSeat != null && isCurrentlySelectedSeat?.Count > 0)
                                    {
                                        var imgButton = GetSeatButton(slot.seat.number, seat_recently_selected, true);
                                        // Preselects this seat as pending. This object has no
                                        // Characterstics or Price, so when another seat is tapped
                                        // its icon reverts to seat_available.
                                        LastSelectedSeatButton = new SeatMapCustomLabel()
                                        {
                                            ButtonId = imgButton.Id,
                                            ButtonRef = imgButton,
                                            IsCurrentlySelected = true,
                                            SeatNumber = slot.seat.number
                                        };
                                        // The list entry shares ButtonId with the preselected
                                        // object, so tapping this seat again is treated as
                                        // deselecting it.
                                        SeatMapCustomButtonList.Add(new SeatMapCustomLabel
                                        {
                                            Name = string.Format("LblSeatMap{0}", slot.seat.number),
                                            ButtonId = imgButton.Id,
                                            IsSelected = false,
                                            ButtonRef = imgButton,
                                            IsOccupid = false,
                                            IsCurrentlySelected = true,
                                            SeatNumber = slot.seat.number
                                        });
                                        var tapGestureRecognizer = new TapGestureRecognizer();
                                        tapGestureRecognizer.Tapped += async (s, e) =>
                                        {
                                            await FindTheSelectedSeat(s as Image, SeatMapScrollView, null);
                                        };
                                        imgButton.GestureRecognizers.Add(tapGestureRecognizer);
                                        seatMapGrid.Children.Add(imgButton, rowCount, colCount--);
                                    }
                                    else
                                    {
                                        // Another passenger's seat: it shows the recently-selected
                                        // icon with no tap handler.
                                        var btnCurrentlySelected = GetSeatButton(slot.seat.number, seat_recently_selected, true);
                                        seatMapGrid.Children.Add(btnCurrentlySelected, rowCount, colCount--);
                                    }
                                }
                            }
                            // The normal path for an available seat that nobody holds. It uses an
                            // exit or premium icon if chargeable, otherwise an exit or plain
                            // available icon.
                            if (tempColCount == 0 && !isAlreadySelected)
                            {
                                var tapGestureRecognizer = new TapGestureRecognizer();
                                tapGestureRecognizer.Tapped += async (s, e) =>
                                {
                                    await FindTheSelectedSeat(s as Image, SeatMapScrollView, null);
                                };

                                if (slot.seat.Chargeable)
                                {
                                    Image btn;
                                    // An "EXIT" characteristic on the row takes precedence over
                                    // the premium icon.
                                    if (row.characteristic != null && row.characteristic.Count > 0 && row.characteristic.Contains("EXIT"))
                                    {
                                        btn = GetSeatButton(slot.seat.number, seat_exit, true);
                                    }
                                    else
                                    {
                                        btn = GetSeatButton(slot.seat.number, seat_premium, true);
                                    }

                                    var strDecimal = string.Empty;
                                    var currency = string.Empty;
                                    // Scans every passenger's seat prices. Each match overwrites
                                    // the previous one, so the last match found wins.
                                    foreach (var passengerSeatDetails in SeatMapInfo.passengerSeatDetails.PassengerSeatDetail)
                                    {
                                        if (passengerSeatDetails.SeatPrice != null)
                                        {
                                            foreach (var SeatPrice in passengerSeatDetails.SeatPrice)
                                            {
                                                if (SeatPrice.Value.Contains(slot.seat.number))
                                                {
                                                    // Uses the Price whose Id equals PriceRef and takes
                                                    // the first TotalFee's total amount. Any missing
                                                    // link in the chain yields null.
                                                    strDecimal = SeatMapInfo.pricing.Price.Where(price => price.Id == SeatPrice.PriceRef)?.FirstOrDefault()?.AncillaryFee?.TotalFee?.FirstOrDefault()?.Total?.Amount?.Value;

                                                    currency = SeatMapInfo.pricing.Price.Where(price => price.Id == SeatPrice.PriceRef)?.FirstOrDefault()?.AncillaryFee?.TotalFee?.FirstOrDefault()?.Total?.Amount?.Currency;
                                                }
                                            }
                                        }
                                    }
                                    // A chargeable seat with no resolved price still gets its icon
                                    // and tap handler but no list entry, so FindTheSelectedSeat
                                    // finds no match and a tap on it does nothing.
                                    if (!string.IsNullOrEmpty(strDecimal))
                                    {
                                        // The amount is parsed with the invariant culture, so
                                        // "25.50" becomes 25.5 whatever the device locale. A
                                        // non-numeric value throws, the outer catch logs it, and
                                        // the grid is never added to the page.
                                        SeatMapCustomButtonList.Add(new SeatMapCustomLabel
                                        {
                                            Name = string.Format("LblSeatMap{0}", slot.seat.number),
                                            ButtonId = btn.Id,
                                            IsSelected = true,
                                            ButtonRef = btn,
                                            IsOccupid = true,
                                            IsCurrentlySelected = false,
                                            SeatNumber = slot.seat.number,
                                            Characterstics = row.characteristic,
                                            amount = Convert.ToDouble(strDecimal, System.Globalization.CultureInfo.InvariantCulture),
                                            currency = currency,
                                            Price = strDecimal + " " + currency,
                                            HasPrice = true
                                        });
                                    }

                                    btn.GestureRecognizers.Add(tapGestureRecognizer);
                                    seatMapGrid.Children.Add(btn, rowCount, colCount--);
                                }
                                else
                                {
                                    Image Btn;
                                    if (row.characteristic != null && row.characteristic.Count > 0 && row.characteristic.Contains("EXIT"))
                                    {
                                        Btn = GetSeatButton(slot.seat.number, seat_exit, true);
                                    }
                                    else
                                    {
                                        Btn = GetSeatButton(slot.seat.number, seat_available, true);
                                    }
                                    // Free seat: Price stays null, so ShadeTheSelectedSeat shows
                                    // the free-seat alert unless the row is an exit row.
                                    SeatMapCustomButtonList.Add(new SeatMapCustomLabel
                                    {
                                        Name = string.Format("LblSeatMap{0}", slot.seat.number),
                                        ButtonId = Btn.Id,
                                        IsSelected = true,
                                        ButtonRef = Btn,
                                        IsOccupid = true,
                                        IsCurrentlySelected = false,
                                        SeatNumber = slot.seat.number,
                                        Characterstics = row.characteristic
                                    });
                                    Btn.GestureRecognizers.Add(tapGestureRecognizer);
                                    seatMapGrid.Children.Add(Btn, rowCount, colCount--);
                                }
                            }
                        }
                        else if (slot.seat.statusEnum == SeatMapStatus.Occupied || slot.seat.statusEnum == SeatMapStatus.Blocked)
                        {
                            // Occupied and blocked seats share one icon and get no tap handler.
                            var btnOccupid = GetSeatButton(slot.seat.number, seat_unavailable, true);
                            seatMapGrid.Children.Add(btnOccupid, rowCount, colCount--);
                        }
                        else if (slot.seat.statusEnum == SeatMapStatus.Blank && slot.columnRef != null && slot.columnRef.Equals("AISLE"))
                        {
                            // Only the Blank filler slots that ReconstructSeatMap creates carry a
                            // columnRef, so this matches the inserted aisle column. There it
                            // prints the row number as a disabled label.
                            var removeCell = new Label
                            {
                                FontSize = 16,
                                TextColor = Color.Black,
                                Text = string.Format("{0}", row.number)
                            };
                            removeCell.VerticalOptions = LayoutOptions.Center;
                            removeCell.HorizontalOptions = LayoutOptions.Center;
                            removeCell.IsEnabled = false;
                            seatMapGrid.Children.Add(removeCell, rowCount, colCount--);
                        }

                        // The slot drew nothing, for example a Blank seat in a real column or a
                        // seat with an unknown status, so it moves down one position anyway to
                        // keep later seats in their own rows.
                        if (previousColCount == colCount)
                            colCount--;
                    }
                    rowCount++;
                }
                // The grid is added only after every row is placed. Any exception earlier skips
                // both adds.
                StackLayoutSeatMapContainer.Children.Add(seatMapGrid);
                // The label strip is built from the same column count, so its labels line up with
                // the seat rows.
                this.StackLayoutCabinClass.Children.Add(InitializedCabinClassGrid(CreateCabinClassGrid()));
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Puts one white column name per grid row in reverse list order, starting at row 1,
        /// matching how ConstructSeatMap places seats. The last column lands on row 1 and the first
        /// on row SeatColumnsList.Count.
        /// </summary>
        Grid InitializedCabinClassGrid(Grid cabinClassGrid)
        {
            try
            {
                var i = 1;
                for (int rowIndex = SeatColumnsList.Count - 1; rowIndex >= 0; rowIndex--)
                {
                    var item = SeatColumnsList[rowIndex];
                    // The aisle column gets no label, but i still advances, so its row stays blank
                    // and later labels keep their alignment.
                    if (!item.name.Equals("AISLE"))
                    {
                        var cabinClassLabel = new Label
                        {
                            FontSize = 16,
                            FontFamily = "RobotoBold",
                            TextColor = Color.White,
                            Text = item.name
                        };
                        cabinClassLabel.VerticalOptions = LayoutOptions.Center;
                        cabinClassLabel.HorizontalOptions = LayoutOptions.Center;
                        cabinClassLabel.IsEnabled = false;
                        cabinClassGrid.Children.Add(cabinClassLabel, 0, i);
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
            }
            return cabinClassGrid;
        }
        /// <summary>
        /// Rebuilds SeatColumnsList and seatMapInfoDetial from the first cabin of the response.
        /// Each row gets exactly one slot per column, in column order, so ConstructSeatMap can
        /// place slots by position alone.
        /// </summary>
        async Task ReconstructSeatMap()
        {
            seatMapInfoDetial = new SeatMapRowAndCol();
            SeatColumnsList = new List<Column>();

            try
            {
                // True right after an AISLE column was inserted. It stops a second aisle-marked
                // column next to the first from inserting another one.
                bool isAiselExisit = false;
                if (SeatMapInfo?.cabin?.FirstOrDefault()?.Column != null)
                {
                    foreach (var column in SeatMapInfo.cabin.FirstOrDefault().Column)
                    {
                        SeatColumnsList.Add(new Column { id = column.id, name = column.name });
                        if (column.characteristic != null)
                        {
                            // Only the first characteristic is checked. For columns
                            // A,B,C(aisle),D(aisle),E,F this gives A,B,C,AISLE,D,E,F: C inserts
                            // the aisle, D only resets the flag.
                            if (column.characteristic?.FirstOrDefault()?.value == "AISLE" && !isAiselExisit)
                            {
                                isAiselExisit = true;
                                SeatColumnsList.Add(new Column { id = "AISLE", name = "AISLE" });
                                continue;
                            }
                        }
                        // Any column that didn't insert an aisle resets the flag.
                        isAiselExisit = false;
                    }
                }
                var seatMapCabin = JsonConvert.SerializeObject(SeatMapInfo);
                if (SeatMapInfo?.cabin?.FirstOrDefault()?.row != null)
                {
                    foreach (var row in SeatMapInfo.cabin.FirstOrDefault().row)
                    {
                        Row seatrow = new Row();

                        seatrow.number = row.number; seatrow.characteristic = row.characteristic;
                        seatrow.notPresent = row.notPresent;
                        seatrow.slot = new List<Slot>();
                        // A row with no number or no slots becomes all Blank fillers, including an
                        // aisle filler that later shows the empty row number.
                        if (!string.IsNullOrEmpty(row.number) && (row?.slot != null))
                        {
                            foreach (var col in SeatColumnsList)
                            {
                                // Slots are matched to columns by id. A column with no slot or no seat in it, which
                                // includes the synthetic aisle, gets a Blank filler tagged with
                                // that column id.
                                var emptyslot = row.slot?.Where(item => item.columnRef == col.id)?.FirstOrDefault();
                                // Slots with a seat are rebuilt without columnRef, so only the
                                // fillers below keep a column id.
                                if (emptyslot?.seat != null)
                                {
                                    SeatMapStatus status;
                                    if (emptyslot?.seat == null)
                                        status = SeatMapStatus.Blank;
                                    // The status is mapped from the exact strings AVAILABLE,
                                    // OCCUPIED and BLOCKED. Anything else becomes Blank, which
                                    // draws nothing.
                                    if (emptyslot.seat?.status == "AVAILABLE")
                                    {
                                        status = SeatMapStatus.Available;
                                    }
                                    else if (emptyslot.seat?.status == "OCCUPIED")
                                    {
                                        status = SeatMapStatus.Occupied;
                                    }
                                    else if (emptyslot.seat?.status == "BLOCKED")
                                    {
                                        status = SeatMapStatus.Blocked;
                                    }
                                    else
                                        status = SeatMapStatus.Blank;
                                    seatrow.slot.Add(new Slot
                                    {
                                        seat = new Seat
                                        {
                                            number = emptyslot.seat?.number,
                                            statusEnum = status,
                                            Chargeable = emptyslot.seat.Chargeable
                                        }
                                    });
                                }
                                else
                                {
                                    // A filler for a column that has no slot or seat in this row.
                                    // It is non-chargeable and tagged with the column id.
                                    seatrow.slot.Add(new Slot
                                    {
                                        columnRef = col.id,
                                        seat = new Seat
                                        {
                                            statusEnum = SeatMapStatus.Blank,
                                            Chargeable = false
                                        }
                                    });
                                }
                            }
                        }
                        else
                        {
                            foreach (var col in SeatColumnsList)
                            {
                                seatrow.slot.Add(new Slot
                                {
                                    columnRef = col.id,
                                    seat = new Seat
                                    {
                                        statusEnum = SeatMapStatus.Blank
                                    }
                                });
                            }
                        }
                        // Rows with no number are still kept, so every response row takes one grid
                        // column.
                        seatMapInfoDetial.Row.Add(seatrow);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}", CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PNR);
            }
            // Set even when the catch above ran, so partial results are still marked as
            // reconstructed.
            SeatMapInfo.isSeatMapReconstructed = true;
        }
        /// <summary>
        /// Equal-share star rows and columns sized from the ViewModel counts that ConstructSeatMap
        /// sets just before calling this.
        /// </summary>
        Grid CreateSeatMapGrid()
        {
            var glSeatMap = new Grid();
            try
            {
                var strRow = new RowDefinitionCollection();
                var strCol = new ColumnDefinitionCollection();

                for (int row = 1; row <= ViewModel.NumberOfRows; row++)
                {
                    strRow.Add(new RowDefinition
                    {
                        Height = new GridLength(1, GridUnitType.Star)
                    });
                }
                for (int col = 1; col <= ViewModel.NumberOfColumns; col++)
                {
                    strCol.Add(new ColumnDefinition
                    {
                        Width = new GridLength(1, GridUnitType.Star)
                    });
                }

                glSeatMap.ColumnDefinitions = strCol;
                glSeatMap.RowDefinitions = strRow;
                glSeatMap.VerticalOptions = LayoutOptions.Center;
                glSeatMap.Padding = new Thickness(5, 5, 5, 5);
                // The height is fixed, so the star rows split 400 units among the seat columns.
                glSeatMap.HeightRequest = 400;
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
            }
            return glSeatMap;
        }

        /// <summary>
        /// Handles a tap on a listed seat image. It reverts the previous pending seat's icon, then
        /// either deselects the seat, if the same seat was tapped again, or shades the new one and
        /// asks for confirmation.
        /// </summary>
        public async Task FindTheSelectedSeat(Image clickedSeatButton, ScrollView SeatMapScrollView, Label lblSelectSeat)
        {
            try
            {
                foreach (var button in SeatMapCustomButtonList)
                {
                    var isFoundButton = false;
                    // Element Id is a per-view Guid, so at most one entry matches the tapped
                    // image.
                    if (button.ButtonId == clickedSeatButton.Id)
                    {
                        // The previous seat's icon is restored by exit row first, then by price,
                        // otherwise to plain available.
                        if (LastSelectedSeatButton != null)
                        {
                            if (LastSelectedSeatButton.Characterstics != null && LastSelectedSeatButton.Characterstics.Count > 0 && LastSelectedSeatButton.Characterstics.Contains("EXIT"))
                            {
                                LastSelectedSeatButton.ButtonRef.Source = seat_exit;
                            }
                            else if (!string.IsNullOrEmpty(LastSelectedSeatButton.Price))
                            {
                                LastSelectedSeatButton.ButtonRef.Source = seat_premium;
                            }
                            else
                            {
                                LastSelectedSeatButton.ButtonRef.Source = seat_available;
                            }
                            // Same seat tapped twice: it is deselected with no dialog, and nothing
                            // stays pending.
                            if (LastSelectedSeatButton.ButtonId == button.ButtonId)
                            {
                                if (!string.IsNullOrEmpty(LastSelectedSeatButton.Price))
                                {
                                    clickedSeatButton.Source = seat_premium;
                                }
                                isFoundButton = true;
                                LastSelectedSeatButton = null;
                            }
                        }
                        if (isFoundButton)
                        {
                            break;
                        }

                        // A different seat: it becomes pending and the confirmation flow starts.
                        await ShadeTheSelectedSeat(button, SeatMapScrollView, lblSelectSeat);

                        return;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Marks the seat as pending and shades it, then asks for confirmation. Exit-row seats get
        /// a popup and all others get a premium or free alert. Only confirmation calls
        /// selectSeat_Clicked.
        /// </summary>
        async Task ShadeTheSelectedSeat(SeatMapCustomLabel button, ScrollView SeatMapScrollView, Label lblSelectSeat)
        {
            try
            {
                // Set before the dialog, so a cancelled dialog leaves the seat shaded and pending
                // until another tap or the notification close handler resets it.
                LastSelectedSeatButton = button;
                button.ButtonRef.Source = seats_currently_selected;
                if (LastSelectedSeatButton.Characterstics != null && LastSelectedSeatButton.Characterstics.Count > 0 && LastSelectedSeatButton.Characterstics.Contains("EXIT"))
                {
                    // Every exit-row seat uses the popup, priced or free. The final flag tells it
                    // whether a price exists. The callback runs the selection on yes and pops the
                    // popup for either answer.
                    await PopupNavigation.Instance.PushAsync(new SeatConfirmationPopupPage(button.SeatNumber, button.Price, button.Price, null, async (responseBool) =>
                    {
                        if (responseBool)
                        {
                            await selectSeat_Clicked();
                        }
                        await PopupNavigation.Instance.PopAsync();
                    }, true, button.Price != null), true);
                }
                else if (button.Price != null)
                {
                    // A non-null Price means a priced seat. Free entries never set Price.
                    var price = await PageService.GetPageServiceInstance.OnDisplayAlertAsync
                     (Shared.Resources.PremiumSeat, "" + Shared.Resources.Price + " :" + button.Price + " \n" + Shared.Resources.SeatNumber + " : " + button.SeatNumber,
                     Shared.Resources.Select, Shared.Resources.Cancel);
                    if (price)
                    {
                        await selectSeat_Clicked();
                    }
                }
                else
                {
                    var freeSeat = await PageService.GetPageServiceInstance.OnDisplayAlertAsync
                         (Shared.Resources.FreeSeat, "" + Shared.Resources.SeatNumber + " : " + button.SeatNumber,
                         Shared.Resources.Select, Shared.Resources.Cancel);
                    if (freeSeat)
                    {
                        await selectSeat_Clicked();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Creates a 50x50 seat image whose AutomationId is the seat code. Every call in this page
        /// passes isEnabled true.
        /// </summary>
        public Image GetSeatButton(string seatCode, string imageSource, bool isEnabled = false)
        {
            var seatButton = new Image
            {
                //Image Button with Source defined and a 50px width/height request
                Source = imageSource,
                WidthRequest = 50,
                HeightRequest = 50,
                AutomationId = seatCode,
                IsEnabled = isEnabled,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
            };

            return seatButton;

        }

        /// <summary>
        /// A one-column label strip with NumberOfRows star rows, coloured from the application
        /// resource "etColor".
        /// </summary>
        Grid CreateCabinClassGrid()
        {
            var glSeatMap = new Grid();
            var strRow = new RowDefinitionCollection();
            var strCol = new ColumnDefinitionCollection();
            try
            {
                for (int row = 1; row <= ViewModel.NumberOfRows; row++)
                {
                    strRow.Add(new RowDefinition
                    {
                        Height = new GridLength(1, GridUnitType.Star)
                    });
                }
                strCol.Add(new ColumnDefinition
                {
                    Width = new GridLength(1, GridUnitType.Star)
                });

                glSeatMap.ColumnDefinitions = strCol;
                glSeatMap.RowDefinitions = strRow;
                glSeatMap.BackgroundColor = (Color)Application.Current.Resources["etColor"];
                glSeatMap.VerticalOptions = LayoutOptions.FillAndExpand;
                glSeatMap.HorizontalOptions = LayoutOptions.FillAndExpand;
                glSeatMap.Padding = new Thickness(5, 5, 5, 5);
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
            }
            return glSeatMap;
        }

        async void scrollRirection_Clicked(object sender, EventArgs args)
        {
            await ScrollViewSeatMapContainer.ScrollToAsync(ScrollViewSeatMapContainer.Y, ScrollViewSeatMapContainer.X, true);
        }

        /// <summary>
        /// Asks to cancel check-in. Only Yes pops the navigation to the root page.
        /// </summary>
        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            if (!await DisplayAlert(Shared.Resources.AreYouSureYouWantToCancelThisCheckIn, null, Shared.Resources.Yes, Shared.Resources.No))
            {
                return;
            }
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }

        /// <summary>
        /// Passes the pending seat to the caller as a one-passenger SeatFlightInfo, copying the
        /// passenger's fields onto a new object with the chosen seat number.
        /// </summary>
        async Task selectSeat_Clicked()
        {
            // Returns silently while busy or when no passenger info was given.
            if (IsBusy || seatMapPartialPassengerInfo == null)
            {
                return;
            }
            try
            {
                // Shows a toast when nothing is pending, for example a second confirmation after
                // the first has cleared it.
                if (LastSelectedSeatButton == null)
                {
                    Shared.Resources.PleaseSelectASeatFirst.ToToast();
                    return;
                }
                using (new HUD())
                {
                    var seatFlightInfo = new SeatFlightInfo();
                    // A new object is built, so the page's own passenger info keeps its original
                    // SeatNumber.
                    var partialSeatMapInfo = new SeatMapPartialPassengerInfo
                    {
                        PassengerIndex = seatMapPartialPassengerInfo.PassengerIndex,
                        PassengerId = seatMapPartialPassengerInfo.PassengerId,
                        PassengerName = this.seatMapPartialPassengerInfo.PassengerName,
                        FirstName = this.seatMapPartialPassengerInfo.FirstName,
                        LastName = this.seatMapPartialPassengerInfo.LastName,
                        PassengerType = this.seatMapPartialPassengerInfo.PassengerType,
                        SegmentId = seatMapPartialPassengerInfo.SegmentId,
                        IsPassengerSeatSelected = seatMapPartialPassengerInfo.IsPassengerSeatSelected,
                        IsSeatNotSelected = seatMapPartialPassengerInfo.IsSeatNotSelected,
                        SeatNumber = LastSelectedSeatButton.SeatNumber,
                        Origin = seatMapPartialPassengerInfo.Origin,
                        Destination = seatMapPartialPassengerInfo.Destination,
                        FlightNumber = seatMapPartialPassengerInfo.FlightNumber,
                        AirlineCode = seatMapPartialPassengerInfo.AirlineCode,
                        Aircraft = seatMapPartialPassengerInfo.Aircraft,
                        DepartureTime = seatMapPartialPassengerInfo.DepartureTime
                    };

                    // Only the priced chargeable-seat path sets HasPrice, so free and preselected
                    // seats send no price.
                    if (LastSelectedSeatButton.HasPrice)
                    {
                        partialSeatMapInfo.HasPrice = true;
                        partialSeatMapInfo.Price = LastSelectedSeatButton.Price;
                        partialSeatMapInfo.BasePrice = new BasePrice
                        {
                            amount = LastSelectedSeatButton.amount,
                            currency = LastSelectedSeatButton.currency
                        };
                    }
                    seatFlightInfo.Add(partialSeatMapInfo);
                    // Runs synchronously inside the HUD scope. If the callback throws, the
                    // exception is logged and the seat stays pending.
                    SeatSelectedAction.Invoke(seatFlightInfo);
                    // Cleared after the callback so the same selection is not sent twice.
                    LastSelectedSeatButton = null;
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
            }
        }

       
        /// <summary>
        /// Cancels the pending choice: its icon is set to recently-selected, the seat map scroll
        /// view returns to its start, and nothing stays pending.
        /// </summary>
        async void SeatMapNotificationBoxCloseButton_Clicked(object source, EventArgs args)
        {
            try
            {
                foreach (var button in SeatMapCustomButtonList)
                {
                    // The pending seat is cleared on its first match, so at most one entry is
                    // changed.
                    if (LastSelectedSeatButton != null && LastSelectedSeatButton.ButtonId == button.ButtonId)
                    {
                        button.ButtonRef.Source = seat_recently_selected;
                        await SeatMapScrollView.ScrollToAsync(SeatMapScrollView, ScrollToPosition.Start, true);
                        LastSelectedSeatButton = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
            }
        }
    }
}
