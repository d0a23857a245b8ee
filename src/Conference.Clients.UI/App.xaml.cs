/*
 * The application root builds a tabbed main page whose seven tabs each wrap one page in its own
 * ConferenceNavigationPage, so each tab keeps a separate navigation stack. The feed page is kept
 * in a field so that OnResume can pass the resume on to it. On start, a modal message page is
 * pushed over the tabs.
 */
using Conference.Clients.Portable;
using Conference.Clients.UI.Pages.AerialShow;
using Conference.Clients.UI.Pages.Events;
using Conference.Clients.UI.Pages.Pabellones;
using Conference.Clients.UI.Pages.SignOut;
using Xamarin.Forms;

namespace Conference.Clients.UI
{
    public partial class App : Application
    {
        readonly FeedPage feedPage;

        public static Logger Logger { get; } = new Logger();

        public App()
        {
            InitializeComponent();
            feedPage = new FeedPage();
            MainPage = new TabbedPage
            {
                Children =
                {
                    new ConferenceNavigationPage(feedPage) { Title = "Conferencias" },
                    new ConferenceNavigationPage(new EventsByDay()) { Title = "Eventos" },
                    new ConferenceNavigationPage(new ASEventByDay()) { Title = "Exhibición aérea" },
                    new ConferenceNavigationPage(new PabellonesPage()) { Title = "Pabellones" },
                    new ConferenceNavigationPage(new VenuePage()) { Title = "Lugar de encuentro" },
                    new ConferenceNavigationPage(new SettingsPage()) { Title = "Aviso de privacidad" },
                    new ConferenceNavigationPage(new SignOutPage()) { Title = "Cerrar sesión" }
                }
            };
        }

        protected override async void OnStart()
        {
            // OnStart is async void because it overrides a method that returns void.
            // NavigationService pushes without animation unless it is asked to animate.
            await NavigationService.PushModalAsync(MainPage.Navigation, new MsjGeneralPage());
        }

        protected override void OnResume()
        {
            feedPage.OnResume();
        }
    }
}
