/*
 * Lets the user attach two documents, an employee ID and an agreement letter, and submit them with
 * the selected booking's PNR and email. Each document can be a PDF file, a gallery image or a new
 * camera photo. SelectFile writes base64 content and the file extension into the EmployeeId or
 * AgreementLetter FileRequest and updates the matching label. SubmitFile strips the leading dot
 * from each extension, builds an SFTARequest once both contents exist, and sends it through
 * ISFTAService; on an Ok status it passes the request to OnPromoCodeApplied. Both FileRequest
 * objects are created once in the constructor and changed in place, so a later pick overwrites an
 * earlier one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Booking;

public class SFTAPageViewModel : BaseViewModel
{
    #region Properties
    bool isPDF;
    /// <summary>
    /// Called by SubmitFile with the sent request once the service answers Ok. It is invoked
    /// without a null check, so it must be assigned before a submission succeeds.
    /// </summary>
    public Action<SFTARequest> OnPromoCodeApplied { get; set; }
    string selectAgreementLetter;
    string selectEmployeeId;
    FileRequest employeeId;
    string agreementLetterPDFPath;
    string employeeIdPDFPath;
    string agreementLetterImagePath;
    string employeeIdImagePath;
    FileRequest agreementLetter;

    public bool IsPDF
    {
        get { return isPDF; }
        set
        {
            isPDF = value;
            SetPropertyChanged(nameof(IsPDF));
        }
    }

    SFTARequest _SFTARequest;

    /// <summary>
    /// Built by SubmitFile only after both documents have content; it then becomes the payload
    /// passed to GetSFTA.
    /// </summary>
    public SFTARequest SFTARequest
    {
        get { return _SFTARequest; }
        set
        {
            _SFTARequest = value;
            SetPropertyChanged(nameof(SFTARequest));
        }
    }


    /// <summary>
    /// Replaced by a new empty list at the start of every SelectFile call.
    /// </summary>
    List<FileRequest> _sFTAFileRequest;

    public List<FileRequest> SFTAFileRequest
    {
        get { return _sFTAFileRequest; }
        set
        {
            _sFTAFileRequest = value;
            SetPropertyChanged(nameof(SFTAFileRequest));
        }
    }



    /// <summary>
    /// Label text that starts as the upload prompt resource and is replaced by the chosen file's
    /// name without extension, or by Resources.ImageSelected for a camera photo with no name.
    /// </summary>
    public string SelectAgreementLetter
    {
        get
        {
            return selectAgreementLetter;
        }
        set
        {
            selectAgreementLetter = value;
            SetPropertyChanged(nameof(SelectAgreementLetter));
        }
    }

    public string SelectEmployeeId
    {
        get
        {
            return selectEmployeeId;
        }
        set
        {
            selectEmployeeId = value;
            SetPropertyChanged(nameof(SelectEmployeeId));
        }
    }


    public string AgreementLetterPDFPath
    {
        get
        {
            return agreementLetterPDFPath;
        }
        set
        {
            agreementLetterPDFPath = value;
            SetPropertyChanged(nameof(AgreementLetterPDFPath));
        }
    }



    /// <summary>
    /// Set only when a PDF is picked for the employee ID; picking a PDF for the agreement letter
    /// sets no path.
    /// </summary>
    public string EmployeeIdPDFPath
    {
        get
        {
            return employeeIdPDFPath;
        }
        set
        {
            employeeIdPDFPath = value;
            SetPropertyChanged(nameof(EmployeeIdPDFPath));
        }
    }



    public string AgreementLetterImagePath
    {
        get
        {
            return agreementLetterImagePath;
        }
        set
        {
            agreementLetterImagePath = value;
            SetPropertyChanged(nameof(AgreementLetterImagePath));
        }
    }

    public string EmployeeIdImagePath
    {
        get
        {
            return employeeIdImagePath;
        }
        set
        {
            employeeIdImagePath = value;
            SetPropertyChanged(nameof(EmployeeIdImagePath));
        }
    }

    /// <summary>
    /// Created empty in the constructor. SelectFile writes into this same instance, and SubmitFile
    /// puts the instance itself into the request, so later edits show up in any request already
    /// built.
    /// </summary>
    public FileRequest EmployeeId
    {
        get
        {
            return employeeId;
        }
        set
        {
            employeeId = value;
            SetPropertyChanged(nameof(EmployeeId));
        }
    }




    public FileRequest AgreementLetter
    {
        get
        {
            return agreementLetter;
        }
        set
        {
            agreementLetter = value;
            SetPropertyChanged(nameof(AgreementLetter));
        }
    }
    #endregion
    /// <summary>
    /// Service that SubmitFile calls through GetSFTA.
    /// </summary>
    ISFTAService sFTACorporate;

    public SFTAPageViewModel()
    {
        ISFTAApiService sFTACorporateApiService = new SFTAApiService(null);
        sFTACorporate = new SFTAService(sFTACorporateApiService);


        // The command parameter picks the target: "EmployeeId", compared case-insensitively, fills
        // the employee ID, and any other value fills the agreement letter.
        SelectFileCommand = new Command<string>((string fileselected) =>
        {
            SelectFile(fileselected);

        });

        OnCloseButtonClickedCommand = new Command(() =>
        {
            CloseButton_Clicked();

        });

        SubmitCommand = new Command(() =>
        {
            SubmitFile();
        });

        // Initial labels are the upload prompts. The FileRequest objects must exist before
        // SelectFile, which assigns their fields without creating them.
        SelectEmployeeId = Resources.UploadEmployeeId;
        SelectAgreementLetter = Resources.UploadAgreementLetter;
        EmployeeId = new FileRequest();
        AgreementLetter = new FileRequest();
    }



    /// <summary>
    /// async void, so callers cannot await it; every exception is caught and logged here. A null
    /// parameter throws at the first Equals call and goes straight to that catch.
    /// </summary>
    private async void SelectFile(string selectedFile)
    {
        try
        {
            SFTAFileRequest = new List<FileRequest>();
            var title = selectedFile.Equals("EmployeeId", StringComparison.OrdinalIgnoreCase) ? Resources.UploadEmployeeId : Resources.UploadAgreementLetter;

            List<string> btns = new List<string> { Resources.PDF, Resources.FromGallery, Resources.NewImage };
            var selectedOption = await PageService.GetPageServiceInstance.OnDisplayActionSheet(title, Resources.Cancel, null, btns.ToArray());
            SharedCode sharedCode = new SharedCode();

            // A null or empty choice from the action sheet shows FileNotSelected.
            if (!string.IsNullOrEmpty(selectedOption))
            {
                if (selectedOption.Equals(Resources.PDF, StringComparison.OrdinalIgnoreCase))
                {
                    var file = await Xamarin.Essentials.FilePicker.PickAsync(new PickOptions
                    {
                        FileTypes = Xamarin.Essentials.FilePickerFileType.Pdf,
                        PickerTitle = Resources.ChooseFile,
                    });

                    if (file != null)
                    {
                        // The picker already filters to PDF, but the extension is still checked
                        // case-insensitively, so ".PDF" passes. A path with no extension gives an
                        // empty string and shows FileMustBePDFFormat.
                        string FileExtention = Path.GetExtension(file.FullPath);
                        new FileInfo(file.FileName);
                        if (FileExtention != null && FileExtention.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                        {
                            // The whole file is read into memory, and base64 grows it by about a
                            // third, for example 3 MB becomes a 4 MB string.
                            // Convert.ToBase64String does not return null, so the next check
                            // passes whenever the read succeeds.
                            string filecontent = Convert.ToBase64String(File.ReadAllBytes(file.FullPath));
                            if (filecontent != null)
                            {
                                if (selectedFile.Equals("EmployeeId", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Only the employee ID branch records the PDF path and clears
                                    // the image path; the agreement letter branch sets just the
                                    // label and file data.
                                    SelectEmployeeId = Path.GetFileNameWithoutExtension(file.FullPath);
                                    EmployeeIdPDFPath = file.FullPath;
                                    EmployeeIdImagePath = null;
                                    EmployeeId.FileContent = filecontent;
                                    EmployeeId.FileExtention = Path.GetExtension(file.FullPath);
                                }
                                else
                                {
                                    SelectAgreementLetter = Path.GetFileNameWithoutExtension(file.FullPath);
                                    AgreementLetter.FileContent = filecontent;
                                    AgreementLetter.FileExtention = Path.GetExtension(file.FullPath);
                                }
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.FileMustBePDFFormat);
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.NoFileChoosen);
                    }
                }
                else if (selectedOption.Equals(Resources.FromGallery, StringComparison.OrdinalIgnoreCase))
                {
                    // The tuple's second element serves as the file name for both the label and
                    // the extension. For example, "photo.jpg" gives the label "photo" and the
                    // extension ".jpg".
                    var (imageBytes, imageError) = await sharedCode.imageUpload();

                    var image = imageBytes;
                    var imageaName = imageError;

                    // byte[].ToString() never returns null, so in practice only the null byte
                    // array reaches the else branch.
                    if (image != null && image.ToString() != null)
                    {
                        string base64decodestring = Convert.ToBase64String(image);

                        if (base64decodestring != null)
                        {
                            string filename = Path.GetFileNameWithoutExtension(imageaName);



                            if (selectedFile.Equals("EmployeeId", StringComparison.OrdinalIgnoreCase))
                            {

                                SelectEmployeeId = filename;
                                EmployeeId.FileContent = base64decodestring;
                                EmployeeId.FileExtention = Path.GetExtension(imageaName);
                            }
                            else
                            {

                                SelectAgreementLetter = filename;
                                AgreementLetter.FileContent = base64decodestring;
                                AgreementLetter.FileExtention = Path.GetExtension(imageaName);
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.SelectedPassportImageIsNull);
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.NoFileWithExtentionJPGPNGPDFAndJPEG);
                    }
                }
                else if (selectedOption.Equals(Resources.NewImage, StringComparison.OrdinalIgnoreCase))
                {
                    // When the capture returns no name, Path.GetFileNameWithoutExtension(null) and
                    // Path.GetExtension(null) both return null. The label then falls back to
                    // Resources.ImageSelected and FileExtention stays null.
                    var (capturedimageBytes, imageName) = await sharedCode.captureImage();
                    var capturedimage = capturedimageBytes != null ? capturedimageBytes : null;
                    var capturedimageName = Path.GetFileNameWithoutExtension(imageName != null ? imageName : null);
                    if (capturedimage != null)
                    {

                        string base64decodestring = Convert.ToBase64String(capturedimage);

                        if (selectedFile.Equals("EmployeeId", StringComparison.OrdinalIgnoreCase))
                        {
                            SelectEmployeeId = capturedimageName != null ? capturedimageName : Resources.ImageSelected;
                            EmployeeId.FileContent = base64decodestring;
                            EmployeeId.FileExtention = Path.GetExtension(imageName);
                        }
                        else
                        {
                            SelectAgreementLetter = capturedimageName != null ? capturedimageName : Resources.ImageSelected;
                            AgreementLetter.FileContent = base64decodestring;
                            AgreementLetter.FileExtention = Path.GetExtension(imageName);
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.SelectedPassportImageIsNull);
                    }
                }
                else
                {
                    // Reached when the action sheet returns text that matches none of the three
                    // option labels.
                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.NoFileWithExtentionJPGPNGPDFAndJPEG);
                }
            }
            else
            {
                AppUserFreindlyMessage.StatusNotOkMessage(Resources.FileNotSelected);
            }

        }
        catch (Exception ex)
        {
            Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
        }
    }

    /// <summary>
    /// Extensions are normalised before validation, so ".pdf" becomes "pdf". Because the same
    /// FileRequest instances are reused, an extension already stripped by an earlier submit has no
    /// dot and is left unchanged.
    /// </summary>
    private async void SubmitFile()
        {
            try
            {
                if (EmployeeId != null && EmployeeId.FileExtention != null)
                    EmployeeId.FileExtention = EmployeeId.FileExtention.StartsWith(".") ? EmployeeId.FileExtention.Remove(0, 1) : EmployeeId.FileExtention;

                if (AgreementLetter != null && AgreementLetter.FileExtention != null)
                    AgreementLetter.FileExtention = AgreementLetter.FileExtention.StartsWith(".") ? AgreementLetter.FileExtention.Remove(0, 1) : AgreementLetter.FileExtention;

                // Both contents are required, but a null extension is allowed. A failed check only
                // shows a toast and does not reset SFTARequest.
                if (AgreementLetter == null || AgreementLetter.FileContent == null || EmployeeId == null || EmployeeId.FileContent == null)
                {
                    Resources.PleaseUploadAgreementLetterAndEmployeeId.ToToast();
                }
                else
                {
                    SFTARequest = new SFTARequest()
                    {
                        EmployeeId = EmployeeId,
                        AgreementLetter = AgreementLetter,
                        PNR = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR,
                        Email = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email
                    };
                }

                // Returns when no request has ever been built, for example when a first attempt
                // failed the check above.
                if(SFTARequest == null)
                    return;

                // The HUD object is disposed when the block exits, including when the awaited call
                // throws.
                using (new HUD())
                {
                    var getCorporateSFTA = await sFTACorporate.GetSFTA(Fusillade.Priority.UserInitiated, SFTARequest, "Bearer OAUTH-TOKEN");

                    if (getCorporateSFTA != null && getCorporateSFTA?.StatusAPI != null)
                    {
                        // Success means the status equals the name of OperationStatus.Ok, ignoring
                        // case, so "ok" and "OK" both count. Otherwise the message is MessageAPI
                        // followed by the errors joined by commas, for example "Upload failed
                        // a,b". A null ErrorList adds nothing.
                        if (!string.Equals(getCorporateSFTA?.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                            AppUserFreindlyMessage.StatusNotOkMessage($"{getCorporateSFTA?.MessageAPI} {(getCorporateSFTA.ErrorList?.Count > 0 ? string.Join(",", getCorporateSFTA.ErrorList) : "")}");
                        else
                            OnPromoCodeApplied.Invoke(SFTARequest);
                    }
                    else
                    {
                        // Reached when the response itself or its StatusAPI is null.
                        Resources.ResponseDateIsNull.ToToast();
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
    }


    
    /// <summary>
    /// After the user confirms, the stack is popped to the root before pushing, so the reservation
    /// list sits directly above the root page. Declining leaves navigation unchanged.
    /// </summary>
    public async void CloseButton_Clicked()
    {
        var isconfirm = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYourBookingProcessIsFinshed, Resources.Yes, Resources.No);
        if (isconfirm)
        {
            MyReservationListPage myReservationPage = new MyReservationListPage();
            await PageService.GetPageServiceInstance.OnPopToRoot();
            await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);
        }
    }

    /// <summary>
    /// The setters are private, so each command is assigned once in the constructor.
    /// </summary>
    public ICommand SelectFileCommand { private set; get; }
    public ICommand OnCloseButtonClickedCommand { private set; get; }
    public ICommand SubmitCommand { private set; get; }
}
/// <summary>
/// Payload sent to GetSFTA. It references the view model's FileRequest objects rather than copies
/// of them.
/// </summary>
public class SFTARequest
{
    public string PNR { get; set; }
    public FileRequest EmployeeId { get; set; }
    public FileRequest AgreementLetter { get; set; }
    public string Email { get; set; }
}

/// <summary>
/// FileContent is base64 text. FileExtention keeps its leading dot after SelectFile and loses it in
/// SubmitFile.
/// </summary>
public class FileRequest
{
    public string FileContent { get; set; }
    public string FileExtention { get; set; }
}
