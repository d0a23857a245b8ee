// Stand-in for the phone: sets the platform, starts the app, relays the user's commands to it and prints
// the screen: the top modal page, else the current tab's top page, with only what is visible. It keeps the
// app's Properties in the file it is given and, as iOS, registers the iOS IPushNotifications.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Conference.Clients.UI;
using Esri.ArcGISRuntime.Xamarin.Forms;
using Xamarin.Forms;

namespace Host
{
    public class Phone
    {
        readonly TextWriter output;

        public Phone(string platform, TextWriter output, string propertiesFile)
        {
            this.output = output;
            Device.RuntimePlatform = platform;
            // On a device Device.OpenUri hands the address to the system to open; here it is only
            // printed in parentheses, ahead of the screen.
            Device.UriOpener = uri => output.WriteLine($"(open {uri})");
            // Where a device shows an alert dialog, this host prints one line: title, message and
            // the cancel button in brackets.
            Page.AlertPresenter = (title, message, cancel) => output.WriteLine($"! {title}: {message} [{cancel}]");
            Application.PropertiesFile = propertiesFile;
            if (platform == Device.iOS)
            {
                PushNotifications.Output = output;
                DependencyService.Register<PushNotifications>();
            }
            App = new App();
            App.SendStart();
        }

        public App App { get; }
        IReadOnlyList<Page> Modal => App.MainPage.Navigation.ModalStack;
        public Page Shown => Top(Modal.Count > 0 ? Modal[Modal.Count - 1] : App.MainPage);

        static Page Top(Page page) =>
            page is NavigationPage navigationPage ? Top(navigationPage.CurrentPage)
            : page is TabbedPage tabbedPage ? Top(tabbedPage.CurrentPage)
            : page;

        public static IEnumerable<Element> Visible(Element element) =>
            element is VisualElement visual && !visual.IsVisible
                ? Enumerable.Empty<Element>()
                : new[] { element }.Concat(element.LogicalChildren.SelectMany(Visible));

        // tap TEXT, type TEXT, tab TITLE, back, resume
        public void Run(string command)
        {
            var space = command.IndexOf(' ');
            var verb = space < 0 ? command : command.Substring(0, space);
            var text = space < 0 ? "" : command.Substring(space + 1).Trim();
            var tabs = App.MainPage as TabbedPage;
            switch (verb)
            {
                case "tap":
                    if (!Tap(text)) output.WriteLine($"? nothing on the screen shows \"{text}\"");
                    break;
                case "type":
                    var entry = Visible(Shown).OfType<Entry>().FirstOrDefault();
                    if (entry == null) output.WriteLine("? no entry on the screen");
                    else entry.Text = text;
                    break;
                case "tab":
                    var tab = tabs?.Children.FirstOrDefault(c => c.Title == text);
                    if (tab == null || Modal.Count > 0) output.WriteLine($"? no tab \"{text}\" on the screen");
                    else tabs.CurrentPage = tab;
                    break;
                case "back":
                    var top = Modal.Count > 0 ? Modal[Modal.Count - 1] : tabs?.CurrentPage;
                    if (top is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1) navigationPage.PopAsync();
                    else if (Modal.Count > 0) App.MainPage.Navigation.PopModalAsync();
                    else output.WriteLine("? nothing to go back to");
                    break;
                case "resume":
                    App.SendResume();
                    break;
                default:
                    output.WriteLine($"? unknown command \"{command}\"");
                    break;
            }
            output.Write(Screen());
        }

        /// <summary>
        /// A device takes a touch at a point; here a tap is matched by text, toolbar items first,
        /// then the first visible button, text cell or label.
        /// </summary>
        bool Tap(string text)
        {
            var item = Shown.ToolbarItems.FirstOrDefault(i => i.Text == text);
            if (item != null)
            {
                item.Command.Execute(null);
                return true;
            }
            foreach (var element in Visible(Shown).ToList())
            {
                if (element is Button button && button.Text == text)
                    button.SendClicked();
                else if (element is TextCell cell && cell.Text == text)
                    ((ListView)cell.Parent).SendItemTapped(cell);
                else if (element is Label label && label.Text == text)
                {
                    var view = Ancestors(label).OfType<View>().FirstOrDefault(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
                    if (view == null) continue;
                    foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) tap.SendTapped(view);
                }
                else continue;
                return true;
            }
            return false;
        }

        static IEnumerable<Element> Ancestors(Element element)
        {
            for (; element != null; element = element.Parent) yield return element;
        }

        public string Screen()
        {
            var page = Shown;
            var screen = new StringBuilder($"== {page.Title} ==\n");
            if (Modal.Count == 0 && App.MainPage is TabbedPage tabs)
                screen.Append("tabs: " + string.Join(" | ", tabs.Children.Select(c => (c == tabs.CurrentPage ? "*" : "") + c.Title)) + "\n");
            if (page.ToolbarItems.Count > 0)
                screen.Append(string.Join(" ", page.ToolbarItems.Select(i => $"[{i.Text}]")) + "\n");
            foreach (var element in Visible(page))
            {
                // A device draws every visible view; this printout gives lines only to the kinds
                // below, so other views print nothing.
                var line = element switch
                {
                    Label label when !string.IsNullOrWhiteSpace(label.Text) => label.Text,
                    Button button => $"[{button.Text}]",
                    Image image => $"(image {image.Source})",
                    MapView map => $"(map {map.Map?.Uri})",
                    TextCell cell => string.IsNullOrEmpty(cell.Detail) ? $"- {cell.Text}" : $"- {cell.Text} | {cell.Detail}",
                    Entry entry => $"{entry.Placeholder}: {entry.Text}",
                    _ => null
                };
                if (line != null) screen.Append(line + "\n");
            }
            return screen.ToString();
        }
    }
}
