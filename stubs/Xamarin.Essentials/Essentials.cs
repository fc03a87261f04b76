// Stand-in for the Xamarin.Essentials package, replacing the served one whose net10.0 build throws
// from every platform member. Only the members the app calls: SecureStorage (kept in memory),
// Clipboard (kept in memory), Launcher (records what was opened), DeviceInfo (this machine plays a
// physical phone), FilePicker (the phone's picker: a pick waits for the file
// the user chooses, FilePicker.Choose, the host's `file <path>`; `file` alone cancels it: null).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static Task<string> GetAsync(string key)
        {
            if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));
            lock (values)
            {
                return Task.FromResult(values.TryGetValue(key, out var value) ? value : null);
            }
        }

        public static Task SetAsync(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));
            if (value == null) throw new ArgumentNullException(nameof(value));
            lock (values)
            {
                values[key] = value;
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (values)
            {
                return values.Remove(key);
            }
        }

        public static void RemoveAll()
        {
            lock (values)
            {
                values.Clear();
            }
        }
    }

    public static class Clipboard
    {
        static string text;

        public static event EventHandler<EventArgs> ClipboardContentChanged;

        public static bool HasText => !string.IsNullOrEmpty(text);

        public static Task SetTextAsync(string text)
        {
            Clipboard.text = text ?? string.Empty;
            ClipboardContentChanged?.Invoke(null, EventArgs.Empty);
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(text);
    }

    public static class Launcher
    {
        static readonly List<Uri> opened = new List<Uri>();

        public static IReadOnlyList<Uri> Opened
        {
            get { lock (opened) return opened.ToArray(); }
        }

        public static Task<bool> CanOpenAsync(Uri uri)
        {
            if (uri == null) throw new ArgumentNullException(nameof(uri));
            // Any absolute URI counts as openable, whereas Essentials asks the platform whether an
            // app can handle it.
            return Task.FromResult(uri.IsAbsoluteUri);
        }

        public static Task<bool> CanOpenAsync(string uri) => CanOpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            if (uri == null) throw new ArgumentNullException(nameof(uri));
            lock (opened)
            {
                opened.Add(uri);
            }
            return Task.CompletedTask;
        }

        public static Task OpenAsync(string uri)
        {
            if (string.IsNullOrWhiteSpace(uri)) throw new ArgumentNullException(nameof(uri));
            return OpenAsync(new Uri(uri));
        }
    }

    public enum DeviceType
    {
        Unknown = 0,
        Physical = 1,
        Virtual = 2,
    }

    public static class DeviceInfo
    {
        public static DeviceType DeviceType => DeviceType.Physical;
    }

    public static class AppInfo
    {
        /// <summary>
        /// Essentials reports the app's display name; this stub reports the entry assembly's name,
        /// or null when there is no entry assembly.
        /// </summary>
        public static string Name => System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name;
    }

    public class FilePickerFileType
    {
        public static readonly FilePickerFileType Images = new FilePickerFileType(new[] { "image/png", "image/jpeg" });
        public static readonly FilePickerFileType Png = new FilePickerFileType(new[] { "image/png" });
        public static readonly FilePickerFileType Jpeg = new FilePickerFileType(new[] { "image/jpeg" });
        public static readonly FilePickerFileType Videos = new FilePickerFileType(new[] { "video/*" });
        public static readonly FilePickerFileType Pdf = new FilePickerFileType(new[] { "application/pdf" });

        readonly IEnumerable<string> fileTypes;

        protected FilePickerFileType()
        {
        }

        public FilePickerFileType(IEnumerable<string> fileTypes)
        {
            this.fileTypes = fileTypes;
        }

        public IEnumerable<string> Value => fileTypes ?? Array.Empty<string>();
    }

    public class PickOptions
    {
        public static PickOptions Default => new PickOptions();

        public static PickOptions Images => new PickOptions { FileTypes = FilePickerFileType.Images };

        public string PickerTitle { get; set; }

        public FilePickerFileType FileTypes { get; set; }
    }

    public class FileBase
    {
        public FileBase(string fullPath)
        {
            FullPath = fullPath ?? throw new ArgumentNullException(nameof(fullPath));
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; set; }

        /// <summary>
        /// Stays null unless it is set, whereas Essentials derives the content type from the file.
        /// </summary>
        public string ContentType { get; set; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public static class FilePicker
    {
        static TaskCompletionSource<FileResult> picking;

        /// <summary>True while the picker is open, waiting for the user's file.</summary>
        public static bool IsPicking => picking != null;

        /// <summary>
        /// The options are ignored, so FileTypes do not limit what Choose accepts. A second call
        /// replaces the waiting source, and the earlier task never completes.
        /// </summary>
        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            picking = new TaskCompletionSource<FileResult>();
            return picking.Task;
        }

        /// <summary>The user chooses the file at the path in the open picker (no path: cancels it); false when no picker is open.</summary>
        public static bool Choose(string path)
        {
            var open = picking;
            picking = null;
            return open != null && open.TrySetResult(string.IsNullOrEmpty(path) ? null : new FileResult(Path.GetFullPath(path)));
        }

        /// <summary>
        /// Returns null at once, as a cancel would, without opening any picker.
        /// </summary>
        public static Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null) => Task.FromResult<IEnumerable<FileResult>>(null);
    }
}
