// Stand-in for Xamarin.Forms.Platform.Android's Platform and PopupManager: what the phone's
// platform layer does for the pages without drawing them. It knows which pages are showing (and
// sends them Appearing/Disappearing as they come and go), keeps the alerts, action sheets and
// prompts the pages open until they are answered, and handles the back button.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android.Headless
{
    /// <summary>An open alert, action sheet or prompt, waiting for its answer.</summary>
    public class OpenDialog
    {
        public string Kind { get; internal set; }
        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public IReadOnlyList<string> Buttons { get; internal set; }
        public string Placeholder { get; internal set; }
        /// <summary>The text typed into a prompt.</summary>
        public string Text { get; set; }
        internal Action<string> Answer;
        public override string ToString() => $"{Kind}: {Title} {Message} [{string.Join(" | ", Buttons)}]";
    }

    public static class HeadlessPlatform
    {
        static readonly object subscriber = new object();
        static readonly List<OpenDialog> dialogs = new List<OpenDialog>();
        static List<Page> shown = new List<Page>();

        public static Application Application { get; private set; }

        public static event Action<Application> ApplicationLoaded;

        public static IReadOnlyList<OpenDialog> Dialogs
        {
            get { lock (dialogs) return dialogs.ToList(); }
        }

        internal static void Init()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, a) =>
            {
                var buttons = new List<string>();
                if (a.Accept != null) buttons.Add(a.Accept);
                if (a.Cancel != null) buttons.Add(a.Cancel);
                Open(new OpenDialog
                {
                    Kind = "alert", Title = a.Title, Message = a.Message, Buttons = buttons,
                    Answer = b => a.SetResult(b != null && b == a.Accept)
                });
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, a) =>
            {
                var buttons = new List<string>();
                if (a.Destruction != null) buttons.Add(a.Destruction);
                if (a.Buttons != null) buttons.AddRange(a.Buttons.Where(b => b != null));
                if (a.Cancel != null) buttons.Add(a.Cancel);
                Open(new OpenDialog
                {
                    Kind = "action sheet", Title = a.Title, Buttons = buttons,
                    Answer = b => a.SetResult(b)
                });
            });
            MessagingCenter.Subscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName, (page, a) =>
            {
                var buttons = new List<string>();
                if (a.Accept != null) buttons.Add(a.Accept);
                if (a.Cancel != null) buttons.Add(a.Cancel);
                OpenDialog dialog = null;
                dialog = new OpenDialog
                {
                    Kind = "prompt", Title = a.Title, Message = a.Message, Buttons = buttons,
                    Placeholder = a.Placeholder, Text = a.InitialValue,
                    Answer = b => a.SetResult(b != null && b == a.Accept ? dialog.Text ?? string.Empty : null)
                };
                Open(dialog);
            });
            MainLoop.Current.Drained -= Refresh;
            MainLoop.Current.Drained += Refresh;
        }

        static void Open(OpenDialog dialog)
        {
            lock (dialogs)
                dialogs.Add(dialog);
        }

        /// <summary>Answers the dialog on top with one of its buttons (null: dismissed, as by back).</summary>
        public static void AnswerDialog(OpenDialog dialog, string button)
        {
            lock (dialogs)
                dialogs.Remove(dialog);
            dialog.Answer(button);
        }

        internal static void Load(Application application)
        {
            Application = application;
            Application.Current = application;
            ApplicationLoaded?.Invoke(application);
        }

        /// <summary>The top modal page, or null.</summary>
        public static Page TopModal
        {
            get
            {
                var main = Application?.MainPage;
                if (main == null)
                    return null;
                var modals = main.Navigation.ModalStack;
                return modals.Count > 0 ? modals[modals.Count - 1] : null;
            }
        }

        /// <summary>
        /// The pages showing, outermost first: the main page (or the top modal page) and the pages
        /// it shows inside it (Shell section and its top page, navigation page and its top page,
        /// tabbed page and its current tab, flyout page and its detail).
        /// </summary>
        public static List<Page> ShownPages()
        {
            var pages = new List<Page>();
            var root = TopModal ?? Application?.MainPage;
            Collect(root, pages);
            return pages;
        }

        /// <summary>The innermost page showing: the one the user sees.</summary>
        public static Page CurrentPage => ShownPages().LastOrDefault();

        static void Collect(Page page, List<Page> pages)
        {
            if (page == null || pages.Contains(page))
                return;
            pages.Add(page);
            switch (page)
            {
                case Shell shell:
                    var section = shell.CurrentItem?.CurrentItem;
                    if (section == null)
                        return;
                    if (section.Stack.Count > 1)
                        Collect(section.Stack[section.Stack.Count - 1], pages);
                    else if (section.CurrentItem != null)
                        Collect(((IShellContentController)section.CurrentItem).GetOrCreateContent(), pages);
                    break;
                case NavigationPage navigation:
                    Collect(navigation.CurrentPage, pages);
                    break;
                case FlyoutPage flyout:
                    if (flyout.IsPresented)
                        Collect(flyout.Flyout, pages);
                    Collect(flyout.Detail, pages);
                    break;
                case MultiPage<Page> multi:
                    Collect(multi.CurrentPage, pages);
                    break;
            }
        }

        /// <summary>Sends Disappearing to pages no longer showing and Appearing to those showing.</summary>
        public static void Refresh()
        {
            if (Application == null || hidden)
                return;
            List<Page> now;
            try
            {
                now = ShownPages();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[platform] " + e);
                return;
            }
            var gone = shown.Where(p => !now.Contains(p)).Reverse().ToList();
            shown = now;
            foreach (var page in gone)
                page.SendDisappearing();
            foreach (var page in now)
            {
                EnablePlatform(page);
                page.SendAppearing();
            }
        }

        static bool hidden;

        /// <summary>Sends Disappearing to the pages showing (the activity is paused); Show (on resume) sends them Appearing.</summary>
        public static void Hide()
        {
            hidden = true;
            var gone = shown.AsEnumerable().Reverse().ToList();
            shown = new List<Page>();
            foreach (var page in gone)
                page.SendDisappearing();
        }

        public static void Show()
        {
            hidden = false;
            Refresh();
        }

        static readonly System.Reflection.PropertyInfo isPlatformEnabled =
            typeof(VisualElement).GetProperty("IsPlatformEnabled", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);

        /// <summary>
        /// Marks a page as shown by the platform (as its renderer does on the phone): only then do
        /// its alerts and action sheets go out instead of waiting.
        /// </summary>
        public static void EnablePlatform(VisualElement element)
        {
            if (element != null && isPlatformEnabled != null && !(bool)isPlatformEnabled.GetValue(element))
                isPlatformEnabled.SetValue(element, true);
        }

        /// <summary>
        /// The phone's back button: an open dialog is dismissed; else the top modal page handles it
        /// or is popped; else the main page handles it (pops its navigation). False when nothing
        /// took it, so the activity goes back (finishes).
        /// </summary>
        public static bool SendBackButtonPressed()
        {
            var dialog = Dialogs.LastOrDefault();
            if (dialog != null)
            {
                var cancel = dialog.Kind == "action sheet" ? dialog.Buttons.LastOrDefault() : null;
                AnswerDialog(dialog, dialog.Kind == "alert" ? null : cancel);
                return true;
            }
            var modal = TopModal;
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed())
                    Application.MainPage.Navigation.PopModalAsync();
                return true;
            }
            return Application?.MainPage?.SendBackButtonPressed() ?? false;
        }
    }
}
