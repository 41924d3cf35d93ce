// The stand-in Android device: it launches the app's MainLauncher activity, runs the main queue,
// shows the pages as text and takes a user's input (see README). Program.cs and the tests drive
// the app through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;
using Android.Views.InputMethods;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;

namespace StandInDevice
{
    /// <summary>
    /// Drives the app through text instead of touches. Start loads the LANTAVO.Droid assembly,
    /// starts the one activity whose ActivityAttribute sets MainLauncher, and waits for the main
    /// queue. Do posts each parsed command to that queue as an input event and waits again. Screen
    /// rebuilds the text on every call from Scans: the pop-up on top, if any, then the topmost page
    /// that is not a pop-up. The static state is shared: _inBackground rejects most commands until
    /// "open", and _seenMessage and _seenUri are snapshots taken before each command, so Screen
    /// lists the mail composer or browser only when the latest command changed them.
    /// </summary>
    public static class Phone
    {
        private static readonly TimeSpan IdleTime = TimeSpan.FromMilliseconds(150);
        private static EmailMessage _seenMessage;
        private static string _seenUri;
        private static bool _inBackground;

        /// <summary>
        /// Launches the app afresh, as Android does: the LANTAVO.Droid activity marked
        /// MainLauncher. Then waits for the queue to be idle.
        /// </summary>
        public static void Start()
        {
            MainQueue.Reset();
            Platform.Reset();
            _inBackground = false;
            var launcher = Assembly.Load("LANTAVO.Droid").GetTypes()
                .Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            new Activity().StartActivity(launcher);
            _seenMessage = Email.LastMessage;
            _seenUri = Browser.LastUri;
            WaitIdle();
        }

        public static void WaitIdle()
        {
            MainQueue.RunUntilIdle(IdleTime);
        }

        /// <summary>
        /// Runs one command on the main queue, as an input event, then waits for the queue to be
        /// idle. Returns a line saying what went wrong, or null.
        /// </summary>
        public static string Do(string line)
        {
            _seenMessage = Email.LastMessage;
            _seenUri = Browser.LastUri;
            string complaint = null;
            MainQueue.Post(() => complaint = Run(line.Trim()));
            WaitIdle();
            return complaint;
        }

        /// <summary>
        /// The shown page as text: its title and toolbar items, its content in order, the pop-up
        /// over it, the pending alert, and the mail composer or browser the last command opened.
        /// </summary>
        public static string Screen()
        {
            if (_inBackground)
            {
                return "(home screen: the app is in the background)";
            }
            var lines = new List<string>();
            var page = Platform.ShownPages.LastOrDefault(shown => !(shown is PopupPage));
            if (page == null)
            {
                return "(nothing shown)";
            }

            if (!string.IsNullOrEmpty(page.Title))
            {
                lines.Add("# " + page.Title);
            }
            var scans = Scans();
            lines.AddRange(scans.Last().Lines);
            if (scans.Count > 1)
            {
                lines.Add("--- pop-up ---");
                lines.AddRange(scans[0].Lines);
            }

            var alert = AlertDialogs.Pending.LastOrDefault();
            if (alert != null)
            {
                lines.Add($"[alert {alert.Title}: {alert.Message}]"
                    + (alert.Accept != null ? $" [{alert.Accept}]" : "")
                    + (alert.Cancel != null ? $" [{alert.Cancel}]" : ""));
            }
            var message = Email.LastMessage;
            if (message != _seenMessage)
            {
                lines.Add("--- mail composer ---");
                lines.Add("to: " + string.Join(", ", message.To ?? new List<string>()));
                lines.Add("subject: " + message.Subject);
                lines.Add(message.Body);
            }
            if (Browser.LastUri != _seenUri)
            {
                lines.Add("--- browser: " + Browser.LastUri + " ---");
            }
            return string.Join(Environment.NewLine, lines);
        }

        private static string Run(string line)
        {
            var words = line.Split(new[] { ' ' }, 2);
            var rest = words.Length > 1 ? words[1].Trim() : "";
            if (_inBackground && words[0] != "" && words[0] != "open" && words[0] != "network")
            {
                return "the app is in the background: open it first";
            }
            switch (words[0])
            {
                case "":
                case "quit":
                    return null;
                case "home":
                    _inBackground = true;
                    Platform.Activity.PerformPause();
                    return null;
                case "open":
                    if (!_inBackground)
                    {
                        return "the app is already open";
                    }
                    _inBackground = false;
                    Platform.Activity.PerformResume();
                    return null;
                case "swipe" when rest == "left" || rest == "right":
                    return Swipe(rest == "left");
                case "tap":
                    return Tap(rest);
                case "type":
                    return Type(rest);
                case "key":
                    return Key(rest);
                case "back":
                    return Back();
                case "network" when rest == "off" || rest == "on":
                    ((ConnectivityImplementation)CrossConnectivity.Current).SetConnected(rest == "on");
                    return null;
                default:
                    return $"unknown command: {line} (tap TEXT, type NAME TEXT, key NAME next|done, back, swipe left|right, home, open, network off|on, quit)";
            }
        }

        /// <summary>
        /// When an alert is pending, only its buttons take a tap. Otherwise the pop-up is searched
        /// first, then the page: exact matches first, then contained ones; by kind, buttons, then
        /// tap gestures, list rows, toolbar items and row context items.
        /// </summary>
        private static string Tap(string text)
        {
            var alert = AlertDialogs.Pending.LastOrDefault();
            if (alert != null)
            {
                var buttons = new List<Target>
                {
                    new Target(Kind.Button, true, () => AlertDialogs.Press(alert, true), alert.Accept),
                    new Target(Kind.Button, true, () => AlertDialogs.Press(alert, false), alert.Cancel)
                };
                var button = Find(buttons.Where(target => target.Names[0] != null), target => target.Names, text);
                if (button == null)
                {
                    return $"no button '{text}' on the alert";
                }
                button.Act();
                return null;
            }

            foreach (var scan in Scans())
            {
                var targets = scan.Targets.OrderBy(target => target.Kind).ToList();
                var found = Find(targets.Where(target => target.Enabled), target => target.Names, text);
                if (found != null)
                {
                    found.Act();
                    return null;
                }
                if (Find(targets, target => target.Names, text) != null)
                {
                    return $"'{text}' is disabled";
                }
            }
            return $"nothing to tap matches '{text}'";
        }

        private static string Type(string rest)
        {
            var words = rest.Split(new[] { ' ' }, 2);
            var field = FindField(words[0]);
            if (field == null)
            {
                return $"no entry '{words[0]}'";
            }
            field.Input.Text = words.Length > 1 ? words[1] : "";
            return null;
        }

        private static string Key(string rest)
        {
            var words = rest.Split(' ');
            if (words.Length != 2 || (words[1] != "next" && words[1] != "done"))
            {
                return "key NAME next|done";
            }
            var field = FindField(words[0]);
            if (field == null)
            {
                return $"no entry '{words[0]}'";
            }
            var control = (Platform.GetRenderer(field.Input) as EntryRenderer)?.Control;
            if (control == null)
            {
                return $"'{words[0]}' has no native entry";
            }
            control.OnEditorAction(words[1] == "next" ? ImeAction.Next : ImeAction.Done);
            return null;
        }

        /// <summary>
        /// Swipes the first carousel shown, in the pop-up on top first.
        /// </summary>
        private static string Swipe(bool toTheLeft)
        {
            var carousel = Scans().Select(scan => scan.Carousel).FirstOrDefault(found => found != null);
            if (carousel == null)
            {
                return "no carousel to swipe";
            }
            carousel.Swipe(toTheLeft);
            return null;
        }

        /// <summary>
        /// Closes the pop-up on top, else sends the back button to the page on top, which pops it.
        /// </summary>
        private static string Back()
        {
            var pages = Platform.ShownPages;
            if (pages.Count == 0)
            {
                return "nothing shown";
            }
            if (pages.Last() is PopupPage)
            {
                PopupNavigation.Instance.PopAsync();
                return null;
            }
            return pages[0].SendBackButtonPressed() ? null : "back: nothing to go back to";
        }

        private static Field FindField(string name)
        {
            return Scans().Select(scan => Find(scan.Fields, field => field.Names, name)).FirstOrDefault(field => field != null);
        }

        /// <summary>
        /// The pop-up on top first, if any, then the page under it.
        /// </summary>
        private static List<Scan> Scans()
        {
            var pages = Platform.ShownPages;
            var scans = new List<Scan>();
            var popup = pages.LastOrDefault() as PopupPage;
            if (popup != null)
            {
                scans.Add(new Scan(popup));
            }
            var page = pages.LastOrDefault(shown => !(shown is PopupPage));
            if (page != null)
            {
                scans.Add(new Scan(page));
            }
            return scans;
        }

        /// <summary>
        /// A real device takes a touch at a screen position, but here a target is picked by its
        /// name. The first item with a name exactly equal to the text wins (case-sensitive);
        /// failing that, the first item with a name containing the text, ignoring case. For
        /// example, "log" has no exact match on a button "Login" but finds it by containment. Ties
        /// go to the order of the list, which Tap has already sorted by Kind.
        /// </summary>
        private static T Find<T>(IEnumerable<T> items, Func<T, IEnumerable<string>> names, string text)
            where T : class
        {
            var list = items.ToList();
            return list.FirstOrDefault(item => names(item).Any(name => name == text))
                ?? list.FirstOrDefault(item => names(item).Any(name => name != null
                    && name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        private enum Kind
        {
            Button,
            Gesture,
            Row,
            Toolbar,
            Context
        }

        private class Target
        {
            public Target(Kind kind, bool enabled, Action act, params string[] names)
            {
                Kind = kind;
                Enabled = enabled;
                Act = act;
                Names = names;
            }

            public Kind Kind { get; }

            public bool Enabled { get; }

            public Action Act { get; }

            public string[] Names { get; }
        }

        private class Field
        {
            public InputView Input { get; set; }

            public string[] Names { get; set; }
        }

        /// <summary>
        /// One page walked in order, skipping what is not visible: its lines of text, what can be
        /// tapped and the entries.
        /// </summary>
        private class Scan
        {
            private bool _inRow;

            public Scan(Page page)
            {
                foreach (var item in page.ToolbarItems)
                {
                    var icon = SourceName(item.IconImageSource);
                    Lines.Add($"[toolbar {(string.IsNullOrEmpty(item.Text) ? icon : item.Text)}]");
                    Targets.Add(new Target(Kind.Toolbar, item.IsEnabled, ((IMenuItemController)item).Activate, item.Text, icon, item.StyleId));
                }
                Walk(page, Lines);
            }

            public List<string> Lines { get; } = new List<string>();

            public List<Target> Targets { get; } = new List<Target>();

            public List<Field> Fields { get; } = new List<Field>();

            public CarouselView.FormsPlugin.Abstractions.CarouselView Carousel { get; private set; }

            private void Walk(Element element, List<string> lines)
            {
                if (element is VisualElement visual && !visual.IsVisible)
                {
                    return;
                }

                var input = element as InputView ?? InnerEntry(element);
                if (input != null)
                {
                    var placeholder = input.Placeholder;
                    Show(lines, $"[entry {element.StyleId ?? placeholder}: {ShownText(input)}{(input.IsFocused ? " (focused)" : "")}]");
                    Fields.Add(new Field { Input = input, Names = new[] { element.StyleId, input.StyleId, placeholder } });
                    return;
                }
                if (element is CarouselView.FormsPlugin.Abstractions.CarouselView carousel && Carousel == null)
                {
                    Carousel = carousel;
                }

                switch (element)
                {
                    case Button button:
                        Show(lines, $"[button {button.Text}{(button.IsEnabled ? "" : " (disabled)")}]");
                        Targets.Add(new Target(Kind.Button, button.IsEnabled, button.SendClicked, button.Text, button.StyleId));
                        return;
                    case Label label:
                        if (!string.IsNullOrEmpty(label.Text))
                        {
                            lines.Add(label.Text);
                        }
                        AddTapGesture(label, label.Text, label.StyleId);
                        return;
                    case Image image:
                        var source = SourceName(image.Source);
                        if (AddTapGesture(image, source, image.StyleId))
                        {
                            Show(lines, $"[image {source}]");
                        }
                        return;
                    case WebView web:
                        Show(lines, web.Source is HtmlWebViewSource html
                            ? $"[web html: {Shorten(html.Html)}]"
                            : $"[web {(web.Source as UrlWebViewSource)?.Url}]");
                        return;
                    case ListView list:
                        WalkList(list, lines);
                        return;
                    case TableView table:
                        foreach (var cell in table.Root.SelectMany(section => section))
                        {
                            lines.Add("- " + WalkRow(cell));
                        }
                        return;
                }

                foreach (var child in ((IElementController)element).LogicalChildren)
                {
                    Walk(child, lines);
                }
            }

            private void WalkList(ListView list, List<string> lines)
            {
                if (list.HeaderElement != null)
                {
                    Walk(list.HeaderElement, lines);
                }
                for (int i = 0; i < list.TemplatedItems.Count; i++)
                {
                    var index = i;
                    var cell = list.TemplatedItems[i];
                    var text = WalkRow(cell);
                    lines.Add("- " + text);
                    Targets.Add(new Target(Kind.Row, list.IsEnabled, () => list.NotifyRowTapped(index, cell), text));
                    foreach (var item in cell.ContextActions)
                    {
                        Targets.Add(new Target(Kind.Context, item.IsEnabled, ((IMenuItemController)item).Activate, item.Text));
                    }
                }
                if (list.FooterElement != null)
                {
                    Walk(list.FooterElement, lines);
                }
            }

            /// <summary>
            /// A row's text is its visible labels joined with " | ".
            /// </summary>
            private string WalkRow(Cell cell)
            {
                var labels = new List<string>();
                if (cell is ViewCell viewCell && viewCell.View != null)
                {
                    _inRow = true;
                    Walk(viewCell.View, labels);
                    _inRow = false;
                }
                return string.Join(" | ", labels);
            }

            /// <summary>
            /// Inside a row only labels are shown.
            /// </summary>
            private void Show(List<string> lines, string line)
            {
                if (!_inRow)
                {
                    lines.Add(line);
                }
            }

            /// <summary>
            /// A tap on the view goes to the first tap gesture of the view or of its nearest
            /// ancestor that has one.
            /// </summary>
            private bool AddTapGesture(View view, params string[] names)
            {
                for (Element holder = view; holder != null && !(holder is Page); holder = holder.Parent)
                {
                    var tap = (holder as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                    if (tap != null)
                    {
                        var tapped = (View)holder;
                        Targets.Add(new Target(Kind.Gesture, view.IsEnabled && tapped.IsEnabled, () => tap.SendTapped(tapped), names));
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// A named control of the app's own (such as MaterialEntry) holding one entry shows as
            /// that entry, under its name.
            /// </summary>
            private static InputView InnerEntry(Element element)
            {
                if (element.StyleId == null || element is Page || element.GetType().Assembly == typeof(View).Assembly)
                {
                    return null;
                }
                var inputs = Descendants(element).OfType<InputView>().ToList();
                return inputs.Count == 1 ? inputs[0] : null;
            }

            private static IEnumerable<Element> Descendants(Element element)
            {
                foreach (var child in ((IElementController)element).LogicalChildren)
                {
                    yield return child;
                    foreach (var descendant in Descendants(child))
                    {
                        yield return descendant;
                    }
                }
            }

            private static string ShownText(InputView input)
            {
                if (string.IsNullOrEmpty(input.Text))
                {
                    return $"({input.Placeholder})";
                }
                return (input as Entry)?.IsPassword == true ? new string('*', input.Text.Length) : input.Text;
            }

            private static string SourceName(ImageSource source)
            {
                return (source as FileImageSource)?.File;
            }

            private static string Shorten(string text)
            {
                text = (text ?? "").Replace("\r", " ").Replace("\n", " ");
                return text.Length > 80 ? text.Substring(0, 80) + "…" : text;
            }
        }
    }
}
