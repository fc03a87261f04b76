/*
 * Builds a page for emailing boarding passes: the constructor collects passenger display names
 * from the selected-person list or, failing that, from the check-in reservation, and Initialize
 * adds one form section with a passenger picker and an email entry to mainStack. The click handler
 * walks mainStack's sections by fixed child positions, pairs each chosen name with a trimmed,
 * validated email and counts errors. Only when at least one pair was collected and no error was
 * counted is the name-to-email dictionary passed to ViewModel.emailboardingPassAsync; afterwards
 * the dictionary is replaced with an empty one.
 */
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.CheckIn
{
    /// <summary>
    /// BoardingPassEmailInput class.
    /// </summary>
    public partial class BoardingPassEmailInput : BoardingPassEmailInputXaml
    {
        private Random random = new Random();
        /// <summary>
        /// Maps a picked passenger display name to its email; filled during one click, keyed by
        /// name so each passenger can appear at most once, and replaced with an empty dictionary at
        /// the end of every click.
        /// </summary>
        public Dictionary<string, string> emailsAndNames = new Dictionary<string, string>();
        /// <summary>
        /// Display names offered in the picker, in the form "Prefix Last/First Middle" or a full
        /// name.
        /// </summary>
        public List<string> PersonName = new List<string>();
        /// <summary>
        /// Assigned the same list instance as PersonName, not a copy, so changes to either are seen
        /// by both.
        /// </summary>
        public List<string> personSelected = new List<string>();
        public IValidation validation = DependencyService.Get<IValidation>();

        public int num { get; set; }
        /// <summary>
        /// Stays at its default of 1 when no names are found; otherwise set to the number of
        /// collected names.
        /// </summary>
        public int NumberOfPasssenger = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoardingPassEmailInput" /> class.
        /// </summary>
        public BoardingPassEmailInput()
        {
            try
            {
                // Selected persons take priority; the reservation's passenger list is used only
                // when there are none.
                if (BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList != null &&
                    BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList?.Count > 0)
                {
                    foreach (var item in BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList)
                    {
                        // Uses the structured name only when both first and last name are
                        // non-blank.
                        if (item?.FirstName != null && !string.IsNullOrEmpty(item?.FirstName) &&
                            !string.IsNullOrWhiteSpace(item?.FirstName) &&
                            item?.LastName != null && !string.IsNullOrEmpty(item?.LastName) &&
                            !string.IsNullOrWhiteSpace(item?.LastName))
                        {
                            // Null parts concatenate as empty strings, so Prefix "MR", Last "DOE",
                            // First "JOHN" and no middle name give "MR DOE/JOHN " with a trailing
                            // space.
                            var selectedPerson = item?.Prefix + " " + item?.LastName + "/" + item?.FirstName + " " + item?.MiddleName;
                            PersonName.Add(selectedPerson);
                        }
                        else if (item?.FullName != null)
                        {
                            PersonName.Add(item?.FullName);
                        }
                        else
                        {
                            // A person with neither a usable first/last name nor a FullName adds
                            // every reservation passenger, and this happens again for each such
                            // person.
                            if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger != null &&
                                CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.Count > 0)
                            {
                                foreach (var pass in CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger)
                                {
                                    var objItem = pass?.PersonName?.Prefix + " " + pass?.PersonName?.Last + "/" + pass?.PersonName?.First + " " + pass?.PersonName?.Middle;
                                    PersonName.Add(objItem);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger != null &&
                    CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.Count > 0)
                    {
                        foreach (var pass in CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger)
                        {
                            var objItem = pass?.PersonName?.Prefix + " " + pass?.PersonName?.Last + "/" + pass?.PersonName?.First + " " + pass?.PersonName?.Middle;
                            PersonName.Add(objItem);
                        }
                    }
                }

                // Leaves NumberOfPasssenger at 1 when no name was collected.
                if (PersonName != null && PersonName?.Count > 0)
                {
                    NumberOfPasssenger = PersonName.Count;
                }

                // The XAML elements, including mainStack and submiteBtn, exist only after
                // InitializeComponent, so it must run before they are used and before Initialize
                // adds to mainStack.
                InitializeComponent();
                Title = Shared.Resources.EmailBoardingPass;
                submiteBtn.IsVisible = true;
                personSelected = PersonName;
                Initialize();
            }
            catch (Exception ex)
            {
                // Any failure while gathering names or building the page is logged and swallowed,
                // so the page can appear with an empty or partial form.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        /// <summary>
        /// Adds one section to mainStack. Its child order is relied on by the click handler: 0
        /// divider, 1 passenger row (icon, picker), 2 passenger error label, 3 email row (icon,
        /// entry), 4 email error label.
        /// </summary>
        protected override void Initialize()
        {
            try
            {
                var divider = new HeaderDivider { BackgroundColor = Color.White };
                var title = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    HeightRequest = 30,
                    WidthRequest = 30,
                    VerticalOptions = LayoutOptions.Center,
                    Text = FontAwesome.FAUser,
                    FontFamily = "FontAwesome",
                    FontSize = 30,
                };

                // Picker for choosing which passenger the email belongs to; its SelectedItem
                // becomes the dictionary key.
                var passPikcer = new Picker()
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Title = Shared.Resources.SelectpassengerName,
                    FontSize = 18,
                };

                // Starts hidden; the click handler counts the section as an error if it is
                // visible, but never shows it.
                var passErrorLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    Text = Shared.Resources.PleaseSelectAtleastOnePassenger,
                    TextColor = Color.Red,
                    FontSize = 11,
                    IsVisible = false
                };

                // Repoints personSelected at PersonName again, so the picker lists exactly the
                // names gathered in the constructor.
                personSelected = PersonName;

                foreach (var item in personSelected)
                {
                    passPikcer.Items.Add(item);
                }

                var passStack = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 40,
                    Padding = 7,
                    Spacing = 10,
                    Orientation = StackOrientation.Horizontal,
                };
                passStack.Children.Add(title);
                // The picker must stay the second child (index 1) of this row, because the click
                // handler reads it from that position.
                passStack.Children.Add(passPikcer);

                var passEmail = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    HeightRequest = 30,
                    WidthRequest = 30,
                    VerticalOptions = LayoutOptions.Center,
                    Text = FontAwesome.FAEnvelope,
                    FontFamily = "FontAwesome",
                    FontSize = 22,
                };

                var passEmailEntry = new SportEntry()
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Placeholder = Shared.Resources.EnterEmail
                };

                var emailStack = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 40,
                    Padding = 7,
                    Spacing = 10,
                    Orientation = StackOrientation.Horizontal,
                };

                // Starts hidden; shown by the click handler when the entered address fails
                // validation, and hidden again at the start of every click.
                var passEmailErrorLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    Text = Shared.Resources.EmailAddressIsRequired,
                    TextColor = Color.Red,
                    FontSize = 12,
                    IsVisible = false
                };
                emailStack.Children.Add(passEmail);
                // The entry must stay the second child (index 1) of this row, for the same
                // positional lookup.
                emailStack.Children.Add(passEmailEntry);

                var stackpass = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    Padding = 7,
                    Spacing = 10,
                    Orientation = StackOrientation.Vertical,
                    BackgroundColor = Color.White,
                };

                stackpass.Children.Add(divider);
                stackpass.Children.Add(passStack);
                stackpass.Children.Add(passErrorLabel);
                stackpass.Children.Add(emailStack);
                stackpass.Children.Add(passEmailErrorLabel);
                // The section is appended, so any children already in mainStack stay ahead of it.
                mainStack.Children.Add(stackpass);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Makes three passes over the visible children of mainStack: first hide old email errors,
        /// then collect name and email pairs, then count sections that still show an error label.
        /// </summary>
        async void EmailBoardingPass_Clicked(object sender, EventArgs e)
        {
            try
            {
                int errorCount = 0;
                foreach (var item in mainStack.Children)
                {
                    // Also true for a null child, since null is not equal to false; a child that
                    // is not a StackLayout leaves section null, and the fallback new Label or
                    // StackLayout objects absorb the updates.
                    if (item?.IsVisible != false)
                    {
                        var section = item as StackLayout;
                        Label Error2 = new Label();

                        if (section?.Children[4] != null)
                        {
                            Error2 = section?.Children[4] as Label;
                        }

                        // Clearing earlier email errors first means the third pass only counts
                        // errors raised during this click.
                        Error2.IsVisible = false;
                    }
                }
                foreach (var item in mainStack.Children)
                {
                    if (item?.IsVisible != false)
                    {
                        var section = item as StackLayout;
                        StackLayout PassegerSection = new StackLayout();
                        StackLayout PassegerSection2 = new StackLayout();

                        Label Error2;

                        if (section?.Children[1] != null)
                        {
                            PassegerSection = section?.Children[1] as StackLayout;
                        }
                        else
                            PassegerSection = new StackLayout();

                        if (section?.Children[3] != null)
                        {
                            PassegerSection2 = section?.Children[3] as StackLayout;
                        }
                        else
                            PassegerSection2 = new StackLayout();

                        if (section?.Children[4] != null)
                        {
                            Error2 = section?.Children[4] as Label;
                        }
                        else
                            Error2 = new Label();

                        var passPicker = new Picker();
                        var passEntry = new SportEntry();

                        if (PassegerSection?.Children[1] != null)
                        {
                            passPicker = PassegerSection?.Children[1] as Picker;
                        }

                        if (PassegerSection2?.Children[1] != null)
                        {
                            passEntry = PassegerSection2?.Children[1] as SportEntry;
                        }

                        // Null when no passenger is picked, which sends the handler to the branch
                        // that focuses the picker and counts an error.
                        var nameKey = passPicker?.SelectedItem?.ToString();
                        var nameValue = passEntry?.Text;

                        if (nameKey != null)
                        {
                            nameValue = nameValue?.Trim();
                            if (validation.isValidEmailAddress(nameValue))
                            {
                                // Picking the same name in two sections only shows a warning
                                // toast; it does not add to errorCount, so the pairs already
                                // collected can still be sent.
                                if (emailsAndNames.ContainsKey(nameKey))
                                {
                                    Shared.Resources.PleaseSelectOtherPassengerName.ToToast(ToastNotificationType.Warning, null);
                                }
                                else
                                {
                                    emailsAndNames.Add(nameKey, nameValue);
                                }
                            }
                            else
                            {
                                // Showing the email error label here is what makes the third pass
                                // count this section.
                                Error2.IsVisible = true;
                                passEntry.Focus();
                            }
                        }
                        else
                        {
                            // A missing passenger is counted directly because the passenger error
                            // label at index 2 is never made visible.
                            passPicker.Focus();
                            errorCount = errorCount + 1;
                        }
                    }
                }
                foreach (var item in mainStack.Children)
                {
                    if (item?.IsVisible != false)
                    {
                        var section = item as StackLayout;

                        Label Error;
                        Label Error2;

                        if (section?.Children[2] != null)
                        {
                            Error = section?.Children[2] as Label;
                        }
                        else
                            Error = new Label();

                        if (section?.Children[4] != null)
                        {
                            Error2 = section?.Children[4] as Label;
                        }
                        else
                            Error2 = new Label();

                        // Each section adds at most one, even if both of its labels are visible.
                        if (Error?.IsVisible == true || Error2?.IsVisible == true)
                        {
                            errorCount = errorCount + 1;
                        }
                    }
                }

                // For example, one section with "MR DOE/JOHN " picked and a valid address gives
                // one pair and errorCount 0, so it is sent; a section with no pick makes
                // errorCount 1 and nothing is sent.
                if (emailsAndNames != null && emailsAndNames.Count > 0 && errorCount == 0)
                {
                    // ConfigureAwait(false) lets the code after the await, including the
                    // dictionary reset, run off the UI thread.
                    await ViewModel.emailboardingPassAsync(emailsAndNames).ConfigureAwait(false);
                }

                // Runs whether or not anything was sent, so every click starts with an empty
                // dictionary and pairs are never carried over.
                emailsAndNames = new Dictionary<string, string>();
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the dictionary reset above is skipped if the
                // exception happens before it.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
