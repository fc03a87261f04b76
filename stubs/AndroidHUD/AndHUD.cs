// Stand-in for the AndHUD package (AndroidHUD): the progress / success / error overlay. What is
// shown is kept in AndHUD.Shared (CurrentText, CurrentKind, CurrentDialog) for a host to print.
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace AndroidHUD
{
    public enum MaskType { None = 1, Clear = 2, Black = 3 }

    public class Resource
    {
        public class Drawable
        {
            public const int ic_errorstatus = 0x7f020100;
            public const int ic_successstatus = 0x7f020101;
        }
    }

    public class AndHUD
    {
        public static AndHUD Shared { get; } = new AndHUD();
        readonly object gate = new object();

        /// <summary>The dialog on screen, or null.</summary>
        public Dialog CurrentDialog { get; private set; }
        /// <summary>"progress", "success", "error", "image", "toast" or null when nothing shows.</summary>
        public string CurrentKind { get; private set; }
        public string CurrentText { get; private set; }
        public int Progress { get; private set; }

        /// <summary>
        /// Only the status reaches the screen, as the title of a plain Dialog. The mask type,
        /// centering, click and cancel callbacks, and ShowImage's drawable are dropped. AndHUD
        /// itself draws its overlay with a spinner or image and invokes those callbacks.
        /// </summary>
        void Open(Context context, string kind, string status, int progress, TimeSpan? timeout, Action clickCallback)
        {
            lock (gate)
            {
                CurrentDialog?.Dismiss();
                CurrentKind = kind;
                CurrentText = status;
                Progress = progress;
                CurrentDialog = new Dialog(context);
                CurrentDialog.SetTitle(status);
                CurrentDialog.Show();
            }
            if (timeout.HasValue && timeout.Value > TimeSpan.Zero)
            {
                var shown = CurrentDialog;
                Task.Delay(timeout.Value).ContinueWith(_ => { lock (gate) if (CurrentDialog == shown) Close(); });
            }
        }
        void Close()
        {
            CurrentDialog?.Dismiss();
            CurrentDialog = null;
            CurrentKind = null;
            CurrentText = null;
        }

        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, bool centered = true, Action cancelCallback = null)
            => Open(context, "progress", status, progress, timeout, clickCallback);
        public void ShowSuccess(Context context, string status = null, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
            => Open(context, "success", status, -1, timeout, clickCallback);
        public void ShowError(Context context, string status = null, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
            => Open(context, "error", status, -1, timeout, clickCallback);
        public void ShowImage(Context context, int drawableResourceId, string status = null, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
            => Open(context, "image", status, -1, timeout, clickCallback);
        public void ShowToast(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, bool centered = true, Action clickCallback = null, Action cancelCallback = null)
            => Open(context, "toast", status, -1, timeout ?? TimeSpan.FromSeconds(2), clickCallback);
        public void Dismiss(Context context = null) { lock (gate) Close(); }
    }
}
