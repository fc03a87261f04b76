/*
 * Downloads or writes images into shared storage on Android and reports the outcome through
 * toasts, dialogs and the OnFileDownloaded event. DownloadFileAsync and DownloadByteImageAsync
 * both check the storage permission first and ask for it when it is missing. If asking throws, a
 * dialog offers the app settings and, once they open, runs the same method again. From API 29 the
 * bytes go into the MediaStore Downloads collection; below that they go into a folder under the
 * external storage root. FileDownload and its WebClient callback Completed raise OnFileDownloaded,
 * and the static uri keeps the last url so the retry from the settings dialog can reuse it.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net;
using Android.Widget;
using DallaVex.Shared;
using System.IO;
using Xamarin.Forms;
using Environment = Android.OS.Environment;
using Android.Content;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.CurrentActivity;
using Android.App;
using Android.Provider;
using Android.OS;
using Android.Content.PM;
using Permission = Plugin.Permissions.Abstractions.Permission;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Providers.FileSystem))]

namespace DallaVex.Droid.Providers
{
    /// <summary>
    /// The Dependency attribute above registers this class with the Xamarin.Forms dependency
    /// service, so shared code can call it through IFileSystem; uri is static and so shared by
    /// every instance, while the event belongs to each instance.
    /// </summary>
    public class FileSystem : IFileSystem
    {
        /// <summary>
        /// Raised with true and an empty message after a save, or with false and a short code
        /// string after a failure; a denied permission, or choosing No in the replace dialog,
        /// raises nothing.
        /// </summary>
        public event EventHandler<DownloadEventArgs> OnFileDownloaded;
        /// <summary>
        /// Set on each DownloadFileAsync call before permission handling, so the retry from the
        /// settings dialog uses the latest url; a null value falls back to a single space there.
        /// </summary>
        public static string uri { get; set; }

        /// <summary>
        /// The membership card is saved as "&lt;FlyerID&gt;-SelroRia-CARD.png" on API 29 and up;
        /// below that the file name comes from the url.
        /// </summary>
        public async Task DownloadFileAsync(string url, string lormeTixMembershipCardFolder)
        {
            // Captured once for the dialogs; IsFinishing is checked before each dialog so none is
            // shown on an activity that is closing.
            Activity thisActivity = CrossCurrentActivity.Current.Activity;
            // A folder under the external storage root; only the branch below API 29 uses it,
            // because from API 29 the file goes into the Downloads collection instead.
            string pathToNewFolder = System.IO.Path.Combine(
                Environment.ExternalStorageDirectory.AbsolutePath,
                lormeTixMembershipCardFolder);

            // Checked outside the try, so an exception from this check leaves the method without a
            // dialog.
            var storagePermissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
            uri = url;

            #region Permission

            try
            {
                if (storagePermissionStatus != PermissionStatus.Granted)
                {
                    // The request returns a map keyed by the permission asked for; its answer
                    // replaces the earlier status so the download section below sees what the user
                    // chose.
                    Dictionary<Permission, PermissionStatus> objPermissions = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Storage });
                    storagePermissionStatus = objPermissions[Permission.Storage];
                }

            }
            catch (Exception ex)
            {
                // Only a failed request reaches here, so the status keeps its earlier not-granted
                // value, the download section below does nothing, and this dialog is the only way
                // forward.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                if (!thisActivity.IsFinishing)
                {
                    var alert = new AlertDialog.Builder(thisActivity);
                    alert.SetTitle(DallaVex.Shared.Resources.StoragePermissionError);
                    alert.SetMessage(DallaVex.Shared.Resources.PleaseGivePermissionToRaldavelapp);
                    alert.SetPositiveButton(DallaVex.Shared.Resources.Yes, async (senderAlert, args) =>
                    {
                        // OpenAppSettings reports whether the settings screen could be opened;
                        // only then does the retry start, and it goes through the permission check
                        // again from the top.
                        if (CrossPermissions.Current.OpenAppSettings())
                        {
                            // Retries with the static uri and the fixed folder key, not with the
                            // lormeTixMembershipCardFolder argument of the first call.
                            await DownloadFileAsync(uri ?? " ", Keys.SelroRiaMebershipCardFolder);
                        }
                    });
                    // No closes the dialog and nothing more happens.
                    alert.SetNegativeButton(DallaVex.Shared.Resources.No, (senderAlert, args) => { });
                    var dialog = alert.Create();
                    dialog.Show();
                }

            }
            #endregion

            #region Download
            try
            {
                // Any status other than granted ends the method without a message.
                if (storagePermissionStatus == PermissionStatus.Granted)
                {
                    // From API 29 no folder is created here; FileDownload writes a new Downloads
                    // row under the name built below.
                    if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Q)
                    {
                        var fileName = DallaVex.Shared.Settings.Current.FlyerID + "-SelroRia-CARD.png";
                        await FileDownload(pathToNewFolder, url, fileName);
                    }
                    else
                    {
                        // CreateDirectory succeeds without change when the folder is already
                        // there, so repeated downloads can call it each time.
                        System.IO.Directory.CreateDirectory(pathToNewFolder);
                        string MebershipCardImageFileName = DallaVex.Shared.Settings.Current.FlyerID + "-SelroRia-CARD.png";
                        // This path serves only the existence test; below API 29 FileDownload
                        // names the saved file after the last segment of the url.
                        string filePath = System.IO.Path.Combine(pathToNewFolder, MebershipCardImageFileName);
                        if (!System.IO.File.Exists(filePath))
                        {
                            System.IO.File.Delete(filePath);
                            FileDownload(pathToNewFolder, url, MebershipCardImageFileName);

                        }
                        else
                        {
                            // An existing card leads to a replace prompt: Yes downloads again, No
                            // leaves the file as it is.
                            if (!thisActivity.IsFinishing)
                            {
                                var alert = new AlertDialog.Builder(thisActivity);
                                alert.SetTitle(DallaVex.Shared.Resources.DuplicateFileFound);
                                alert.SetMessage(DallaVex.Shared.Resources.MembershipCardExistDoYouWantToReplaceIt);
                                // A cancelable dialog can also be dismissed with back or a tap
                                // outside, which acts like No.
                                alert.SetCancelable(true);
                                alert.SetPositiveButton(DallaVex.Shared.Resources.Yes, async (senderAlert, args) =>
                                {
                                    FileDownload(pathToNewFolder, url, MebershipCardImageFileName);
                                });
                                alert.SetNegativeButton(DallaVex.Shared.Resources.No, (senderAlert, args) => { });
                                var dialog = alert.Create();
                                dialog.Show();

                            }


                        }
                    }
                }
            }
            catch (IOException)
            {
                // A System.IO.IOException raised in this try, for example by CreateDirectory, ends
                // with a storage-full toast, and OnFileDownloaded is not raised.
                Extensions.ToToast(DallaVex.Shared.Resources.StorageFull, ToastNotificationType.Error, null);
            }
            catch (Exception ex)
            {
                // Any other failure raises the event with false and the code "FileDownloadFailed",
                // then logs it.
                if (OnFileDownloaded != null)
                {
                    OnFileDownloaded(this, new DownloadEventArgs(false, "FileDownloadFailed"));
                }
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            #endregion
        }
        /// <summary>
        /// Opens every path only when the list has exactly count items and is not empty; for
        /// example, two paths with count 2 opens both, and two paths with count 3 shows the error
        /// toast. Each path must be an absolute URI, because the Uri constructor throws on anything
        /// else and nothing here catches it.
        /// </summary>
        public void DownloadWalletFile(List<string> passFilePath, int count)
        {
            if (passFilePath.Count == count && passFilePath.Count > 0)
            {
                foreach (var path in passFilePath)
                {
                    Device.OpenUri(new Uri(path));
                }
            }
            else
            {
                Extensions.ToToast(DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error, null);
            }
        }
        /// <summary>
        /// From API 29 this awaits the download, writes a new Downloads row named filename and
        /// reports success itself; below that it starts a WebClient download into pathToNewFolder
        /// and returns before the transfer ends, leaving Completed to report. So pathToNewFolder
        /// only matters below API 29, and filename only from API 29.
        /// </summary>
        public async Task FileDownload(string pathToNewFolder, String url, String filename = "")
        {
            // The HUD lives for this block; below API 29 the block ends as soon as the download
            // starts, not when it completes.
            using (HUD hud = new HUD())
            {
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Q)
                {
                    // The whole file is held in memory before the MediaStore row is created, so a
                    // failed download adds no row.
                    var data = await new WebClient().DownloadDataTaskAsync(new Uri(url));
                    ContentResolver resolver = Android.App.Application.Context.ContentResolver;
                    ContentValues contentValues = new ContentValues();
                    contentValues.Put(MediaStore.MediaColumns.Title, filename);
                    contentValues.Put(MediaStore.MediaColumns.DisplayName, filename);
                    contentValues.Put(MediaStore.MediaColumns.MimeType, "Image/png");
                    // Insert adds a row to the Downloads collection and returns its content uri,
                    // which the stream below writes into.
                    var imageUri = resolver.Insert(MediaStore.Downloads.ExternalContentUri, contentValues);
                    using (var os = MainActivity.Instance.ContentResolver.OpenOutputStream(imageUri))
                    {
                        os?.Write(data);
                        os?.Close();
                        // Success uses an empty message, the same as Completed, so subscribers see
                        // one shape for both API paths.
                        Extensions.ToToast(DallaVex.Shared.Resources.SuccessfullySavedin, ToastNotificationType.Success, null);
                        OnFileDownloaded?.Invoke(this, new DownloadEventArgs(true, ""));
                    }
                }
                else
                {
                    WebClient webClient = new WebClient();
                    // The handler is attached before the download starts, so Completed receives
                    // the end of this transfer.
                    webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Completed);
                    // For example, a url ending in /cards/a.png is saved as a.png inside
                    // pathToNewFolder; DownloadFileAsync creates that folder before calling here.
                    string filePath = System.IO.Path.Combine(pathToNewFolder, System.IO.Path.GetFileName(url));
                    webClient.DownloadFileAsync(new Uri(url), filePath);
                }
            }
        }
        /// <summary>
        /// The WebClient completion handler maps a non-null Error to false with
        /// "ErrorOccuredWhileDownloading", and anything else to true with an empty message.
        /// </summary>
        public void Completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                if (OnFileDownloaded != null)
                {
                    OnFileDownloaded(this, new DownloadEventArgs(false, "ErrorOccuredWhileDownloading"));
                }
            }
            else
            {
                if (OnFileDownloaded != null)
                {
                    OnFileDownloaded(this, new DownloadEventArgs(true, ""));
                }
            }

        }
        /// <summary>
        /// Saves each non-null array as its own image, named imagename, a running count, an
        /// underscore and fileType. For example, imagename "pass", fileType "bp" and three arrays
        /// with the second one null give pass1_bp and pass2_bp, because count only rises for
        /// non-null items; below API 29 ".png" is appended.
        /// </summary>
        public async Task DownloadByteImageAsync(List<byte[]> imageByte, string folder, string imagename, string fileType)
        {
            #region Permission
            Activity thisActivity = CrossCurrentActivity.Current.Activity;

            string folder_main = Keys.Ethiopian;
            string path = System.IO.Path.Combine(Environment.ExternalStorageDirectory.AbsolutePath, folder_main);

            var storagePermissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);

            #endregion

            // Local copies captured by the settings retry below, so the retry repeats the call
            // with the same input.
            List<byte[]> imageBytes = imageByte;
            string Folder = folder;
            string ImageName = imagename;
            string FileType = fileType;

            try
            {
                #region Permission
                try
                {
                    if (storagePermissionStatus != PermissionStatus.Granted)
                    {
                        Dictionary<Permission, PermissionStatus> objPermissions = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Storage });
                        storagePermissionStatus = objPermissions[Permission.Storage];
                    }

                }
                catch (Exception ex)
                {
                    // A failed request leaves the status not granted, so the check after this
                    // block returns and only the dialog can lead on.
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    if (!thisActivity.IsFinishing)
                    {
                        var alert = new AlertDialog.Builder(thisActivity);
                        alert.SetTitle(DallaVex.Shared.Resources.StoragePermissionError);
                        alert.SetMessage(DallaVex.Shared.Resources.PleaseGivePermissionToRaldavelapp);
                        alert.SetPositiveButton(DallaVex.Shared.Resources.Yes, async (senderAlert, args) =>
                        {
                            if (CrossPermissions.Current.OpenAppSettings())
                            {
                                // Reruns the whole method, permission check included, with the
                                // same images and names.
                                await DownloadByteImageAsync(imageBytes, Folder, ImageName, FileType);
                            }
                        });
                        alert.SetNegativeButton(DallaVex.Shared.Resources.No, (senderAlert, args) => { });
                        var dialog = alert.Create();
                        dialog.Show();
                    }

                }
                #endregion 
                if (storagePermissionStatus != PermissionStatus.Granted)
                    return;
                // A null or empty list saves nothing and shows no toast.
                if (imageByte != null)
                {
                    if (imageByte.Count > 0)
                    {
                        if (folder != null || !string.IsNullOrEmpty(folder) || !string.IsNullOrWhiteSpace(folder))
                        {
                            if (imagename != null || !string.IsNullOrEmpty(imagename) || !string.IsNullOrWhiteSpace(imagename))
                            {
                                if (fileType != null || !string.IsNullOrEmpty(fileType) || !string.IsNullOrWhiteSpace(fileType))
                                {
                                    // From API 29 each image becomes a new Downloads row; nothing
                                    // is looked up or deleted first, unlike the branch below.
                                    if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Q)
                                    {
                                        ContentResolver resolver = Android.App.Application.Context.ContentResolver;
                                        int count = 0;
                                        foreach (var data in imageByte)
                                        {
                                            if (data != null)
                                            {
                                                count++;
                                                string imagenameCount = imagename + count + "_" + fileType;
                                                ContentValues contentValues = new ContentValues();
                                                contentValues.Put(MediaStore.MediaColumns.Title, imagenameCount);
                                                contentValues.Put(MediaStore.MediaColumns.DisplayName, imagenameCount);
                                                contentValues.Put(MediaStore.MediaColumns.MimeType, "Image/png");
                                                var imageUri = resolver.Insert(MediaStore.Downloads.ExternalContentUri, contentValues);
                                                using (var os = MainActivity.Instance.ContentResolver.OpenOutputStream(imageUri))
                                                {
                                                    os?.Write(data);
                                                    os?.Close();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Below API 29 the folder argument is resolved under the
                                        // external storage root and created when it is missing.
                                        var imgPath = System.IO.Path.Combine(Environment.ExternalStorageDirectory.AbsolutePath, folder);
                                        if (!System.IO.Directory.Exists(imgPath))
                                        {
                                            System.IO.Directory.CreateDirectory(imgPath);
                                        }
                                        int count = 0;
                                        foreach (var data in imageByte)
                                        {
                                            if (data != null)
                                            {
                                                count++;
                                                var imageFileName = System.IO.Path.Combine(imgPath, imagename + count + "_" + fileType + ".png");
                                                // An older file with the same name is deleted, so
                                                // the new bytes take its place.
                                                if (System.IO.File.Exists(imageFileName))
                                                {
                                                    System.IO.File.Delete(imageFileName);
                                                }
                                                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                                                {
                                                    System.IO.File.WriteAllBytes(imageFileName, data);
                                                }
                                            }
                                        }
                                    }
                                    // Shown once after the loop, however many arrays were written.
                                    Extensions.ToToast(DallaVex.Shared.Resources.SavedInForBoardingPass, ToastNotificationType.Success, null);
                                }
                            }
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Raised when the file calls are refused even though the status said granted; this
                // dialog only opens settings and does not retry, unlike the one above.
                if (!thisActivity.IsFinishing)
                {
                    var alert = new AlertDialog.Builder(thisActivity);
                    alert.SetTitle(DallaVex.Shared.Resources.StoragePermissionError);
                    alert.SetMessage(DallaVex.Shared.Resources.PleaseGivePermissionToRaldavelapp);
                    alert.SetPositiveButton(DallaVex.Shared.Resources.Yes, async (senderAlert, args) =>
                    {
                        CrossPermissions.Current.OpenAppSettings();
                    });
                    alert.SetNegativeButton(DallaVex.Shared.Resources.No, (senderAlert, args) => { });
                    var dialog = alert.Create();
                    dialog.Show();
                }

            }
            catch (IOException)
            {
                // Other IO failures, such as a full disk, end with this toast.
                Extensions.ToToast(DallaVex.Shared.Resources.StorageFull, ToastNotificationType.Error, null);
            }
            catch (Exception ex)
            {
                // Everything else is logged and turned into a generic error toast, so no exception
                // reaches the caller.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                Extensions.ToToast(DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error, null);
            }

        }
        public bool IsPasskitAvalble()
        {
            // Always false on Android.
            return false;
        }
        /// <summary>
        /// Searches the whole external storage tree for files matching filename, used as a search
        /// pattern, and returns the Base64 text of the last match. No match gives an empty string;
        /// any exception, such as an unreadable folder during the walk, is logged and gives null.
        /// </summary>
        public string Fileconverter(string filename)
        {
            try
            {
                // Path.Combine with a single element returns that element, the storage root
                // itself.
                var MainFilePath = Path.Combine(new string[]
                {
                    Android.OS.Environment.ExternalStorageDirectory.AbsolutePath,
                });
                string imageData = "";
                var files = Directory.EnumerateFiles(MainFilePath, filename, SearchOption.AllDirectories);
                foreach (var file in files)
                {
                    imageData = Convert.ToBase64String(File.ReadAllBytes(file));
                }
                return imageData;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                return null;
            }
        }
    }
}
