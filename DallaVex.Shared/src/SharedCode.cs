/*
 * Shared helpers that format a minute count as day, hour and minute text in the UI language, and
 * that obtain a photo from the gallery or the camera through the Xamarin media and permission
 * plugins. Both photo methods follow the same path: check device support, check the runtime
 * permission and request it only if needed, get the file, copy it into a byte array, and return it
 * with the file path. Each returns (null, null) for no support, refused permission, cancellation
 * or any exception. Exceptions are logged through Utility.ErrorLog, and support and permission
 * failures are reported through AppUserFreindlyMessage.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using Xamarin.Forms;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace DallaVex.Shared
{
    public class SharedCode
    {

        /// <summary>
        /// Splits totalMinutes into whole days, hours (0–23) and minutes (0–59) and appends only
        /// the non-zero parts. isRequiredInShortTerm switches hours and minutes to compact
        /// suffixes, while days always use the Resources.Day or Days word.
        /// </summary>
        public string GetHoursAndMinutes(int totalMinutes, bool isRequiredInShortTerm)
        {
            var IsLocal = false;
            // In the short and zero forms, Amharic and Tigrigna get Ethiopic-script unit suffixes;
            // every other language uses h and m.
            if (string.Equals(Settings.Current.Language, Language.Amharic.ToString(), StringComparison.OrdinalIgnoreCase) || string.Equals(Settings.Current.Language, Language.Tigrigna.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                IsLocal = true;
            }
            // Zero or negative input returns the compact zero string even when the long form was
            // requested.
            if (totalMinutes <= 0)
            {
                if (IsLocal)
                {
                    return "0ሰ 0ደ";
                }
                else {
                    return "0h 0m";
                }
            }

            // Integer division: for 1565, 1565/24/60 = 1 day, 1565/60 = 26 and 26 % 24 = 2 hours,
            // and 1565 % 60 = 5 minutes.
            var days = totalMinutes / 24 / 60;
            var hours = totalMinutes / 60 % 24; ;
            var minutes = totalMinutes % 60;
            string text = string.Empty;

            if (days > 0)
            {
                // Plural wording is chosen only above one; exactly one day takes Resources.Day.
                if (days > 1)
                {
                    // The comma is added only when an hour or minute part follows, so 1565 in
                    // short form becomes "1 Day, 2h 5m" with Resources.Day as the word.
                    text += string.Format("{0} {1}{2} ", days, Resources.Days, (hours > 0 || minutes > 0) ? "," : "");
                }
                else
                {
                    text += string.Format("{0} {1}{2} ", days, Resources.Day, (hours > 0 || minutes > 0) ? "," : "");
                }
            }

            if (hours > 0)
            {
                if (isRequiredInShortTerm)
                {
                    if (IsLocal)
                    {
                        text += string.Format("{0}ሰ", hours);
                    }
                    else
                    {
                        text += string.Format("{0}h", hours);
                    }
                }
                else
                {
                    if (hours > 1)
                    {
                        text += string.Format("{0} " + Resources.Hours, hours);
                    }
                    else
                    {
                        text += string.Format("{0} " + Resources.Hour, hours);
                    }
                }
            }

            if (minutes > 0)
            {
                if (isRequiredInShortTerm)
                {
                    if (IsLocal)
                    {
                        text += string.Format(" {0}ደ", minutes);
                    }
                    else
                    {
                        text += string.Format(" {0}m", minutes);
                    }
                }
                else
                {
                    if (minutes > 1)
                    {
                        // Resources.And fills the {0} slot only when a day or hour part comes
                        // before; otherwise the slot is empty and the number follows the spaces.
                        text += string.Format(" {0} {1} " + Resources.Minutes, (hours > 0 || days > 0) ? Resources.And : "", minutes);
                    }
                    else
                    {
                        text += string.Format(" {0} {1} " + Resources.Minute, (hours > 0 || days > 0) ? Resources.And : "", minutes);
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Returns the picked image bytes and the file's path; callers must handle (null, null).
        /// </summary>
        public async Task<(byte[] image, string)> imageUpload(string imageupload = null, bool returnFileName = false)
        {
            try
            {

                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    AppUserFreindlyMessage.StatusNotOkMessage("Permission not granted to photos.");
                    return (null, null);
                }
                // The Storage result from the request replaces the checked status, so a refusal
                // falls through to the denial message.
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage);
                    status = results[Permission.Storage];
                }

                if (status == PermissionStatus.Granted)
                {
                    try
                    {
                        // Medium asks the plugin for a reduced-size copy of the chosen photo.
                        var file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
                        {
                            PhotoSize = PhotoSize.Medium
                        });
                        string filePath = null;
                        // null here means the user closed the picker without choosing.
                        if (file == null)
                        {
                            return (null, null);
                        }
                        // The media stream is copied completely before the media file is disposed,
                        // and ToArray returns a new array, so the bytes stay valid after the
                        // memory stream is disposed.
                        using (var memoryStream = new MemoryStream())
                        {
                            filePath = file.Path;
                            file.GetStream().CopyTo(memoryStream);
                            file.Dispose();
                            return (memoryStream.ToArray(), filePath);
                        }
                    }
                    catch (FileNotFoundException fn)
                    {
                        // Each inner handler logs and returns (null, null); the outer catch
                        // handles failures in the support and permission steps the same way.
                        Utility.ErrorLog(fn, GetType().FullName + "." + GetType().Name);
                        return (null, null);
                    }
                    catch (NullReferenceException nll)
                    {
                        Utility.ErrorLog(nll, GetType().FullName + "." + GetType().Name);
                        return (null, null);
                    }
                    catch (Exception exc)
                    {
                        Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name);
                        return (null, null);
                    }
                }
                else
                {
                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.CameraPermissionDenied);
                    return (null, null);
                }
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name);
                return (null, null);
            }
        }

        /// <summary>
        /// Takes a rear-camera photo and returns its bytes and the file path, with the same (null,
        /// null) results as imageUpload.
        /// </summary>
        public async Task<(byte[] image, string)> captureImage()
        {
            try
            {
                // Initialize runs before the availability flags are read so that they reflect the
                // device.
                await CrossMedia.Current.Initialize();
                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                {
                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.NoCameraAvailable);
                    return (null, null);
                }
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                    status = results[Permission.Camera];
                }

                if (status == PermissionStatus.Granted)
                {
                    try
                    {
                        // The photo is kept out of the gallery and stored in a Document folder.
                        // Its name is built from the UTC time to the millisecond, formatted with
                        // the invariant culture so the digits don't follow the device locale. The
                        // image is saved at JPEG quality 92.
                        var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                        {
                            SaveToAlbum = false,
                             PhotoSize= PhotoSize.Medium,
                             Directory = "Document",
                            Name = $"IMAGE{DateTime.UtcNow.ToString("yyyyMMddHHmmssfff", System.Globalization.CultureInfo.InvariantCulture)}.jpg",
                            CompressionQuality=92,
                            MaxWidthHeight = 2000,
                            DefaultCamera = CameraDevice.Rear,
                        });
                        // null means the user backed out of the camera without taking a photo.
                        if (file == null)
                        {
                            return (null, null);
                        }
                        string filePath = null;
                        // Same copy-then-dispose order as in imageUpload.
                        using (var memoryStream = new MemoryStream())
                        {
                            filePath = file.Path;
                            file.GetStream().CopyTo(memoryStream);
                            file.Dispose();
                            return (memoryStream.ToArray(), filePath);
                        }
                    }
                    catch (NullReferenceException nll)
                    {
                        Utility.ErrorLog(nll, GetType().FullName + "." + GetType().Name);
                        return (null, null);
                    }
                    catch (Exception exc)
                    {
                        Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name);
                        return (null, null);
                    }
                }
                else
                {
                    // A refused camera permission shows the denial message and yields (null,
                    // null), like an unavailable camera.
                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.CameraPermissionDenied);
                    return (null, null);
                }
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name);
                return (null, null);
            }
        }

    }
}
