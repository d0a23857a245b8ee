// Stand-in for Xamarin.Forms' pages, navigation and Application: navigation stacks, the modal stack,
// tabs, and Appearing/Disappearing as a page comes to the top of the screen or leaves it.
// DisplayAlert hands its text to the host (AlertPresenter) and completes. Application.Properties are kept in
// the file that the host names (PropertiesFile), as a phone keeps an app's storage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        IReadOnlyList<Page> ModalStack { get; }
        Task PushAsync(Page page, bool animated);
        Task<Page> PopAsync();
        Task PushModalAsync(Page page, bool animated);
        Task<Page> PopModalAsync();
    }

    // Pushes on the page's NavigationPage; modal pages go on the application's modal stack.
    class NavigationProxy : INavigation
    {
        readonly Page page;
        public NavigationProxy(Page page) { this.page = page; }

        NavigationPage Stack
        {
            get
            {
                for (Element e = page; e != null; e = e.Parent)
                    if (e is NavigationPage navigationPage) return navigationPage;
                throw new InvalidOperationException("PushAsync needs the page to be inside a NavigationPage.");
            }
        }

        public IReadOnlyList<Page> NavigationStack => Stack.Pages;
        public IReadOnlyList<Page> ModalStack => Application.Current.Modal;
        public Task PushAsync(Page page, bool animated) => Stack.PushAsync(page, animated);
        public Task<Page> PopAsync() => Stack.PopAsync();
        /// <summary>
        /// Modal pushes ignore animated here as well and are complete on return.
        /// </summary>
        public Task PushModalAsync(Page page, bool animated) => Application.Current.PushModal(page);
        public Task<Page> PopModalAsync() => Application.Current.PopModal();
    }

    public class ToolbarItem
    {
        public string Text { get; set; }
        public string Icon { get; set; }
        public ICommand Command { get; set; }
    }

    public class Page : VisualElement
    {
        INavigation navigation;

        public string Title { get; set; }
        public string Icon { get; set; }
        public IList<ToolbarItem> ToolbarItems { get; } = new List<ToolbarItem>();
        public INavigation Navigation => navigation ?? (navigation = new NavigationProxy(this));

        // The host's dialog: title, message, cancel button.
        public static Action<string, string, string> AlertPresenter { get; set; }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            AlertPresenter?.Invoke(title, message, cancel);
            return Task.CompletedTask;
        }

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        internal void SendAppearing() => OnAppearing();
        internal void SendDisappearing() => OnDisappearing();
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        View content;
        public View Content { get => content; set => content = Adopt(content, value); }
    }

    public class NavigationPage : Page
    {
        readonly List<Page> pages = new List<Page>();

        public NavigationPage(Page root) { PushAsync(root); }

        internal IReadOnlyList<Page> Pages => pages;
        public Page CurrentPage => pages[pages.Count - 1];

        /// <summary>
        /// animated is ignored here and the task is already complete on return; Xamarin.Forms
        /// animates the push when animated is true.
        /// </summary>
        public Task PushAsync(Page page, bool animated = true)
        {
            pages.Add(page);
            page.Parent = this;
            Application.Current?.UpdateShown();
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync()
        {
            if (pages.Count < 2) return Task.FromResult<Page>(null);
            var page = CurrentPage;
            pages.Remove(page);
            page.Parent = null;
            Application.Current?.UpdateShown();
            return Task.FromResult(page);
        }

        /// <summary>
        /// This only stores the title; Xamarin.Forms shows it on the back button of pages pushed
        /// after this one.
        /// </summary>
        public static void SetBackButtonTitle(BindableObject page, string value) => page.Attached["NavigationPage.BackButtonTitle"] = value;
    }

    public class TabbedPage : Page
    {
        Page current;

        public TabbedPage() { Children = new ElementCollection<Page>(this); }

        public IList<Page> Children { get; }

        public Page CurrentPage
        {
            get => current ?? Children.FirstOrDefault();
            set { current = value; Application.Current?.UpdateShown(); }
        }
    }

    public class Application : Element
    {
        Page mainPage, shown;
        bool started;
        readonly List<Page> modal = new List<Page>();

        static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        public Application()
        {
            Current = this;
            if (File.Exists(PropertiesFile))
                using (var stream = File.OpenRead(PropertiesFile))
                    Properties = (IDictionary<string, object>)serializer.ReadObject(stream);
        }

        public static Application Current { get; private set; }

        // Named by the host before it creates the app.
        public static string PropertiesFile { get; set; }

        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        /// <summary>
        /// The whole dictionary is written synchronously before a completed task is returned;
        /// Xamarin.Forms saves to platform storage asynchronously.
        /// </summary>
        public Task SavePropertiesAsync()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PropertiesFile));
            using (var stream = File.Create(PropertiesFile))
                serializer.WriteObject(stream, Properties);
            return Task.CompletedTask;
        }

        public ResourceDictionary Resources { get; set; }
        internal IReadOnlyList<Page> Modal => modal;

        public Page MainPage
        {
            get => mainPage;
            set { mainPage = Adopt(mainPage, value); UpdateShown(); }
        }

        protected virtual void OnStart() { }
        protected virtual void OnResume() { }

        // Called by the host, as the phone does when the app starts and comes back to the foreground.
        public void SendStart()
        {
            started = true;
            OnStart();
            UpdateShown();
        }

        public void SendResume() => OnResume();

        internal Task PushModal(Page page)
        {
            modal.Add(page);
            page.Parent = this;
            UpdateShown();
            return Task.CompletedTask;
        }

        internal Task<Page> PopModal()
        {
            if (modal.Count == 0) return Task.FromResult<Page>(null);
            var page = modal[modal.Count - 1];
            modal.Remove(page);
            page.Parent = null;
            UpdateShown();
            return Task.FromResult(page);
        }

        internal void UpdateShown()
        {
            if (!started) return;
            var now = Leaf(modal.Count > 0 ? modal[modal.Count - 1] : mainPage);
            if (now == shown) return;
            var old = shown;
            shown = now;
            old?.SendDisappearing();
            now?.SendAppearing();
        }

        static Page Leaf(Page page) =>
            page is NavigationPage navigationPage ? Leaf(navigationPage.CurrentPage)
            : page is TabbedPage tabbedPage ? Leaf(tabbedPage.CurrentPage)
            : page;
    }
}
