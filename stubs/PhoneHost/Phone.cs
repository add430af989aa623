// Stand-in for the phone: it plays the part of the device and its Forms renderers for the real App. It creates the
// App, sends the lifecycle events a phone sends (Start, Appearing, Disappearing, Sleep, Resume), creates Shell tab
// pages, shows the screen as text and passes a user's taps and typing to the views. All logic stays in the app.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    /// <summary>One phone with one app on it (Forms has one Application per process, so one Phone at a time).
    /// Elements are addressed by their visible text (button text, label text of a tappable view, an entry's
    /// placeholder or the label before it, a list item's text) or by "#n", the number in the last Show().</summary>
    public sealed class Phone
    {
        sealed class Target
        {
            public int Number;
            public string Kind, Text, Alias;
            public Element Element;
            public object List, Item;
            public int Group, Index;
        }

        sealed class Dialog
        {
            public Page Page;
            public AlertArguments Alert;
            public ActionSheetArguments Sheet;
            public PromptArguments Prompt;
        }

        readonly Func<Application> createApp;
        readonly List<Dialog> dialogs = new List<Dialog>();
        readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        readonly HashSet<IShellContentController> made = new HashSet<IShellContentController>();
        List<Page> shown = new List<Page>();
        List<Target> listed = new List<Target>(), rendering;

        public Phone(Func<Application> createApp)
        {
            HeadlessPlatform.Init();
            this.createApp = createApp;
            Main.AfterEach = Refresh;
            Main.Error = e => Console.Error.WriteLine($"app error: {e}");
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (p, a) => AddDialog(new Dialog { Page = p, Alert = a }));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (p, a) => AddDialog(new Dialog { Page = p, Sheet = a }));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (p, a) => AddDialog(new Dialog { Page = p, Prompt = a }));
        }

        static MainThread Main => HeadlessPlatform.Main;
        /// <summary>How long actions on text targets, Answer and the waits look for what they need.</summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(15);
        public Application App { get; private set; }
        /// <summary>The page on top: the top popup, else the page the user sees.</summary>
        public Page Current => Run(() => (Page)Popups.LastOrDefault() ?? shown.LastOrDefault());

        void AddDialog(Dialog d) { lock (dialogs) dialogs.Add(d); }

        /// <summary>Runs code on the phone's main thread (where the app's views live) and returns its result.</summary>
        public T Run<T>(Func<T> f) => Main.Invoke(f);
        public void Run(Action a) => Main.Invoke(() => { a(); return 0; });

        // ---- lifecycle ----

        /// <summary>Creates the App and sends Start; the first page then gets Appearing. A start after an earlier one is
        /// a restart: the earlier run's alerts, popups and timers are gone.</summary>
        public void Start() => Run(() =>
        {
            shown.Clear();
            lock (dialogs) dialogs.Clear();
            while (Popups.Count > 0) PopupNavigation.Instance.PopAsync();
            HeadlessPlatform.Restarted();
            App = createApp();
            App.SendStart();
        });
        public void Sleep() => Run(() => App.SendSleep());
        public void Resume() => Run(() => App.SendResume());

        static IReadOnlyList<PopupPage> Popups => PopupNavigation.Instance.PopupStack;

        /// <summary>What a phone's renderers do after each main-thread step: pages on screen are platform-enabled
        /// (so alerts go out), Shell tab pages are created, and pages that came or went get Appearing/Disappearing.</summary>
        void Refresh()
        {
            if (App == null) return;
            for (var pass = 0; pass < 20; pass++)
            {
                var chain = new List<Page>();
                var all = new List<Page>(Popups);
                var root = App.MainPage;
                var modals = root?.Navigation.ModalStack ?? new List<Page>();
                all.AddRange(modals);
                if (root != null) all.Add(root);
                // The first pass creates no Shell tab page, so a page appears before the pages inside it.
                Walk(modals.Count > 0 ? modals[modals.Count - 1] : root, chain, all, pass > 0);
                foreach (var p in all.Concat(chain)) if (p != null && !p.IsPlatformEnabled) p.IsPlatformEnabled = true;
                var gone = shown.Where(p => !chain.Contains(p)).Reverse().ToList();
                if (gone.Count == 0 && chain.SequenceEqual(shown)) { if (pass > 0) return; continue; }
                shown = chain;
                // A container whose current page is still on screen stays (a Shell under a modal page).
                foreach (var p in gone) if (!(p is IPageContainer<Page> c && chain.Contains(c.CurrentPage))) p.SendDisappearing();
                foreach (var p in chain) p.SendAppearing();
            }
        }

        void Walk(Page page, List<Page> chain, List<Page> all, bool create)
        {
            if (page == null) return;
            chain.Add(page);
            switch (page)
            {
                case Shell shell:
                    var section = shell.CurrentItem?.CurrentItem;
                    if (section == null) return;
                    all.AddRange(section.Stack.Where(p => p != null));
                    var content = (IShellContentController)section.CurrentItem;
                    // A tab page is made once: one whose creation threw is not tried again (a phone would have crashed).
                    if (create && content != null && content.Page == null && made.Add(content)) content.GetOrCreateContent();
                    var top = section.Stack.LastOrDefault() ?? content?.Page;
                    Walk(top, chain, all, create);
                    break;
                case NavigationPage nav:
                    all.AddRange(nav.Navigation.NavigationStack);
                    Walk(nav.CurrentPage, chain, all, create);
                    break;
                case FlyoutPage flyout:
                    all.Add(flyout.Flyout);
                    Walk(flyout.Detail, chain, all, create);
                    break;
                case IPageContainer<Page> container:
                    Walk(container.CurrentPage, chain, all, create);
                    break;
            }
        }

        // ---- the screen as text ----

        /// <summary>The screen as text: page, tabs, numbered elements, popup and pending alert; "#n" then means
        /// the element numbered n here.</summary>
        public string Show() => Run(() => { var text = Render(); listed = rendering; return text; });
        /// <summary>The screen as text, leaving the numbers of the last Show() as they were.</summary>
        public string Screen => Run(Render);

        string Render()
        {
            rendering = new List<Target>();
            lastLabel = null;
            var sb = new StringBuilder();
            var page = (Page)shown.LastOrDefault();
            var popup = Popups.LastOrDefault();
            if (page != null)
            {
                sb.AppendLine($"== {page.GetType().Name}{(string.IsNullOrEmpty(page.Title) ? "" : $" \"{page.Title}\"")} ==");
                if (shown.FirstOrDefault(p => p is Shell) is Shell shell && shell.CurrentItem != null && Shell.GetTabBarIsVisible(page))
                    sb.AppendLine("tabs: " + string.Join(" | ", shell.CurrentItem.Items.Where(s => s.IsVisible)
                        .Select(s => (s == shell.CurrentItem.CurrentItem ? "*" : "") + (s.Title ?? s.Route))));
                if (popup == null) PageText(page, sb);
            }
            if (popup != null)
            {
                sb.AppendLine($"-- popup {popup.GetType().Name} --");
                PageText(popup, sb);
            }
            DialogText(sb);
            return sb.ToString();
        }

        void PageText(Page page, StringBuilder sb)
        {
            if (Shell.GetNavBarIsVisible(page)) Walk(Shell.GetTitleView(page) ?? NavigationPage.GetTitleView(page), sb, 0, false);
            foreach (var item in page.ToolbarItems)
                Add(sb, 0, "toolbar", item.Text, item);
            foreach (var c in Children(page)) Walk(c, sb, 0, false);
        }

        void DialogText(StringBuilder sb)
        {
            Dialog d;
            lock (dialogs) d = dialogs.LastOrDefault();
            if (d == null) return;
            if (d.Alert != null)
                sb.AppendLine($"-- alert: {d.Alert.Title}\n{d.Alert.Message}\n" + Buttons(d.Alert.Accept, d.Alert.Cancel));
            else if (d.Sheet != null)
                sb.AppendLine($"-- action sheet: {d.Sheet.Title}\n" + Buttons(d.Sheet.Buttons.Concat(new[] { d.Sheet.Destruction, d.Sheet.Cancel }).ToArray()));
            else
                sb.AppendLine($"-- prompt: {d.Prompt.Title}\n{d.Prompt.Message}\n(answer with the text; {Buttons(d.Prompt.Accept, d.Prompt.Cancel)})");
        }

        static string Buttons(params string[] names) => string.Join(" ", names.Where(n => n != null).Select(n => $"[{n}]"));

        Target Add(StringBuilder sb, int depth, string kind, string text, Element element, string state = null, string alias = null)
        {
            var t = new Target { Number = rendering.Count + 1, Kind = kind, Text = Clean(text), Alias = alias, Element = element };
            rendering.Add(t);
            if (alias != null) lastLabel = null;
            var off = element is VisualElement v && !v.IsEnabled ? " (disabled)" : "";
            var name = string.IsNullOrEmpty(t.Text) ? alias : t.Text;
            sb.AppendLine($"{new string(' ', depth * 2)}[{t.Number}] {kind}{(name == null ? (kind == "tap" ? $" ({element.GetType().Name})" : "") : $" \"{name}\"")}{(state == null ? "" : ": " + state)}{off}");
            return t;
        }

        static void Line(StringBuilder sb, int depth, string text)
        {
            if (!string.IsNullOrWhiteSpace(text)) sb.AppendLine(new string(' ', depth * 2) + Clean(text));
        }

        static string Clean(string s) => s == null ? null : string.Join(" ", s.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries));

        static string LabelText(Label l) => l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text;

        static bool Tappable(View v) => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        static IEnumerable<Element> Children(Element e) => ((IElementController)e).LogicalChildren;

        /// <summary>The visible text inside a view, for tappable views and list items.</summary>
        static string TextOf(Element e) => TextOf(e, true);

        static string TextOf(Element e, bool top)
        {
            if (e is VisualElement v && !v.IsVisible) return "";
            var own = e switch
            {
                Label l => LabelText(l),
                Button b => b.Text,
                InputView i => i.Placeholder,
                Image img when top => (img.Source as FileImageSource)?.File,
                _ => null,
            };
            var parts = new[] { Clean(own) }.Concat(e is ItemsView || e is ListView ? new string[0] : Children(e).Select(c => TextOf(c, false)));
            return string.Join(" | ", parts.Where(p => !string.IsNullOrEmpty(p)));
        }

        string lastLabel;

        /// <summary>Lists a view; quiet means its labels are already in the line of the tappable view or item around it.</summary>
        void Walk(Element e, StringBuilder sb, int depth, bool quiet)
        {
            if (e == null || e is VisualElement ve && !ve.IsVisible) return;
            if (e is View tap && Tappable(tap) && !(e is Button || e is ImageButton))
            {
                Add(sb, depth, "tap", TextOf(e), e);
                foreach (var c in Children(e)) Walk(c, sb, depth + 1, true);
                return;
            }
            switch (e)
            {
                case Label l:
                    if (!quiet) Line(sb, depth, LabelText(l));
                    lastLabel = Clean(LabelText(l));
                    foreach (var span in l.FormattedText?.Spans.Where(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any()) ?? Enumerable.Empty<Span>())
                        Add(sb, depth + 1, "link", span.Text, span).List = l;
                    return;
                case InputView input when input is Entry || input is Editor || input is SearchBar:
                    var kind = input is Editor ? "editor" : input is SearchBar ? "search" : "entry";
                    var value = input is Entry en && en.IsPassword && !string.IsNullOrEmpty(input.Text) ? new string('*', input.Text.Length) : input.Text;
                    Add(sb, depth, kind, string.IsNullOrEmpty(input.Placeholder) ? null : input.Placeholder, input, value ?? "", lastLabel);
                    return;
                case Button b:
                    Add(sb, depth, "button", string.IsNullOrEmpty(b.Text) ? (b.ImageSource as FileImageSource)?.File : b.Text, b);
                    return;
                case ImageButton ib:
                    Add(sb, depth, "button", (ib.Source as FileImageSource)?.File ?? ib.AutomationId, ib);
                    return;
                case Switch sw:
                    Add(sb, depth, "switch", null, sw, sw.IsToggled ? "on" : "off", lastLabel);
                    return;
                case CheckBox cb:
                    Add(sb, depth, "checkbox", null, cb, cb.IsChecked ? "on" : "off", lastLabel);
                    return;
                case RadioButton rb:
                    Add(sb, depth, "radio", rb.Content?.ToString() ?? lastLabel, rb, rb.IsChecked ? "on" : "off");
                    return;
                case Picker p:
                    Add(sb, depth, "picker", string.IsNullOrEmpty(p.Title) ? null : p.Title, p,
                        $"{(p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "-")} ({string.Join(" | ", p.Items)})", lastLabel);
                    return;
                case DatePicker dp:
                    Add(sb, depth, "date", null, dp, dp.Date.ToString(dp.Format ?? "d"), lastLabel);
                    return;
                case ActivityIndicator ai:
                    if (ai.IsRunning) Line(sb, depth, "(busy)");
                    return;
                case WebView web:
                    var src = web.Source is HtmlWebViewSource html ? System.Text.RegularExpressions.Regex.Replace(html.Html ?? "", "<[^>]*>", " ")
                        : (web.Source as UrlWebViewSource)?.Url;
                    var shortText = Clean(src) ?? "";
                    Line(sb, depth, "web: " + (shortText.Length > 300 ? shortText.Substring(0, 300) + "..." : shortText));
                    return;
                case ListView lv:
                    ListViewText(lv, sb, depth);
                    return;
                case ItemsView iv:
                    ItemsViewText(iv, sb, depth);
                    return;
            }
            foreach (var c in Children(e)) Walk(c, sb, depth, quiet);
        }

        void ListViewText(ListView lv, StringBuilder sb, int depth)
        {
            Walk(lv.HeaderElement, sb, depth, false);
            var items = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            for (var g = 0; g < (lv.IsGroupingEnabled ? items.Count : 1); g++)
            {
                var group = lv.IsGroupingEnabled ? items.GetGroup(g) : items;
                if (lv.IsGroupingEnabled) Line(sb, depth, "# " + CellText(group.HeaderContent));
                for (var i = 0; i < group.Count && i < 200; i++)
                {
                    var cell = group[i];
                    var t = Add(sb, depth + 1, "item", CellText(cell), cell, ReferenceEquals(lv.SelectedItem, cell.BindingContext) && lv.SelectedItem != null ? "selected" : null);
                    t.List = lv; t.Group = g; t.Index = i; t.Item = cell.BindingContext;
                    if (cell is ViewCell vc && vc.View != null)
                        foreach (var c in Tappable(vc.View) ? Children(vc.View) : new[] { vc.View }) Walk(c, sb, depth + 2, true);
                }
            }
            Walk(lv.FooterElement, sb, depth, false);
        }

        static string CellText(Cell cell) => cell switch
        {
            null => "",
            ViewCell vc => TextOf(vc.View),
            TextCell tc => string.Join(" | ", new[] { tc.Text, tc.Detail }.Where(s => !string.IsNullOrEmpty(s))),
            SwitchCell sc => $"{sc.Text}: {(sc.On ? "on" : "off")}",
            EntryCell ec => $"{ec.Label}: {ec.Text}",
            _ => cell.BindingContext?.ToString(),
        };

        void ItemsViewText(ItemsView iv, StringBuilder sb, int depth)
        {
            var structured = iv as StructuredItemsView;
            var views = itemViews.GetOrCreateValue(iv);
            var used = new HashSet<View>();
            Walk(Templated(iv, structured?.Header, structured?.HeaderTemplate, views, used), sb, depth, false);
            var source = iv.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (source.Count == 0) Walk(Templated(iv, iv.EmptyView, iv.EmptyViewTemplate, views, used), sb, depth, false);
            var grouped = iv is GroupableItemsView gv && gv.IsGrouped;
            for (var g = 0; g < source.Count; g++)
            {
                var items = grouped ? ((IEnumerable)source[g]).Cast<object>().ToList() : source;
                if (grouped) Walk(Templated(iv, source[g], ((GroupableItemsView)iv).GroupHeaderTemplate, views, used), sb, depth, false);
                for (var i = 0; i < items.Count && i < 200; i++)
                {
                    var view = Templated(iv, items[i], iv.ItemTemplate, views, used);
                    var selected = iv is SelectableItemsView sel && (Equals(sel.SelectedItem, items[i]) || sel.SelectedItems?.Contains(items[i]) == true);
                    var t = Add(sb, depth + 1, "item", TextOf(view), view, selected ? "selected" : null);
                    t.List = iv; t.Item = items[i]; t.Group = g; t.Index = i;
                    var inner = Tappable(view) ? Children(view) : new[] { view };
                    foreach (var c in inner) Walk(c, sb, depth + 2, true);
                }
                if (!grouped) break;
            }
            Walk(Templated(iv, structured?.Footer, structured?.FooterTemplate, views, used), sb, depth, false);
            foreach (var stale in views.Where(kv => !used.Contains(kv.Value)).ToList()) { views.Remove(stale.Key); iv.RemoveLogicalChild(stale.Value); }
        }

        /// <summary>The view a renderer makes for a CollectionView item, header or empty view: from its template
        /// (or selector) with the item as BindingContext, kept while the item stays in the list.</summary>
        static View Templated(ItemsView iv, object item, DataTemplate template, Dictionary<object, View> views, HashSet<View> used)
        {
            if (item == null) return null;
            if (item is View given) return given;
            if (views.TryGetValue(item, out var known)) { used.Add(known); return known; }
            if (template is DataTemplateSelector selector) template = selector.SelectTemplate(item, iv);
            var content = template?.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item.ToString() };
            view.BindingContext = item;
            iv.AddLogicalChild(view);
            views[item] = view;
            used.Add(view);
            return view;
        }

        // ---- actions ----

        /// <summary>The platform's user-interaction hook (an Android activity's OnUserInteraction), called on the main
        /// thread before each touch or key is handled: the app's idle timing starts again from now.</summary>
        static void Interacted()
        {
            TALVENOR.App.ResetIdleTimer();
            TALVENOR.App.StartTimer();
        }

        static readonly string[] TapKinds = { "button", "tap", "link", "item", "toolbar", "radio", "switch", "checkbox" };

        /// <summary>Finds a target in a fresh rendering, by "#n" (the last Show()) or by text; text waits for it to appear.</summary>
        T Act<T>(string target, string[] kinds, Func<Target, T> action)
        {
            var deadline = DateTime.UtcNow + Timeout;
            while (true)
            {
                var (found, result, screen) = Run(() =>
                {
                    var screen = Render();
                    var t = Find(target, kinds);
                    if (t != null) Interacted();
                    return t == null ? (false, default(T), screen) : (true, action(t), screen);
                });
                if (found) return result;
                if (target.StartsWith("#") || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException($"no {string.Join("/", kinds)} \"{target}\" on the screen:\n{screen}");
                Thread.Sleep(100);
            }
        }

        Target Find(string target, string[] kinds)
        {
            if (target.StartsWith("#") && int.TryParse(target.Substring(1), out var n))
            {
                var old = listed.FirstOrDefault(t => t.Number == n);
                var now = old == null ? null : rendering.FirstOrDefault(t => t.Element == old.Element);
                if (old != null && now == null) throw new InvalidOperationException($"#{n} is no longer on the screen; show it again");
                if (now != null && !kinds.Contains(now.Kind)) throw new InvalidOperationException($"#{n} is a {now.Kind}, not a {string.Join("/", kinds)}");
                return now;
            }
            var candidates = rendering.Where(t => kinds.Contains(t.Kind)).ToList();
            bool Is(string s) => string.Equals(s?.Trim(), target.Trim(), StringComparison.OrdinalIgnoreCase);
            bool Has(string s) => s?.IndexOf(target.Trim(), StringComparison.OrdinalIgnoreCase) >= 0;
            return candidates.FirstOrDefault(t => Is(t.Text)) ?? candidates.FirstOrDefault(t => t.Text?.Split(" | ").Any(Is) == true)
                ?? candidates.FirstOrDefault(t => Is(t.Alias)) ?? candidates.FirstOrDefault(t => Has(t.Text) || Has(t.Alias));
        }

        static void Enabled(Target t)
        {
            if (t.Element is VisualElement v && !v.IsEnabled) throw new InvalidOperationException($"\"{t.Text ?? t.Alias}\" is disabled");
        }

        /// <summary>Types text into an entry, editor or search bar, as a user does: focus, text, Completed (the
        /// keyboard's done key), unfocus.</summary>
        public void Type(string target, string text) => Act(target, new[] { "entry", "editor", "search" }, t =>
        {
            Enabled(t);
            var input = (InputView)t.Element;
            if (input.IsReadOnly) throw new InvalidOperationException("the field is read-only");
            ((IElementController)input).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            input.Text = text.Length > input.MaxLength ? text.Substring(0, input.MaxLength) : text;
            if (input is Entry entry) entry.SendCompleted();
            if (input is SearchBar bar) bar.OnSearchButtonPressed();
            ((IElementController)input).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            if (input is Editor editor) editor.SendCompleted();
            return 0;
        });

        /// <summary>Taps a button, a tappable view, a link, a toolbar item or a list item.</summary>
        public void Tap(string target) => Act(target, TapKinds, t =>
        {
            switch (t.Kind)
            {
                case "item": return Choose(t);
                case "switch": case "checkbox": return Flip(t);
            }
            Enabled(t);
            switch (t.Element)
            {
                case Button b: b.SendClicked(); break;
                case ImageButton ib: ib.SendClicked(); break;
                case ToolbarItem ti: ((IMenuItemController)ti).Activate(); break;
                case RadioButton rb: rb.IsChecked = true; break;
                case Span span: foreach (var g in span.GestureRecognizers.OfType<TapGestureRecognizer>()) g.SendTapped((View)t.List); break;
                case View v: foreach (var g in v.GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) g.SendTapped(v); break;
            }
            return 0;
        });

        /// <summary>Picks an item of a picker (by its text) or a date of a date picker.</summary>
        public void Pick(string target, string choice) => Act(target, new[] { "picker", "date" }, t =>
        {
            Enabled(t);
            if (t.Element is DatePicker dp) { dp.Date = DateTime.Parse(choice); return 0; }
            var picker = (Picker)t.Element;
            var items = picker.Items.ToList();
            var i = items.FindIndex(s => string.Equals(s, choice, StringComparison.OrdinalIgnoreCase));
            if (i < 0) i = items.FindIndex(s => s?.IndexOf(choice, StringComparison.OrdinalIgnoreCase) >= 0);
            if (i < 0) throw new InvalidOperationException($"\"{choice}\" is not in the picker ({string.Join(" | ", items)})");
            picker.SelectedIndex = i;
            return 0;
        });

        /// <summary>Turns a switch or check box over.</summary>
        public void Toggle(string target) => Act(target, new[] { "switch", "checkbox" }, Flip);

        int Flip(Target t)
        {
            Enabled(t);
            if (t.Element is Switch sw) sw.IsToggled = !sw.IsToggled;
            else ((CheckBox)t.Element).IsChecked = !((CheckBox)t.Element).IsChecked;
            return 0;
        }

        /// <summary>Selects a list item (by its text) as a touch does.</summary>
        public void Select(string target) => Act(target, new[] { "item" }, Choose);

        /// <summary>A touch on a list item: a tap gesture on the item's view takes it, else the list selects the item.</summary>
        int Choose(Target t)
        {
            var root = t.Element as View ?? (t.Element as ViewCell)?.View;
            if (root != null && Tappable(root))
            {
                foreach (var g in root.GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) g.SendTapped(root);
                return 0;
            }
            switch (t.List)
            {
                case ListView lv:
                    if (!lv.IsEnabled || !((Cell)t.Element).IsEnabled) throw new InvalidOperationException("the item is disabled");
                    lv.NotifyRowTapped(t.Group, t.Index, (Cell)t.Element);
                    break;
                case SelectableItemsView sel when sel.SelectionMode == SelectionMode.Single:
                    sel.SelectedItem = t.Item;
                    break;
                case SelectableItemsView sel when sel.SelectionMode == SelectionMode.Multiple:
                    if (!sel.SelectedItems.Remove(t.Item)) sel.SelectedItems.Add(t.Item);
                    break;
                default:
                    throw new InvalidOperationException("this list has no selection; tap an element inside the item");
            }
            return 0;
        }

        /// <summary>Switches to a Shell tab (by title or route); the current tab again goes back to its first page.</summary>
        public void Tab(string name) => Run(() =>
        {
            Interacted();
            var shell = App.MainPage as Shell ?? throw new InvalidOperationException("the screen has no tabs");
            var sections = shell.Items.SelectMany(i => i.Items).Where(s => s.IsVisible).ToList();
            bool Is(string s) => string.Equals(s, name, StringComparison.OrdinalIgnoreCase);
            var section = sections.FirstOrDefault(s => Is(s.Title) || Is(s.Route))
                ?? sections.FirstOrDefault(s => s.Title?.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                ?? throw new InvalidOperationException($"no tab \"{name}\"");
            var item = (ShellItem)section.Parent;
            if (section == shell.CurrentItem?.CurrentItem) { if (section.Stack.Count > 1) section.Navigation.PopToRootAsync(); return; }
            if (item != shell.CurrentItem) shell.CurrentItem = item;
            ((IShellItemController)item).ProposeSection(section);
        });

        /// <summary>Taps the area around the top popup (it closes if the popup agrees).</summary>
        public void TapOutside() => Run(() =>
        {
            Interacted();
            (Popups.LastOrDefault() ?? throw new InvalidOperationException("no popup is open")).SendBackgroundClick();
        });

        /// <summary>Goes back as the phone does: the top popup's back, the top modal page's back, the Shell back button's
        /// command where the page sets one, else the back key (OnBackButtonPressed, then a pop). False when nothing
        /// handled it (a phone would leave the app).</summary>
        public bool Back() => Run(() =>
        {
            Interacted();
            var popup = Popups.LastOrDefault();
            if (popup != null)
            {
                if (!popup.SendBackButtonPressed()) PopupNavigation.Instance.PopAsync();
                return true;
            }
            var modals = App.MainPage.Navigation.ModalStack;
            var behavior = modals.Count == 0 && App.MainPage is Shell ? Shell.GetBackButtonBehavior(shown.LastOrDefault()) : null;
            if (behavior?.Command != null && behavior.IsEnabled)
            {
                if (behavior.Command.CanExecute(behavior.CommandParameter)) behavior.Command.Execute(behavior.CommandParameter);
                return true;
            }
            return (modals.Count > 0 ? modals[modals.Count - 1] : App.MainPage).SendBackButtonPressed();
        });

        /// <summary>Answers the pending alert (a button's text; none: its first button), action sheet (a button's text;
        /// none: cancel) or prompt (the text typed; none or the cancel text: cancel). Waits for one to show.</summary>
        public void Answer(string reply = null)
        {
            WaitUntil(() => { lock (dialogs) return dialogs.Count > 0; }, "an alert");
            Run(() =>
            {
                Interacted();
                Dialog d;
                lock (dialogs) d = dialogs.Last();
                bool Is(string s) => s != null && string.Equals(s, reply, StringComparison.OrdinalIgnoreCase);
                if (d.Alert != null)
                {
                    var accept = reply == null ? d.Alert.Accept != null : Is(d.Alert.Accept) ? true : Is(d.Alert.Cancel) ? false
                        : throw new InvalidOperationException($"the alert has no button \"{reply}\"");
                    Remove(d);
                    d.Alert.SetResult(accept);
                }
                else if (d.Sheet != null)
                {
                    var button = reply == null ? d.Sheet.Cancel : d.Sheet.Buttons.Concat(new[] { d.Sheet.Destruction, d.Sheet.Cancel }).FirstOrDefault(Is)
                        ?? throw new InvalidOperationException($"the action sheet has no button \"{reply}\"");
                    Remove(d);
                    d.Sheet.SetResult(button);
                }
                else
                {
                    Remove(d);
                    d.Prompt.SetResult(reply == null || Is(d.Prompt.Cancel) ? null : reply);
                }
            });
        }

        void Remove(Dialog d) { lock (dialogs) dialogs.Remove(d); }

        // ---- waiting (for tests and scripts; the app's work goes on by itself) ----

        /// <summary>Waits until a condition, checked on the main thread, holds.</summary>
        public void WaitUntil(Func<bool> condition, string what = "the condition", TimeSpan? timeout = null)
        {
            var deadline = DateTime.UtcNow + (timeout ?? Timeout);
            while (!Run(condition))
            {
                if (DateTime.UtcNow > deadline) throw new TimeoutException($"{what} did not come within {timeout ?? Timeout}; the screen:\n{Show()}");
                Thread.Sleep(50);
            }
        }

        /// <summary>Waits until the screen shows a text (case-insensitive) and returns the screen.</summary>
        public string WaitFor(string text, TimeSpan? timeout = null)
        {
            WaitUntil(() => Render().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0, $"\"{text}\"", timeout);
            return Show();
        }

        /// <summary>Waits until the page the user sees is a T and returns it.</summary>
        public T WaitForPage<T>(TimeSpan? timeout = null) where T : Page
        {
            WaitUntil(() => shown.LastOrDefault() is T && !Popups.Any(), typeof(T).Name, timeout);
            return (T)Run(() => shown.Last());
        }

        /// <summary>Waits until the main thread is idle and the screen has stayed the same for a moment; returns it.</summary>
        public string Settle(int quietMs = 400)
        {
            var deadline = DateTime.UtcNow + Timeout;
            string last = null;
            var since = DateTime.UtcNow;
            while (DateTime.UtcNow < deadline)
            {
                var now = Run(Render);
                if (now != last || !Main.IsIdle) { last = now; since = DateTime.UtcNow; }
                else if ((DateTime.UtcNow - since).TotalMilliseconds >= quietMs) break;
                Thread.Sleep(50);
            }
            return Show();
        }
    }
}
