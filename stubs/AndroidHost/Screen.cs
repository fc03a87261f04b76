// Part of stubs/AndroidHost (the phone for DallaVex.Droid): the screen. It prints the page the
// user sees as text and performs one user action a line on it (tap, type, pick, alert, back).
// Everything touching Forms runs on the app's main thread (MainLoop); after an action it waits
// until the app has settled (no queued work, no HTTP request in flight) before printing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android.Headless;

namespace AndroidHost
{
    public class Screen
    {
        /// <summary>One thing on the screen: its kind, name (x:Name), text, and what the user can do with it.</summary>
        public class Node
        {
            public string Kind;
            public string Name;
            public string Text;
            public string Placeholder;
            public int Depth;
            public Element Element;
            public Action Tap;
            public Action<string> Type;
            public List<string> Items;
            public Action<string> Pick;
            public bool InPopup;
            public Node Owner;
        }

        readonly MainLoop loop;
        List<Node> nodes = new List<Node>();
        readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        /// <summary>How long the app must stay quiet before the screen counts as settled.</summary>
        public TimeSpan Quiet { get; set; } = TimeSpan.FromMilliseconds(Env("ANDROIDHOST_QUIET_MS", 250));

        /// <summary>The longest wait for the app to settle after an action.</summary>
        public TimeSpan MaxWait { get; set; } = TimeSpan.FromMilliseconds(Env("ANDROIDHOST_MAX_WAIT_MS", 20000));

        /// <summary>The phone's back button (the host points it at the activity's OnBackPressed).</summary>
        public Action Back { get; set; } = () => HeadlessPlatform.SendBackButtonPressed();

        /// <summary>Answers a native (Android) dialog with the button of that text; false when none is open.</summary>
        public Func<string, bool> AnswerNative { get; set; }

        /// <summary>Answers the phone's camera screen (a scan) with what it reads; false when none is open.</summary>
        public Func<IList<string>, bool> AnswerScan { get; set; }

        /// <summary>Extra lines the host shows (toasts, native dialogs, the app having closed...).</summary>
        public Func<IEnumerable<string>> Extra { get; set; }

        public Screen(MainLoop loop)
        {
            this.loop = loop;
        }

        static int Env(string name, int fallback) => int.TryParse(Environment.GetEnvironmentVariable(name), out var v) ? v : fallback;

        /// <summary>Waits for the app to settle, then returns the current screen as text.</summary>
        public string Render()
        {
            string screen;
            // A web view's load started while building (and what the app does on its Navigated) shows once done, as the user sees it.
            do { loading = false; loop.WaitIdle(Quiet, MaxWait); screen = loop.InvokeAsync(() => Build()).GetAwaiter().GetResult(); } while (loading);
            return screen;
        }

        bool loading;

        /// <summary>The things on screen (as of the last Render or Do).</summary>
        public IReadOnlyList<Node> Nodes => nodes;

        /// <summary>Performs one action line and returns the screen after it; a failed action
        /// returns "! reason" followed by the unchanged screen.</summary>
        public string Do(string action)
        {
            loop.WaitIdle(Quiet, MaxWait);
            string error = null;
            try
            {
                loop.InvokeAsync(() => { Build(); Perform(action); }).GetAwaiter().GetResult();
            }
            catch (ScreenException e)
            {
                error = "! " + e.Message;
            }
            catch (Exception e)
            {
                // on the phone an exception out of a tap handler ends the app; here it is shown
                lock (loop.Errors) loop.Errors.Add(e);
                error = "! the app threw " + e.GetBaseException().GetType().Name + ": " + e.GetBaseException().Message;
            }
            var screen = Render();
            return error == null ? screen : error + "\n" + screen;
        }

        /// <summary>True when the rendered screen contains the text (case-insensitive).</summary>
        public bool Shows(string text) => Render().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;

        public class ScreenException : Exception
        {
            public ScreenException(string message) : base(message) { }
        }

        // ---------------------------------------------------------------- rendering

        string Build()
        {
            nodes = new List<Node>();
            var sb = new StringBuilder();
            var app = HeadlessPlatform.Application;
            if (app == null || app.MainPage == null)
            {
                sb.AppendLine("(no Forms page is showing)");
            }
            else
            {
                HeadlessPlatform.Refresh();
                var pages = HeadlessPlatform.ShownPages();
                var page = pages.LastOrDefault();
                foreach (var shell in pages.OfType<Shell>())
                    AddShell(shell);
                foreach (var tabbed in pages.OfType<TabbedPage>())
                    AddTabbed(tabbed);
                foreach (var flyout in pages.OfType<FlyoutPage>())
                    if (flyout.IsPresented && flyout.Flyout != null)
                        pages.Remove(flyout.Flyout);
                page = pages.LastOrDefault();
                var navigation = pages.OfType<NavigationPage>().LastOrDefault();
                var shellPage = pages.OfType<Shell>().LastOrDefault();
                var title = page?.Title;
                nodes.Insert(0, new Node { Kind = "page", Text = title, Name = page?.GetType().Name, Element = page });
                if (page != null)
                {
                    var titleView = shellPage != null ? Shell.GetTitleView(page) : navigation != null ? NavigationPage.GetTitleView(page) : null;
                    if (titleView != null)
                        Walk(titleView, 1, null, false);
                    foreach (var item in page.ToolbarItems)
                    {
                        var toolbarItem = item;
                        nodes.Add(new Node { Kind = "toolbar", Text = item.Text, Name = item.StyleId ?? item.AutomationId, Element = item, Depth = 1, Tap = () => ((IMenuItemController)toolbarItem).Activate() });
                    }
                    WalkPage(page, 1, false);
                }
                var flyoutPage = pages.OfType<FlyoutPage>().LastOrDefault();
                if (flyoutPage != null && flyoutPage.IsPresented && flyoutPage.Flyout != null)
                {
                    nodes.Add(new Node { Kind = "flyout", Text = flyoutPage.Flyout.Title, Depth = 0 });
                    WalkPage(flyoutPage.Flyout, 1, false);
                }
                foreach (var popup in PopupNavigation.Instance.PopupStack.ToList())
                {
                    var top = popup;
                    HeadlessPlatform.EnablePlatform(popup);
                    nodes.Add(new Node { Kind = "popup", Text = popup.Title, Name = popup.GetType().Name, Element = popup, InPopup = true, Tap = () => { var _ = top.SendBackgroundClick(); } });
                    WalkPage(popup, 1, true);
                }
            }
            foreach (var dialog in HeadlessPlatform.Dialogs)
            {
                var text = string.Join(" / ", new[] { dialog.Title, dialog.Message }.Where(s => !string.IsNullOrEmpty(s)));
                if (dialog.Kind == "prompt")
                    text += $" [{dialog.Placeholder}]: {dialog.Text}";
                nodes.Add(new Node { Kind = dialog.Kind, Text = text, Items = dialog.Buttons.ToList() });
            }
            foreach (var node in nodes)
                if (node.Kind != "tab" && node.Kind != "flyout item" && !node.Kind.StartsWith("hidden"))
                    sb.AppendLine(Line(node));
            var extra = Extra?.Invoke();
            if (extra != null)
                foreach (var line in extra)
                    sb.AppendLine(line);
            return sb.ToString().TrimEnd('\n');
        }

        static string Line(Node n)
        {
            var indent = new string(' ', n.Depth * 2);
            var name = string.IsNullOrEmpty(n.Name) ? "" : " #" + n.Name;
            switch (n.Kind)
            {
                case "page":
                    return $"== {n.Text} ({n.Name}) ==";
                case "tabs":
                case "top tabs":
                case "flyout items":
                    return $"[{n.Kind}] " + string.Join(" | ", n.Items);
                case "label":
                    return $"{indent}{n.Text}{(name.Length > 0 ? "   " + name : "")}";
                case "entry":
                case "editor":
                case "search":
                    return $"{indent}{n.Kind}{name} [{n.Placeholder}]: {n.Text}";
                case "picker":
                    return $"{indent}picker{name} [{n.Placeholder}]: {n.Text}   ({string.Join(" | ", n.Items)})";
                case "list":
                case "collection":
                    return $"{indent}{n.Kind}{name}:{(n.Text != null ? " " + n.Text : "")}";
                case "item":
                    return $"{indent}- {n.Text}";
                case "alert":
                case "action sheet":
                case "prompt":
                    return $"<{n.Kind}> {n.Text}  [{string.Join(" | ", n.Items)}]";
                case "popup":
                    return $"-- popup {n.Text} ({n.Name}) --";
                case "flyout":
                    return $"-- flyout {n.Text} --";
                default:
                    return $"{indent}{n.Kind}{name}: {n.Text}";
            }
        }

        void AddShell(Shell shell)
        {
            var current = shell.CurrentItem;
            if (current != null)
            {
                var sections = current.Items.Where(s => s.IsVisible).ToList();
                if (sections.Count > 1)
                {
                    nodes.Add(new Node
                    {
                        Kind = "tabs", Element = current,
                        Items = sections.Select(s => s.Title + (s == current.CurrentItem ? "*" : "")).ToList(),
                    });
                    foreach (var section in sections)
                    {
                        var target = section;
                        nodes.Add(new Node { Kind = "tab", Text = section.Title, Name = section.Route, Element = section, Tap = () => SelectShellSection(shell, target) });
                    }
                }
                var currentSection = current.CurrentItem;
                if (currentSection != null && currentSection.Items.Count > 1)
                {
                    nodes.Add(new Node
                    {
                        Kind = "top tabs", Element = currentSection,
                        Items = currentSection.Items.Select(c => c.Title + (c == currentSection.CurrentItem ? "*" : "")).ToList(),
                    });
                    foreach (var content in currentSection.Items)
                    {
                        var target = content;
                        nodes.Add(new Node { Kind = "tab", Text = content.Title, Name = content.Route, Element = content, Tap = () => currentSection.CurrentItem = target });
                    }
                }
            }
            if (shell.FlyoutBehavior != FlyoutBehavior.Disabled)
            {
                var controller = (IShellController)shell;
                var items = controller.GenerateFlyoutGrouping().SelectMany(g => g).ToList();
                if (items.Count > 0)
                {
                    nodes.Add(new Node { Kind = "flyout items", Items = items.Select(ShellTitle).ToList() });
                    foreach (var item in items)
                    {
                        var target = item;
                        nodes.Add(new Node { Kind = "flyout item", Text = ShellTitle(item), Name = (item as BaseShellItem)?.Route, Element = item, Tap = () => { controller.OnFlyoutItemSelected(target); shell.FlyoutIsPresented = false; } });
                    }
                }
                // The flyout's own header (the app's menu) shows while the flyout is open; the
                // hamburger button opens it, as on the phone.
                if (shell.FlyoutIsPresented && shell.FlyoutHeader is View header)
                {
                    nodes.Add(new Node { Kind = "flyout", Text = shell.Title, Depth = 0 });
                    Walk(header, 1, null, false);
                }
                else if (shell.FlyoutHeader != null)
                    nodes.Add(new Node { Kind = "button", Text = "Menu", Element = shell, Tap = () => shell.FlyoutIsPresented = true });
            }
        }

        static void SelectShellSection(Shell shell, ShellSection section)
        {
            var item = (ShellItem)section.Parent;
            if (shell.CurrentItem != item)
                shell.CurrentItem = item;
            item.CurrentItem = section;
        }

        static string ShellTitle(Element e)
        {
            switch (e)
            {
                case BaseShellItem b: return b.Title;
                case MenuItem m: return m.Text;
                default: return e.ToString();
            }
        }

        void AddTabbed(TabbedPage tabbed)
        {
            nodes.Add(new Node { Kind = "tabs", Element = tabbed, Items = tabbed.Children.Select(c => c.Title + (c == tabbed.CurrentPage ? "*" : "")).ToList() });
            foreach (var child in tabbed.Children)
            {
                var target = child;
                nodes.Add(new Node { Kind = "tab", Text = child.Title, Name = child.GetType().Name, Element = child, Tap = () => tabbed.CurrentPage = target });
            }
        }

        void WalkPage(Page page, int depth, bool inPopup)
        {
            switch (page)
            {
                case ContentPage content:
                    if (content.Content != null)
                        Walk(content.Content, depth, null, inPopup);
                    break;
                case TemplatedPage templated:
                    foreach (var child in ((IElementController)templated).LogicalChildren)
                        Walk(child, depth, null, inPopup);
                    break;
            }
        }

        static string NameOf(Element e) => !string.IsNullOrEmpty(e.StyleId) ? e.StyleId : e.AutomationId;

        static Action TapOf(View view)
        {
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps.Count == 0)
                return null;
            return () =>
            {
                foreach (var tap in taps)
                    tap.SendTapped(view);
            };
        }

        // A link in a formatted label (a span with its own tap) is tapped by its words, as on the phone; listed hidden, as the label shows its text.
        static IEnumerable<Node> LinksOf(Label label) => label.FormattedText?.Spans.Where(span => span.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            .Select(span => new Node { Kind = "hidden link", Text = span.Text, Element = label, Tap = () => { foreach (var tap in span.GestureRecognizers.OfType<TapGestureRecognizer>()) tap.SendTapped(label); } }) ?? Enumerable.Empty<Node>();

        void Add(Node node, int depth, Node owner, bool inPopup)
        {
            node.Depth = depth;
            node.InPopup = inPopup;
            node.Owner = owner;
            if (node.Tap == null && owner != null)
                node.Tap = owner.Tap;
            nodes.Add(node);
        }

        void Walk(Element element, int depth, Node owner, bool inPopup)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                // The phone loads a hidden web view's source too (a page may show it once loaded).
                if (element is WebView hiddenWeb)
                    Load(hiddenWeb);
                return;
            }
            if (element is ScrollView scroll)
                Scrolls(scroll);
            var name = NameOf(element);
            if (element is View view)
            {
                var tap = TapOf(view);
                if (tap != null)
                    owner = new Node { Kind = "tappable", Name = name, Element = view, Tap = tap, Owner = owner };
            }
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    if (!string.IsNullOrWhiteSpace(text) || !string.IsNullOrEmpty(name))
                        Add(new Node { Kind = "label", Name = name, Text = text, Element = label }, depth, owner, inPopup);
                    foreach (var link in LinksOf(label))
                        Add(link, depth, owner, inPopup);
                    return;
                case Button button:
                    Add(new Node { Kind = button.IsEnabled ? "button" : "button (disabled)", Name = name, Text = button.Text, Element = button, Tap = button.IsEnabled ? button.SendClicked : null }, depth, owner, inPopup);
                    return;
                case ImageButton imageButton:
                    Add(new Node { Kind = "image button", Name = name, Text = imageButton.Source?.ToString(), Element = imageButton, Tap = imageButton.IsEnabled ? imageButton.SendClicked : null }, depth, owner, inPopup);
                    return;
                case RadioButton radio:
                    Add(new Node { Kind = "radio", Name = name, Text = (radio.IsChecked ? "(x) " : "( ) ") + radio.Content, Element = radio, Tap = () => radio.IsChecked = true }, depth, owner, inPopup);
                    return;
                case Entry entry:
                    Add(new Node { Kind = "entry", Name = name, Text = entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text, Placeholder = entry.Placeholder, Element = entry, Type = t => Typed(entry, t), Tap = entry.IsEnabled ? () => Focused(entry) : owner?.Tap }, depth, owner, inPopup);
                    // The error an entry of the app's own (IControlValidation) shows under it on the phone.
                    if (entry is DallaVex.Shared.IControlValidation validation && validation.ShowErrorMessage && validation.HasError)
                        Add(new Node { Kind = "label", Text = validation.ErrorMessage, Element = entry }, depth, owner, inPopup);
                    return;
                case Editor editor:
                    Add(new Node { Kind = "editor", Name = name, Text = editor.Text, Placeholder = editor.Placeholder, Element = editor, Type = t => Typed(editor, t) }, depth, owner, inPopup);
                    return;
                case SearchBar search:
                    // Typing into a search bar here also presses its search button straight away.
                    // On a device, the user presses that button as a separate step.
                    Add(new Node { Kind = "search", Name = name, Text = search.Text, Placeholder = search.Placeholder, Element = search, Type = t => { search.Text = t; search.OnSearchButtonPressed(); } }, depth, owner, inPopup);
                    return;
                case Picker picker:
                    var items = picker.Items.ToList();
                    Add(new Node
                    {
                        Kind = "picker", Name = name, Placeholder = picker.Title, Element = picker, Items = items,
                        Text = picker.SelectedIndex >= 0 && picker.SelectedIndex < items.Count ? items[picker.SelectedIndex] : "",
                        Pick = t => picker.SelectedIndex = IndexOf(items, t),
                    }, depth, owner, inPopup);
                    return;
                case DatePicker date:
                    Add(new Node
                    {
                        Kind = "date", Name = name, Element = date, Text = date.Date.ToString(string.IsNullOrEmpty(date.Format) ? "d" : date.Format, CultureInfo.CurrentCulture),
                        Pick = t => date.Date = DateTime.Parse(t, CultureInfo.InvariantCulture).Date, Type = t => date.Date = DateTime.Parse(t, CultureInfo.InvariantCulture).Date,
                    }, depth, owner, inPopup);
                    return;
                case TimePicker time:
                    Add(new Node { Kind = "time", Name = name, Element = time, Text = time.Time.ToString(), Type = t => time.Time = TimeSpan.Parse(t, CultureInfo.InvariantCulture) }, depth, owner, inPopup);
                    return;
                case Switch toggle:
                    Add(new Node { Kind = "switch", Name = name, Text = toggle.IsToggled ? "on" : "off", Element = toggle, Tap = () => toggle.IsToggled = !toggle.IsToggled }, depth, owner, inPopup);
                    return;
                case CheckBox check:
                    Add(new Node { Kind = "checkbox", Name = name, Text = check.IsChecked ? "[x]" : "[ ]", Element = check, Tap = () => check.IsChecked = !check.IsChecked }, depth, owner, inPopup);
                    return;
                case Stepper stepper:
                    // tap: its + (one increment, up to its maximum); type: a value
                    Add(new Node { Kind = "stepper", Name = name, Text = stepper.Value.ToString(CultureInfo.InvariantCulture), Element = stepper, Tap = () => stepper.Value = Math.Min(stepper.Maximum, stepper.Value + stepper.Increment), Type = t => stepper.Value = double.Parse(t, CultureInfo.InvariantCulture) }, depth, owner, inPopup);
                    return;
                case Slider slider:
                    // type: a value (where the drag leaves it)
                    Add(new Node { Kind = "slider", Name = name, Text = slider.Value.ToString(CultureInfo.InvariantCulture), Element = slider, Type = t => slider.Value = double.Parse(t, CultureInfo.InvariantCulture) }, depth, owner, inPopup);
                    return;
                case ListView list:
                    WalkList(list, name, depth, owner, inPopup);
                    return;
                case ItemsView items2:
                    WalkItems(items2, name, depth, owner, inPopup);
                    return;
                case WebView web:
                    Load(web);
                    Add(new Node { Kind = "web", Name = name, Text = (web.Source as UrlWebViewSource)?.Url ?? (web.Source as HtmlWebViewSource)?.Html, Element = web }, depth, owner, inPopup);
                    // The links of the page it shows (followed with open <url>).
                    if (pageLinks.TryGetValue(web, out var links))
                        foreach (var link in (List<(string Text, string Url)>)links)
                            Add(new Node { Kind = "link", Text = link.Text + " " + link.Url, Element = web }, depth + 1, owner, inPopup);
                    return;
                case ActivityIndicator busy:
                    if (busy.IsRunning)
                        Add(new Node { Kind = "busy", Name = name, Text = "...", Element = busy }, depth, owner, inPopup);
                    return;
            }
            if (owner != null && owner.Element == element && !string.IsNullOrEmpty(name))
                Add(new Node { Kind = "tappable", Name = name, Element = element, Tap = owner.Tap, Text = "" }, depth, owner.Owner, inPopup);
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, depth, owner, inPopup);
        }

        // The phone loads the Source the page set: Navigating, the page loaded, then Navigated.
        void Load(WebView web)
        {
            var source = (web.Source as UrlWebViewSource)?.Url;
            if (source == null || (loadedSources.TryGetValue(web, out var loaded) && (string)loaded == source))
                return;
            loadedSources.AddOrUpdate(web, source);
            loading = true;
            // The load always ends in Navigated with WebNavigationResult.Success unless a
            // Navigating handler cancels it. This holds even when the page could not be fetched,
            // so the app never sees a Failure result here, unlike a device's web view after a
            // failed load.
            loop.Post(_ =>
            {
                var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, source);
                ((IWebViewController)web).SendNavigating(navigating);
                if (navigating.Cancel)
                    return;
                Links(web, source);
                ((IWebViewController)web).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, null, source, WebNavigationResult.Success));
            }, null);
        }

        // Reads the page at the address and keeps its links (<a href>) for the screen; returns the page.
        static string Links(WebView web, string url)
        {
            string html;
            // Only addresses that begin with "http" are fetched. Any other scheme, a failed
            // request, or one that runs past the 15-second client timeout gives an empty page, so
            // no links are listed. The navigation events still fire as though the page had loaded.
            try { html = url.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? WebClient.GetStringAsync(url).GetAwaiter().GetResult() : ""; }
            catch (Exception) { html = ""; }
            // Links come from a regular expression over the raw HTML, not from a parsed DOM. Only
            // <a> tags with a quoted href and a closing </a> are seen, and no script ever runs, so
            // links that a page adds at run time never appear, unlike in a browser view.
            pageLinks.AddOrUpdate(web, System.Text.RegularExpressions.Regex.Matches(html, @"<a[^>]*\bhref\s*=\s*['""]([^'""]*)['""][^>]*>(.*?)</a>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline)
                .Select(m => (System.Net.WebUtility.HtmlDecode(m.Groups[2].Value.Trim()), System.Net.WebUtility.HtmlDecode(m.Groups[1].Value))).ToList());
            return html;
        }

        static readonly ConditionalWeakTable<WebView, object> pageLinks = new ConditionalWeakTable<WebView, object>();

        // A tap on an entry focuses it (its Focused handlers run, as on the phone), then the focus leaves it.
        static void Focused(Entry entry)
        {
            ((IElementController)entry).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            ((IElementController)entry).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        static readonly ConditionalWeakTable<WebView, object> loadedSources = new ConditionalWeakTable<WebView, object>();
        static readonly ConditionalWeakTable<ScrollView, object> scrolling = new ConditionalWeakTable<ScrollView, object>();

        // The phone scrolls where the app asks (ScrollToAsync) and tells it when done, which ends the app's await.
        static void Scrolls(ScrollView scroll)
        {
            if (scrolling.TryGetValue(scroll, out _))
                return;
            scrolling.Add(scroll, null);
            ((IScrollViewController)scroll).ScrollToRequested += (s, e) =>
            {
                // Only position requests move the recorded offset. Element requests move nothing,
                // and no scroll is animated. ScrollFinished is sent at once, so the app's
                // ScrollToAsync completes immediately instead of after a device's scroll.
                if (e.Mode == ScrollToMode.Position)
                    scroll.SetScrolledPosition(e.ScrollX, e.ScrollY);
                ((IScrollViewController)scroll).SendScrollFinished();
            };
        }

        static void Typed(InputView input, string text)
        {
            // On a device, each keystroke raises TextChanged and Completed fires only on the
            // keyboard's done key. Here the whole text arrives in one change between Focus and
            // Unfocus, and an Entry always gets Completed right after it.
            input.Focus();
            ((IElementController)input).SetValueFromRenderer(InputView.TextProperty, text);
            if (input is Entry entry)
                entry.SendCompleted();
            input.Unfocus();
        }

        static int IndexOf(IList<string> items, string text)
        {
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(items[i], text, StringComparison.OrdinalIgnoreCase))
                    return i;
            for (int i = 0; i < items.Count; i++)
                if (items[i] != null && items[i].IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    return i;
            throw new ScreenException($"no item \"{text}\" in ({string.Join(" | ", items)})");
        }

        void WalkList(ListView list, string name, int depth, Node owner, bool inPopup)
        {
            var listNode = new Node { Kind = "list", Name = name, Element = list, Items = new List<string>() };
            Add(listNode, depth, owner, inPopup);
            if (list.Header is View header)
                Walk(header, depth + 1, owner, inPopup);
            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (int g = 0; g < templated.Count; g++)
                {
                    var group = templated.GetGroup(g);
                    var header2 = group.HeaderContent;
                    if (header2 != null)
                        WalkCell(header2, depth + 1, owner, inPopup, null, null);
                    for (int i = 0; i < group.Count; i++)
                    {
                        var cell = group[i];
                        int gi = g, ii = i;
                        WalkCell(cell, depth + 1, owner, inPopup, listNode, () => list.NotifyRowTapped(gi, ii, cell));
                    }
                }
            }
            else
            {
                for (int i = 0; i < templated.Count; i++)
                {
                    var cell = templated[i];
                    int index = i;
                    WalkCell(cell, depth + 1, owner, inPopup, listNode, () => list.NotifyRowTapped(index, cell));
                }
            }
            if (list.Footer is View footer)
                Walk(footer, depth + 1, owner, inPopup);
        }

        void WalkCell(Cell cell, int depth, Node owner, bool inPopup, Node listNode, Action tap)
        {
            if (!cell.IsEnabled)
                tap = null;
            var item = new Node { Kind = "item", Element = cell, Tap = tap, Owner = owner };
            Add(item, depth, owner, inPopup);
            item.Tap = tap ?? owner?.Tap;
            var start = nodes.Count;
            switch (cell)
            {
                case TextCell text:
                    item.Text = string.Join(" | ", new[] { text.Text, text.Detail }.Where(s => !string.IsNullOrEmpty(s)));
                    break;
                case SwitchCell toggle:
                    item.Text = toggle.Text + ": " + (toggle.On ? "on" : "off");
                    item.Tap = () => toggle.On = !toggle.On;
                    break;
                case EntryCell entryCell:
                    item.Text = entryCell.Label + ": " + entryCell.Text;
                    item.Type = t => entryCell.Text = t;
                    break;
                case ViewCell viewCell:
                    if (viewCell.View != null)
                    {
                        Walk(viewCell.View, depth + 1, item, inPopup);
                        // On the phone a tap gesture on the cell's view takes the touch before the row does.
                        item.Tap = TapOf(viewCell.View) ?? item.Tap;
                    }
                    break;
            }
            ItemText(item, start);
            listNode?.Items.Add(item.Text);
        }

        // An item's line shows the texts inside it; its inner nodes stay tappable by name or text.
        void ItemText(Node item, int start)
        {
            var inner = nodes.Skip(start).Where(n => !string.IsNullOrEmpty(n.Text) && n.Kind != "tappable").Select(n => n.Text).ToList();
            if (string.IsNullOrEmpty(item.Text))
                item.Text = string.Join(" | ", inner);
            for (int i = start; i < nodes.Count; i++)
                nodes[i].Depth = item.Depth + 1;
            // The inner lines repeat the item's text; keep only those that can be acted upon.
            var keep = nodes.Skip(start).Where(n => n.Kind != "label" && n.Kind != "tappable").ToList();
            var hidden = nodes.Skip(start).Where(n => n.Kind == "label" || n.Kind == "tappable").ToList();
            nodes.RemoveRange(start, nodes.Count - start);
            nodes.AddRange(keep);
            foreach (var h in hidden)
            {
                h.Kind = "hidden " + h.Kind;
                nodes.Add(h);
            }
        }

        void WalkItems(ItemsView itemsView, string name, int depth, Node owner, bool inPopup)
        {
            var kind = itemsView is CarouselView ? "carousel" : "collection";
            var listNode = new Node { Kind = "collection", Name = name, Element = itemsView, Items = new List<string>() };
            if (kind == "carousel")
                listNode.Text = "(carousel)";
            Add(listNode, depth, owner, inPopup);
            if (itemsView is StructuredItemsView structured && structured.Header is View header)
                Walk(header, depth + 1, owner, inPopup);
            var source = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (source.Count == 0)
            {
                if (itemsView.EmptyView is View emptyView)
                    Walk(emptyView, depth + 1, owner, inPopup);
                else if (itemsView.EmptyView != null)
                    Add(new Node { Kind = "label", Text = itemsView.EmptyView.ToString() }, depth + 1, owner, inPopup);
            }
            var cache = itemViews.GetOrCreateValue(itemsView);
            var grouped = itemsView is GroupableItemsView groupable && groupable.IsGrouped;
            var seen = new HashSet<object>();
            foreach (var entry in source)
            {
                if (grouped && entry is IEnumerable group && !(entry is string))
                {
                    var groupHeader = ((GroupableItemsView)itemsView).GroupHeaderTemplate;
                    if (groupHeader != null)
                    {
                        var headerView = ItemView(itemsView, cache, ("header", entry), entry, groupHeader);
                        var headerItem = new Node { Kind = "item", Element = headerView };
                        Add(headerItem, depth + 1, owner, inPopup);
                        var s = nodes.Count;
                        Walk(headerView, depth + 2, headerItem, inPopup);
                        ItemText(headerItem, s);
                    }
                    foreach (var child in group)
                        AddItem(itemsView, cache, child, depth + 1, owner, inPopup, listNode, seen);
                }
                else
                    AddItem(itemsView, cache, entry, depth + 1, owner, inPopup, listNode, seen);
            }
            foreach (var stale in cache.Keys.Where(k => !seen.Contains(k) && !(k is ValueTuple<string, object>)).ToList())
                cache.Remove(stale);
            if (itemsView is StructuredItemsView structured2 && structured2.Footer is View footer)
                Walk(footer, depth + 1, owner, inPopup);
        }

        void AddItem(ItemsView itemsView, Dictionary<object, View> cache, object data, int depth, Node owner, bool inPopup, Node listNode, HashSet<object> seen)
        {
            if (data != null)
                seen.Add(data);
            var view = ItemView(itemsView, cache, data, data, itemsView.ItemTemplate);
            Action select = null;
            if (itemsView is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
            {
                select = () =>
                {
                    if (selectable.SelectionMode == SelectionMode.Single)
                        selectable.SelectedItem = data;
                    else if (!selectable.SelectedItems.Contains(data))
                        selectable.SelectedItems.Add(data);
                    else
                        selectable.SelectedItems.Remove(data);
                };
            }
            if (itemsView is CarouselView carousel)
                select = () => carousel.CurrentItem = data;
            var item = new Node { Kind = "item", Element = view, Tap = select ?? owner?.Tap };
            Add(item, depth, owner, inPopup);
            item.Tap = select ?? owner?.Tap;
            var start = nodes.Count;
            if (view != null)
                Walk(view, depth + 1, select != null ? item : owner, inPopup);
            else
                item.Text = data?.ToString();
            ItemText(item, start);
            if (itemsView is SelectableItemsView sel && (Equals(sel.SelectedItem, data) || (sel.SelectedItems?.Contains(data) ?? false)))
                item.Text += "  (selected)";
            if (itemsView is CarouselView c2 && Equals(c2.CurrentItem, data))
                item.Text += "  (current)";
            listNode.Items.Add(item.Text);
        }

        static View ItemView(ItemsView itemsView, Dictionary<object, View> cache, object key, object data, DataTemplate template)
        {
            if (template == null)
                return null;
            var selected = template.SelectDataTemplate(data, itemsView);
            if (key != null && cache.TryGetValue(key, out var view) && view.BindingContext == data && (string)view.GetValue(TemplateKey) == selected.GetHashCode().ToString())
                return view;
            // A view is built for every item in the source at once and kept in the cache. A
            // device's CollectionView builds views only for the rows on screen and recycles them,
            // so item views here are created and bound up front.
            view = selected.CreateContent() as View;
            if (view == null)
                return null;
            view.SetValue(TemplateKey, selected.GetHashCode().ToString());
            view.BindingContext = data;
            view.Parent = itemsView;
            if (key != null)
                cache[key] = view;
            return view;
        }

        static readonly BindableProperty TemplateKey = BindableProperty.CreateAttached("AndroidHostTemplate", typeof(string), typeof(Screen), null);

        // ---------------------------------------------------------------- actions

        void Perform(string line)
        {
            var words = Split(line);
            if (words.Count == 0)
                return;
            var verb = words[0].ToLowerInvariant();
            var args = words.Skip(1).ToList();
            var dialog = HeadlessPlatform.Dialogs.LastOrDefault();
            switch (verb)
            {
                case "back":
                    Back();
                    return;
                case "alert":
                    var answer = string.Join(" ", args);
                    if (dialog == null)
                    {
                        if (AnswerNative != null && AnswerNative(answer))
                            return;
                        throw new ScreenException("no alert is open");
                    }
                    var button = dialog.Buttons.FirstOrDefault(b => string.Equals(b, answer, StringComparison.OrdinalIgnoreCase))
                        ?? dialog.Buttons.FirstOrDefault(b => b != null && b.IndexOf(answer, StringComparison.OrdinalIgnoreCase) >= 0);
                    if (button == null)
                        throw new ScreenException($"the {dialog.Kind} has no button \"{answer}\" ({string.Join(" | ", dialog.Buttons)})");
                    HeadlessPlatform.AnswerDialog(dialog, button);
                    return;
                case "scan":
                    // scan <what the camera reads>: a code's text, or a travel document's fields
                    if (AnswerScan != null && AnswerScan(args))
                        return;
                    throw new ScreenException("no scanner is open");
            }
            if (dialog != null)
            {
                if (verb == "type" && dialog.Kind == "prompt")
                {
                    dialog.Text = string.Join(" ", args);
                    return;
                }
                throw new ScreenException($"a {dialog.Kind} is open: answer it with alert <button> ({string.Join(" | ", dialog.Buttons)})");
            }
            var candidates = PopupNavigation.Instance.PopupStack.Count > 0 ? nodes.Where(n => n.InPopup).ToList() : nodes;
            switch (verb)
            {
                case "tap":
                    {
                        var target = Find(candidates, string.Join(" ", args), n => n.Tap != null, "tap");
                        target.Tap();
                        return;
                    }
                case "type":
                    {
                        for (int i = 1; i <= args.Count; i++)
                        {
                            var key = string.Join(" ", args.Take(i));
                            var target = TryFind(candidates, key, n => n.Type != null, false);
                            if (target != null)
                            {
                                target.Type(string.Join(" ", args.Skip(i)));
                                return;
                            }
                        }
                        throw new ScreenException($"no field to type into in \"{string.Join(" ", args)}\"");
                    }
                case "pick":
                    {
                        for (int i = 1; i < args.Count; i++)
                        {
                            var key = string.Join(" ", args.Take(i));
                            var value = string.Join(" ", args.Skip(i));
                            var target = TryFind(candidates, key, n => n.Pick != null || n.Kind == "list" || n.Kind == "collection", false);
                            if (target == null)
                                continue;
                            if (target.Pick != null)
                            {
                                target.Pick(value);
                                return;
                            }
                            var item = TryFind(candidates.Where(n => n.Kind == "item" && Within(n, target)).ToList(), value, n => n.Tap != null, true);
                            if (item != null)
                            {
                                item.Tap();
                                return;
                            }
                        }
                        // pick <item text>: the one list or picker holding it
                        var whole = string.Join(" ", args);
                        var picker = candidates.FirstOrDefault(n => n.Pick != null && n.Items != null && n.Items.Any(s => string.Equals(s, whole, StringComparison.OrdinalIgnoreCase)));
                        if (picker != null)
                        {
                            picker.Pick(whole);
                            return;
                        }
                        var listItem = TryFind(candidates.Where(n => n.Kind == "item").ToList(), whole, n => n.Tap != null, true);
                        if (listItem != null)
                        {
                            listItem.Tap();
                            return;
                        }
                        throw new ScreenException($"nothing to pick \"{whole}\" from");
                    }
                case "refresh":
                    {
                        // refresh <list>: the list is pulled down, as on the phone; its refresh command runs.
                        var list = Find(candidates, string.Join(" ", args), n => n.Element is ListView l && l.IsPullToRefreshEnabled, "refresh").Element as ListView;
                        list.BeginRefresh();
                        return;
                    }
                case "open":
                    {
                        // open <url>: the shown page's web view follows a link to the address, as the
                        // phone does: Navigating, the page loaded, Navigated; its scripts read that page.
                        var web = WebViewIn(nodes[0].Element) ?? throw new ScreenException("no web view is showing");
                        var url = string.Join(" ", args);
                        var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, url);
                        ((IWebViewController)web).SendNavigating(navigating);
                        if (navigating.Cancel)
                            return;
                        var html = Links(web, url);
                        // The handler is attached only the first time a web view is opened this
                        // way; the webPages entry marks that it is already attached. Scripts are
                        // never executed here. Every script except the getElementById value read
                        // gets "null", whereas a real web view runs the JavaScript.
                        if (!webPages.TryGetValue(web, out _))
                            ((IWebViewController)web).EvaluateJavaScriptRequested += script => System.Threading.Tasks.Task.FromResult(ElementValue(webPages.TryGetValue(web, out var page) ? (string)page : "", script));
                        webPages.AddOrUpdate(web, html);
                        ((IWebViewController)web).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, null, url, WebNavigationResult.Success));
                        return;
                    }
                case "say":
                    // say <words>: the user speaks into the phone's microphone; a listening recognizer hears them.
                    if (!Microsoft.CognitiveServices.Speech.SpeechRecognizer.Say(string.Join(" ", args)))
                        throw new ScreenException("nothing is listening");
                    return;
                case "file":
                    // file <path>: the user chooses the file in the open file picker (file alone cancels it).
                    if (!Xamarin.Essentials.FilePicker.Choose(string.Join(" ", args)))
                        throw new ScreenException("no file picker is open");
                    return;
                default:
                    throw new ScreenException($"unknown action \"{verb}\" (tap, type, pick, alert, back, quit, open, scan, say, file, refresh)");
            }
        }

        static readonly System.Net.Http.HttpClient WebClient = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        static readonly ConditionalWeakTable<WebView, object> webPages = new ConditionalWeakTable<WebView, object>();

        static WebView WebViewIn(Element element) => element is WebView web ? web : element == null ? null
            : ((IElementController)element).LogicalChildren.Select(WebViewIn).FirstOrDefault(w => w != null);

        /// <summary>document.getElementById('x').value on the loaded page: the input's value as JSON, or null.</summary>
        static string ElementValue(string html, string script)
        {
            // The script must contain getElementById('id').value; the quotes may be
            // backslash-escaped. For example, with <input id="user" value="a&amp;b"> in the
            // fetched page, it returns the JSON string "a&b".
            var id = System.Text.RegularExpressions.Regex.Match(script, @"getElementById\(\\?['""]([^'""\\]+)\\?['""]\)\.value");
            if (!id.Success)
                return "null";
            // Only the value attribute written in the fetched HTML is read. Text the user would
            // type into the page, or changes made by scripts, never reach it.
            var input = System.Text.RegularExpressions.Regex.Match(html, @"<input[^>]*\bid\s*=\s*['""]" + System.Text.RegularExpressions.Regex.Escape(id.Groups[1].Value) + @"['""][^>]*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var value = input.Success ? System.Text.RegularExpressions.Regex.Match(input.Value, @"\bvalue\s*=\s*['""]([^'""]*)['""]", System.Text.RegularExpressions.RegexOptions.IgnoreCase) : null;
            return value != null && value.Success ? Newtonsoft.Json.JsonConvert.ToString(System.Net.WebUtility.HtmlDecode(value.Groups[1].Value)) : "null";
        }

        bool Within(Node item, Node list)
        {
            var index = nodes.IndexOf(item);
            var listIndex = nodes.IndexOf(list);
            if (index < listIndex)
                return false;
            for (int i = listIndex + 1; i < index; i++)
                if ((nodes[i].Kind == "list" || nodes[i].Kind == "collection") && nodes[i].Depth <= list.Depth)
                    return false;
            return true;
        }

        static Node TryFind(IList<Node> candidates, string key, Func<Node, bool> usable, bool byItemText)
        {
            if (string.IsNullOrWhiteSpace(key))
                return null;
            Func<Node, bool> ok = n => usable(n);
            var matches = new Func<Node, bool>[]
            {
                n => string.Equals(n.Name, key, StringComparison.OrdinalIgnoreCase),
                n => string.Equals(n.Text?.Trim(), key, StringComparison.OrdinalIgnoreCase),
                n => string.Equals(n.Placeholder?.Trim(), key, StringComparison.OrdinalIgnoreCase),
                n => n.Kind == "item" && n.Text != null && n.Text.Split('|').Any(p => string.Equals(p.Trim(), key, StringComparison.OrdinalIgnoreCase)),
                n => n.Text != null && n.Text.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0,
                n => n.Placeholder != null && n.Placeholder.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0,
                n => string.Equals(n.Kind, key, StringComparison.OrdinalIgnoreCase), // "tap stepper": the first one without a name
            };
            foreach (var match in matches)
            {
                var found = candidates.FirstOrDefault(n => match(n) && ok(n));
                if (found != null)
                    return found;
            }
            return null;
        }

        static Node Find(IList<Node> candidates, string key, Func<Node, bool> usable, string verb)
        {
            // "tap Check in [2]": the second thing of that name or text (a tab and a button may share one)
            var nth = System.Text.RegularExpressions.Regex.Match(key, @"^(.*\S)\s*\[(\d+)\]$");
            if (nth.Success)
            {
                var rest = candidates.ToList();
                Node hit = null;
                for (int i = int.Parse(nth.Groups[2].Value); i > 0 && (hit = TryFind(rest, nth.Groups[1].Value, usable, true)) != null; i--)
                    rest.Remove(hit);
                if (hit != null)
                    return hit;
            }
            var found = TryFind(candidates, key, usable, true);
            if (found != null)
                return found;
            var visible = TryFind(candidates, key, n => true, true);
            if (visible != null)
                throw new ScreenException($"cannot {verb} \"{key}\": it is a {visible.Kind}");
            throw new ScreenException($"nothing called \"{key}\" on the screen");
        }

        // Words split on spaces; "quoted words" stay together.
        static List<string> Split(string line)
        {
            var words = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (var c in line.Trim())
            {
                if (c == '"') { quoted = !quoted; any = true; continue; }
                if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (sb.Length > 0 || any) words.Add(sb.ToString());
                    sb.Clear(); any = false;
                    continue;
                }
                sb.Append(c);
            }
            if (sb.Length > 0 || any) words.Add(sb.ToString());
            return words;
        }
    }
}
