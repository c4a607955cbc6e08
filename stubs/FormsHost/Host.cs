// Stand-in for the Android device and Xamarin.Forms' Android platform: it starts the app, shows
// its main page and the modal pages it pushes, its alerts, toasts and share sheet, and lets a user
// (or a test) tap and set views by their x:Name. The "screen" is text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Luangiaitutru;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public class Host : INavigation
    {
        static Host current;
        readonly List<Page> modals = new List<Page>();

        public App App { get; private set; }
        public List<AlertArguments> Alerts { get; } = new List<AlertArguments>();
        public List<string> Toasts { get; } = new List<string>();
        public List<string> Shares { get; } = new List<string>();

        public Page Top => modals.Count > 0 ? modals[modals.Count - 1] : App.MainPage;

        public static Host Start()
        {
            current?.Stop();
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            var host = current = new Host();
            MessagingCenter.Subscribe<Page, AlertArguments>(host, Page.AlertSignalName, (page, alert) => host.Show(host.Alerts, alert, "ALERT " + Describe(alert)));
            MessagingCenter.Subscribe<Forms9Patch.Toast, string>(host, Forms9Patch.Toast.SignalName, (toast, text) => host.Show(host.Toasts, text, "TOAST " + text));
            MessagingCenter.Subscribe<Forms9Patch.MimeItemCollection, string>(host, Forms9Patch.Sharing.SignalName, (items, item) => host.Show(host.Shares, item, "SHARE " + item));
            host.App = new App();
            host.App.NavigationProxy.Inner = host;
            host.App.SendStart();
            host.Show(host.App.MainPage);
            return host;
        }

        void Stop()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Forms9Patch.Toast, string>(this, Forms9Patch.Toast.SignalName);
            MessagingCenter.Unsubscribe<Forms9Patch.MimeItemCollection, string>(this, Forms9Patch.Sharing.SignalName);
        }

        public event Action<string> Shown;

        void Show<T>(List<T> list, T item, string line)
        {
            lock (list)
                list.Add(item);
            Shown?.Invoke(line);
        }

        void Show(Page page)
        {
            page.IsPlatformEnabled = true;
            page.SendAppearing();
        }

        List<AlertArguments> OpenAlerts()
        {
            lock (Alerts)
                return Alerts.Where(a => !a.Result.Task.IsCompleted).ToList();
        }

        static string Describe(AlertArguments alert)
        {
            var buttons = new[] { alert.Accept, alert.Cancel }.Where(b => !string.IsNullOrEmpty(b));
            return alert.Title + ": " + alert.Message + " [" + string.Join("] [", buttons) + "]";
        }

        public T Find<T>(string name) where T : Element => Top.FindByName<T>(name);

        /// <summary>Runs one typed command and returns the screen after it.</summary>
        public string Do(string command)
        {
            var words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var verb = words.Length > 0 ? words[0] : "";
            var name = words.Length > 1 ? words[1] : "";
            var value = words.Length > 2 ? words[2] : "";
            var text = command.Trim().Substring(verb.Length).Trim();
            var view = name == "" ? null : Find<Element>(name);
            var open = OpenAlerts();
            // An open alert is modal, as on the phone: only its own buttons can be tapped.
            if (verb == "tap" && text != "" && open.LastOrDefault(a => a.Accept == text || a.Cancel == text) is AlertArguments alert)
                alert.SetResult(alert.Accept == text);
            else if (open.Count > 0 && verb != "")
                return "! the alert must be answered first: tap one of its buttons\n" + Screen();
            else if (verb == "tap" && view is IButtonController button)
                button.SendClicked();
            else if (verb == "tap" && view is RadioButton radio)
                radio.IsChecked = true;
            else if (verb == "set" && view is DatePicker date && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var day))
                date.Date = day;
            else if (verb == "set" && view is TimePicker time && TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out var clock) && clock >= TimeSpan.Zero && clock.TotalHours < 24)
                time.Time = clock;
            else if (verb == "set" && view is Entry entry)
                entry.Text = value;
            else if (verb == "set" && view is Picker picker && picker.Items.Contains(value))
                picker.SelectedItem = value;
            else if (verb != "")
                return "? tap NAME | tap BUTTON-OF-ALERT | set NAME VALUE\n" + Screen();
            return Screen();
        }

        /// <summary>The page on screen: each named view with what it shows, then the open alerts.</summary>
        public string Screen()
        {
            var screen = new StringBuilder("== " + Top.GetType().Name + " ==\n");
            Print(Top, screen);
            foreach (var alert in OpenAlerts())
                screen.Append("ALERT " + Describe(alert) + "\n");
            return screen.ToString();
        }

        static void Print(Element element, StringBuilder screen)
        {
            if (element.StyleId != null && Shows(element) is string shows)
                screen.Append(element.StyleId + " (" + element.GetType().Name + "): " + shows + "\n");
            foreach (var child in ((IElementController)element).LogicalChildren)
                Print(child, screen);
        }

        static string Shows(Element element)
        {
            switch (element)
            {
                case Label label:
                    var colour = typeof(Color).GetFields().FirstOrDefault(f => f.IsStatic && f.FieldType == typeof(Color) && label.TextColor.Equals(f.GetValue(null)));
                    return label.Text + (colour == null || label.TextColor.IsDefault ? "" : " [" + colour.Name + "]");
                case Entry entry: return entry.Text;
                case DatePicker date: return date.Date.ToString("yyyy-MM-dd");
                case TimePicker time: return time.Time.ToString(@"hh\:mm");
                case Picker picker: return picker.SelectedItem?.ToString();
                case RadioButton radio: return (radio.IsChecked ? "(o) " : "( ) ") + radio.Content;
                case Button button: return "[" + button.Text + "]";
                case ImageButton image: return "[" + ((image.Source as FileImageSource)?.File ?? "image") + "]";
                case WebView web: return (web.Source as HtmlWebViewSource)?.Html;
                default: return null;
            }
        }

        public IReadOnlyList<Page> ModalStack => modals;

        public IReadOnlyList<Page> NavigationStack => new List<Page>();

        public Task PushModalAsync(Page page) => PushModalAsync(page, true);

        public Task PushModalAsync(Page page, bool animated)
        {
            var covered = Top;
            modals.Add(page);
            covered.SendDisappearing();
            Show(page);
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        /// <summary>
        /// PopModalAsync throws in this stub, unlike Xamarin.Forms, where it removes the topmost
        /// modal page and returns it; here a pushed page stays on the modal stack.
        /// </summary>
        public Task<Page> PopModalAsync(bool animated) => throw new NotSupportedException();

        public void InsertPageBefore(Page page, Page before) => throw new NotSupportedException();

        public Task<Page> PopAsync() => throw new NotSupportedException();

        public Task<Page> PopAsync(bool animated) => throw new NotSupportedException();

        public Task PopToRootAsync() => throw new NotSupportedException();

        public Task PopToRootAsync(bool animated) => throw new NotSupportedException();

        public Task PushAsync(Page page) => throw new NotSupportedException();

        public Task PushAsync(Page page, bool animated) => throw new NotSupportedException();

        public void RemovePage(Page page) => throw new NotSupportedException();
    }
}
