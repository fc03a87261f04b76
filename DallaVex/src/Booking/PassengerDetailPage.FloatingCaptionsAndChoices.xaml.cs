/*
 * Gives six passenger entry fields a floating caption and stores choices made in popup pickers on
 * the view model. The constructor attaches a Focused and an Unfocused handler to each entry. Focus
 * makes the matching caption label visible, lifts it above the entry and clears the placeholder.
 * Unfocus on an empty entry fades the caption, drops it back and restores the placeholder. The
 * picker handlers take a PopupDataPickerModel and write a display string plus a typed object to
 * ViewModel; the optional pickers treat null or a value of "DEFAULT" in any letter case as
 * clearing the choice.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class PassengerDetailPage : PassengerDetailPageXaml
    {
        /// <summary>
        /// Builds the page and then attaches the caption animations. Each entry is paired with its
        /// own caption label and resource text, and every pair follows the focus and unfocus
        /// pattern traced on the first-name field.
        /// </summary>
        public PassengerDetailPage()
        {
            // Creates the named XAML elements, so it has to run before the handlers below
            // subscribe to those entries' events.
            InitializeComponent();
            InitializePage();

            
            // On focus the caption's colour, visibility and text are reset every time, so it is
            // ready even after an earlier unfocus faded it out; only the animation depends on
            // whether the entry already holds text.
            etryFirstName.Focused += async (s, a) =>
            {
                etryFirstName.TextColor = Color.FromHex("#212121");
                HiddenLabel.TextColor = Color.FromHex("#666666");
                HiddenLabel.IsVisible = true;
                HiddenLabel.Text = DallaVex.Shared.Resources.FirstName_Star;
                // With an empty entry the caption is faded to full opacity while it moves up;
                // Task.WhenAll runs both animations together and resumes only when both have
                // finished.
                if (string.IsNullOrEmpty(etryFirstName.Text))
                {
                  
                    // The lift differs by platform. With an entry at Y = 100, the caption's
                    // TranslationY goes to 75 on Android and to 70 on any other platform, over 10
                    // ms, while the fade takes 120 ms.
                    if (Device.RuntimePlatform == "Android")
                    {
                        await Task.WhenAll(
                    HiddenLabel.FadeTo(1, 120),
                    HiddenLabel.TranslateTo(HiddenLabel.TranslationX, etryFirstName.Y - 25, 10u, Easing.BounceIn)
                  );
                    }
                    else {
                        await Task.WhenAll(
                        HiddenLabel.FadeTo(1, 120),
                        HiddenLabel.TranslateTo(HiddenLabel.TranslationX, etryFirstName.Y-30, 10u, Easing.BounceIn)
                      );
                    }

                    // Cleared once the caption is in place, since the caption now shows the same
                    // resource text the placeholder held.
                    etryFirstName.Placeholder = null;
                }
                else
                {
                    // With text already entered the caption is not faded, only moved to the same
                    // platform offset so it sits above the existing text.
                    if (Device.RuntimePlatform == "Android")
                    {
                        await HiddenLabel.TranslateTo(HiddenLabel.TranslationX, etryFirstName.Y - 25, 10u, Easing.BounceIn);
                    }
                    else {
                        await HiddenLabel.TranslateTo(HiddenLabel.TranslationX, etryFirstName.Y-30, 10u, Easing.BounceIn);
                    }
                    
                }

            };

            // Leaving the field undoes the caption only when nothing was typed; with text present
            // the caption stays raised as the field's label.
            etryFirstName.Unfocused += async (s, a) =>
            {
                if (string.IsNullOrEmpty(etryFirstName.Text))
                {
                    // Fades to zero over 180 ms while the caption returns to a TranslationY equal
                    // to the entry's Y in 50 ms. IsVisible stays true, so the next focus only has
                    // to fade it back in.
                    await Task.WhenAll(
                  HiddenLabel.FadeTo(0, 180),
                  HiddenLabel.TranslateTo(HiddenLabel.TranslationX, etryFirstName.Y, 50u, Easing.BounceIn)
                );

                    // Runs after the fade, so the placeholder reappears only once the caption is
                    // gone, with the same text the caption had shown.
                    etryFirstName.Placeholder = DallaVex.Shared.Resources.FirstName_Star;
                }
              
            };

            // Start Animation for Last name


            etrLastName.Focused += async (s, a) =>
            {
                // Last name repeats the first-name pattern with lastNameHiddenLabel and the
                // LastName_Star text, using the same colours.
                etrLastName.TextColor = Color.FromHex("#212121");
                lastNameHiddenLabel.TextColor = Color.FromHex("#666666");
                lastNameHiddenLabel.IsVisible = true;
                lastNameHiddenLabel.Text = DallaVex.Shared.Resources.LastName_Star;
                if (string.IsNullOrEmpty(etrLastName.Text))
                {
                   
                    // Same offsets as first name: 25 above the entry on Android and 30 elsewhere.
                    if (Device.RuntimePlatform == "Android")
                    {
                        await Task.WhenAll(
                    lastNameHiddenLabel.FadeTo(1, 120),
                    lastNameHiddenLabel.TranslateTo(lastNameHiddenLabel.TranslationX, etrLastName.Y - 25, 10u, Easing.BounceIn)
                  );
                    }
                    else {
                        await Task.WhenAll(
                   lastNameHiddenLabel.FadeTo(1, 120),
                   lastNameHiddenLabel.TranslateTo(lastNameHiddenLabel.TranslationX, etrLastName.Y - 30, 10u, Easing.BounceIn)
                 );
                    }
                   

                    etrLastName.Placeholder = null;
                }
                else
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        await lastNameHiddenLabel.TranslateTo(lastNameHiddenLabel.TranslationX, etrLastName.Y - 25, 10u, Easing.BounceIn);
                    }
                    else {
                        await lastNameHiddenLabel.TranslateTo(lastNameHiddenLabel.TranslationX, etrLastName.Y - 30, 10u, Easing.BounceIn);
                    }
                   
                }

            };

            // Returns the last-name caption to rest and restores the placeholder only when the
            // field was left empty.
            etrLastName.Unfocused += async (s, a) =>
            {
               

                    if (string.IsNullOrEmpty(etrLastName.Text))
                {
                    await Task.WhenAll(
                  lastNameHiddenLabel.FadeTo(0, 180),
                  lastNameHiddenLabel.TranslateTo(lastNameHiddenLabel.TranslationX, etrLastName.Y, 50u, Easing.BounceIn)
                );

                    etrLastName.Placeholder = DallaVex.Shared.Resources.LastName_Star;
                }

            };

            // Start Animation for middle name


            etrMiddleName.Focused += async (s, a) =>
            {
                etrMiddleName.TextColor = Color.FromHex("#212121");
                middleNameHiddenLabel.TextColor = Color.FromHex("#666666");
                middleNameHiddenLabel.IsVisible = true;
                // Middle name uses the MiddleName resource, without the _Star variant used by the
                // first- and last-name captions, for both the caption and the restored
                // placeholder.
                middleNameHiddenLabel.Text = DallaVex.Shared.Resources.MiddleName;
                if (string.IsNullOrEmpty(etrMiddleName.Text))
                {
                  
                    if (Device.RuntimePlatform == "Android")
                    {
                        await Task.WhenAll(
                    middleNameHiddenLabel.FadeTo(1, 120),
                    middleNameHiddenLabel.TranslateTo(middleNameHiddenLabel.TranslationX, etrMiddleName.Y - 25, 10u, Easing.BounceIn)
                  );
                    }
                    else {
                        await Task.WhenAll(
                    middleNameHiddenLabel.FadeTo(1, 120),
                    middleNameHiddenLabel.TranslateTo(middleNameHiddenLabel.TranslationX, etrMiddleName.Y - 30, 10u, Easing.BounceIn)
                  );
                    }
                   

                    etrMiddleName.Placeholder = null;
                }
                else
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        await middleNameHiddenLabel.TranslateTo(middleNameHiddenLabel.TranslationX, etrMiddleName.Y - 25, 10u, Easing.BounceIn);
                    }
                    else {
                        await middleNameHiddenLabel.TranslateTo(middleNameHiddenLabel.TranslationX, etrMiddleName.Y - 30, 10u, Easing.BounceIn);
                    }
                   

                }

            };

            // Same empty-field check and reverse animation as the other fields, restoring
            // MiddleName as the placeholder.
            etrMiddleName.Unfocused += async (s, a) =>
            {
                if (string.IsNullOrEmpty(etrMiddleName.Text))
                {
                    await Task.WhenAll(
                  middleNameHiddenLabel.FadeTo(0, 180),
                  middleNameHiddenLabel.TranslateTo(middleNameHiddenLabel.TranslationX, etrMiddleName.Y, 50u, Easing.BounceIn)
                );

                    etrMiddleName.Placeholder = DallaVex.Shared.Resources.MiddleName;
                }
            };

            // Start Animation for Frequent flyer


            etyFrequentFlyerNumber.Focused += async (s, a) =>
            {
                etyFrequentFlyerNumber.TextColor = Color.FromHex("#212121");
                flyerNumberHiddenLabel.TextColor = Color.FromHex("#666666");
                flyerNumberHiddenLabel.IsVisible = true;
                // The frequent-flyer caption and placeholder both use FrequentFlyerNumber and
                // follow the same lift, fade and restore steps.
                flyerNumberHiddenLabel.Text = DallaVex.Shared.Resources.FrequentFlyerNumber;
                if (string.IsNullOrEmpty(etyFrequentFlyerNumber.Text))
                {
                  
                    if (Device.RuntimePlatform == "Android")
                    {
                        await Task.WhenAll(
                    flyerNumberHiddenLabel.FadeTo(1, 120),
                    flyerNumberHiddenLabel.TranslateTo(flyerNumberHiddenLabel.TranslationX, etyFrequentFlyerNumber.Y - 25, 10u, Easing.BounceIn)
                  );
                    }
                    else {
                        await Task.WhenAll(
                    flyerNumberHiddenLabel.FadeTo(1, 120),
                    flyerNumberHiddenLabel.TranslateTo(flyerNumberHiddenLabel.TranslationX, etyFrequentFlyerNumber.Y - 30, 10u, Easing.BounceIn)
                  );

                    }
                   

                    etyFrequentFlyerNumber.Placeholder = null;

                    

                }
                else
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        await flyerNumberHiddenLabel.TranslateTo(flyerNumberHiddenLabel.TranslationX, etyFrequentFlyerNumber.Y - 25, 10u, Easing.BounceIn);
                    }
                    else {
                        await flyerNumberHiddenLabel.TranslateTo(flyerNumberHiddenLabel.TranslationX, etyFrequentFlyerNumber.Y - 30, 10u, Easing.BounceIn);
                    }
                   

                }
                

            };

            // Only an empty frequent-flyer entry loses its caption and gets its placeholder back.
            etyFrequentFlyerNumber.Unfocused += async (s, a) =>
            {
             

                    if (string.IsNullOrEmpty(etyFrequentFlyerNumber.Text))
                {
                    await Task.WhenAll(
                  flyerNumberHiddenLabel.FadeTo(0, 180),
                  flyerNumberHiddenLabel.TranslateTo(flyerNumberHiddenLabel.TranslationX, etyFrequentFlyerNumber.Y, 50u, Easing.BounceIn)
                );

                    etyFrequentFlyerNumber.Placeholder = DallaVex.Shared.Resources.FrequentFlyerNumber;
                }

            };

            // Start Animation for optional email name


            etyEmailOPtional.Focused += async (s, a) =>
            {
                etyEmailOPtional.TextColor = Color.FromHex("#212121");
                optionalEmailHiddenLabel.TextColor = Color.FromHex("#666666");
                optionalEmailHiddenLabel.IsVisible = true;
                // The optional email field uses the EmailAddress resource for its caption and its
                // placeholder.
                optionalEmailHiddenLabel.Text = DallaVex.Shared.Resources.EmailAddress;
                if (string.IsNullOrEmpty(etyEmailOPtional.Text))
                {
                   
                    if (Device.RuntimePlatform == "Android")
                    {
                        await Task.WhenAll(
                    optionalEmailHiddenLabel.FadeTo(1, 120),
                    optionalEmailHiddenLabel.TranslateTo(optionalEmailHiddenLabel.TranslationX, etyEmailOPtional.Y - 25, 10u, Easing.BounceIn)
                  );
                    }
                    else {
                        await Task.WhenAll(
                   optionalEmailHiddenLabel.FadeTo(1, 120),
                   optionalEmailHiddenLabel.TranslateTo(optionalEmailHiddenLabel.TranslationX, etyEmailOPtional.Y - 30, 10u, Easing.BounceIn)
                 );
                    }
                   

                    etyEmailOPtional.Placeholder = null;

                }
                else
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        await optionalEmailHiddenLabel.TranslateTo(optionalEmailHiddenLabel.TranslationX, etyEmailOPtional.Y - 25, 10u, Easing.BounceIn);
                    }
                    else {
                        await optionalEmailHiddenLabel.TranslateTo(optionalEmailHiddenLabel.TranslationX, etyEmailOPtional.Y - 30, 10u, Easing.BounceIn);
                    }
                   

                }

            };

            // Reverses the email caption only when the field is empty, as with the other fields.
            etyEmailOPtional.Unfocused += async (s, a) =>
            {
               

                    if (string.IsNullOrEmpty(etyEmailOPtional.Text))
                {
                    await Task.WhenAll(
                  optionalEmailHiddenLabel.FadeTo(0, 180),
                  optionalEmailHiddenLabel.TranslateTo(optionalEmailHiddenLabel.TranslationX, etyEmailOPtional.Y, 50u, Easing.BounceIn)
                );

                    etyEmailOPtional.Placeholder = DallaVex.Shared.Resources.EmailAddress;
                }

            };

            // Start Animation for optional Phone number name


            etyPhonenumberOPtional.Focused += async (s, a) =>
            {
                etyPhonenumberOPtional.TextColor = Color.FromHex("#212121");
                optionalPhoneHiddenLabel.TextColor = Color.FromHex("#666666");
                optionalPhoneHiddenLabel.IsVisible = true;
                // The optional phone field uses the PhoneNumber resource for its caption and its
                // placeholder.
                optionalPhoneHiddenLabel.Text = DallaVex.Shared.Resources.PhoneNumber;
                if (string.IsNullOrEmpty(etyPhonenumberOPtional.Text))
                {
                  
                    if (Device.RuntimePlatform == "Android")
                    {
                        await Task.WhenAll(
                    optionalPhoneHiddenLabel.FadeTo(1, 120),
                    optionalPhoneHiddenLabel.TranslateTo(optionalPhoneHiddenLabel.TranslationX, etyPhonenumberOPtional.Y - 25, 10u, Easing.BounceIn)
                  );
                    }
                    else {
                        await Task.WhenAll(
                   optionalPhoneHiddenLabel.FadeTo(1, 120),
                   optionalPhoneHiddenLabel.TranslateTo(optionalPhoneHiddenLabel.TranslationX, etyPhonenumberOPtional.Y - 30, 10u, Easing.BounceIn)
                 );
                    }
                   

                    etyPhonenumberOPtional.Placeholder = null;

                }
                else
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        await optionalPhoneHiddenLabel.TranslateTo(optionalPhoneHiddenLabel.TranslationX, etyPhonenumberOPtional.Y - 25, 10u, Easing.BounceIn);
                    }
                    else {
                        await optionalPhoneHiddenLabel.TranslateTo(optionalPhoneHiddenLabel.TranslationX, etyPhonenumberOPtional.Y - 30, 10u, Easing.BounceIn);
                    }
                   

                }

            };

            // Reverses the phone caption only when the field is empty, as with the other fields.
            etyPhonenumberOPtional.Unfocused += async (s, a) =>
            {
              
                    if (string.IsNullOrEmpty(etyPhonenumberOPtional.Text))
                {
                    await Task.WhenAll(
                  optionalPhoneHiddenLabel.FadeTo(0, 180),
                  optionalPhoneHiddenLabel.TranslateTo(optionalPhoneHiddenLabel.TranslationX, etyPhonenumberOPtional.Y, 50u, Easing.BounceIn)
                );

                    etyPhonenumberOPtional.Placeholder = DallaVex.Shared.Resources.PhoneNumber;
                }

            };

        }

            /// <summary>
            /// Handles a choice from the frequent-flyer program picker. A real option is stored
            /// both as the display Label and as a FrequentFlyerProgram copied from the picker's Id,
            /// Value, Name and NameEN.
            /// </summary>
            void FrequentFlyerProgram_ItemSelected(PopupDataPickerModel e)
            {
                // Null or a Value of "DEFAULT" in any case means no program. A null Value still
                // passes this test, because null?.ToUpper() is null and null differs from
                // "DEFAULT".
                if (e != null && e.Value?.ToUpper() != "DEFAULT")
                {
                    ViewModel.FrequentFlyerProgram = e.Label;
                    ViewModel.FrequentFlyerProgramObj = new FrequentFlyerProgram
                    {
                        Id = e.Id,
                        Value = e.Value,
                        Name = e.Name,
                        NameEN = e.NameEN
                    };
                }
                else
                {
                    // Clearing the program also clears the frequent-flyer number, so this path
                    // leaves no number behind without a program.
                    ViewModel.FrequentFlyerProgram = null;
                    ViewModel.FrequentFlyerNumber = null;

                    ViewModel.FrequentFlyerProgramObj = null;
                }
            }

            /// <summary>
            /// Stores a chosen phone country code. Unlike the other pickers it has no null or
            /// "DEFAULT" branch, so every selection sets a code.
            /// </summary>
            void PopupPage_ItemSelected(PopupDataPickerModel e)
            {
                // The picker value gets a leading plus sign: a Value of 44 becomes "+44".
                ViewModel.CountryCode = $"+{e.Value}";

                // A pending country-code error is dropped now that a code exists. This happens
                // only while either phone field is flagged, and only when the message equals the
                // EnterCountryCode resource, so any other error text stays.
                if (ViewModel.PhoneNumberHasError || ViewModel.OPtionalPhonenumberHasError)
                {
                    if (ViewModel.PhoneNumberErrorMessage == DallaVex.Shared.Resources.EnterCountryCode)
                    {
                        ViewModel.PhoneNumberErrorMessage = null;
                    }
                }

                // The typed object keeps Id, Value, Name and NameEN alongside the formatted string
                // set above.
                ViewModel.CountryCodeObj = new CountryPhoneCode
                {
                    Id = e.Id,
                    Value = e.Value,
                    Name = e.Name,
                    NameEN = e.NameEN
                };

            }

            /// <summary>
            /// Performs the same steps as PopupPage_ItemSelected, so a second picker has the same
            /// effect on CountryCode, the error message and CountryCodeObj.
            /// </summary>
            void PopupPage_ItemSelected1(PopupDataPickerModel e)
            {
                ViewModel.CountryCode = $"+{e.Value}";
                if (ViewModel.PhoneNumberHasError || ViewModel.OPtionalPhonenumberHasError)
                {
                    if (ViewModel.PhoneNumberErrorMessage == DallaVex.Shared.Resources.EnterCountryCode)
                    {
                        ViewModel.PhoneNumberErrorMessage = null;
                    }
                }
                ViewModel.CountryCodeObj = new CountryPhoneCode
                {
                    Id = e.Id,
                    Value = e.Value,
                    Name = e.Name,
                    NameEN = e.NameEN
                };
            }

            /// <summary>
            /// Handles the meal picker with the same null and "DEFAULT" rule as the frequent-flyer
            /// picker. The Meal object takes the picker's Value as its Code and carries no Id.
            /// </summary>
            void MealRequestTextField_ItemSelected(PopupDataPickerModel e)
            {
                if (e != null && e.Value?.ToUpper() != "DEFAULT")
                {
                    ViewModel.MealRequest = e.Label;
                    ViewModel.MealRequestObj = new Meal
                    {
                        Code = e.Value,
                        Name = e.Name,
                        NameEN = e.NameEN
                    };
                }
                else
                {
                    // The label and the object are reset together, so neither is left over from an
                    // earlier meal choice.
                    ViewModel.MealRequest = null;
                    ViewModel.MealRequestObj = null;
                }
            }

            /// <summary>
            /// Special service requests follow the meal logic: Value becomes Code, Label becomes
            /// the display text, and null or "DEFAULT" clears both properties.
            /// </summary>
            void SpecialServiceRequestTextField_OnItemSelected(PopupDataPickerModel e)
            {
                if (e != null && e.Value?.ToUpper() != "DEFAULT")
                {
                    ViewModel.SpecialServiceRequest = e.Label;
                    ViewModel.SpecialServiceRequestObj = new SpecialService
                    {
                        Code = e.Value,
                        Name = e.Name,
                        NameEN = e.NameEN
                    };
                }
                else
                {
                    ViewModel.SpecialServiceRequest = null;
                    ViewModel.SpecialServiceRequestObj = null;
                }
            }
    }
}
