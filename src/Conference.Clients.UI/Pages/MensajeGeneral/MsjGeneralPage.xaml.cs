/*
 * Shows a fixed welcome message in Spanish and English as a modal page and clears the logged-in
 * flag as soon as the page is built. Pressing the finish button closes the modal through Finish.
 * On iOS, Finish first registers for push notifications. When the first-run setting is true, the
 * button then opens a login page on the application's main navigation.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace Conference.Clients.UI
{
    public partial class MsjGeneralPage : ContentPage
    {

        public MsjGeneralPage()
        {
            InitializeComponent();
            // Set in the constructor, so the user counts as logged out from the moment the page
            // exists, before any button is pressed.
            Portable.Settings.Current.Logueado = false;
            // Wired after InitializeComponent, because ButtonFinish only exists once the XAML has
            // loaded.
            ButtonFinish.Clicked += ButtonFinish_Clicked;

            // Both texts are hard-coded, and IngText carries the English version of EspText.
            EspText.Text = "Antes permítanme agradecer a todos mis compañeros de las Fuerzas Armadas, por ser el pilar de la estabilidad social de México con las diarias actividades que realizan en apoyo a la población civil y dependencias en los tres niveles de gobierno. Sin lugar a duda, el reconocimiento de la población —a la cual nos debemos— es ganado con esfuerzo y sacrificio, pero sobre todo con pasión de servir a la patria. En el 2014, la iniciativa del General Salvador Cienfuegos Zepeda Secretario de la Defensa Nacional de impulsar el desarrollo de económico de México a través de un evento aeronáutico, originó que por primera vez una dependencia del Gobierno Federal organizara una Feria Aeroespacial, correspondiendo esta enorme responsabilidad a la Fuerza Aérea Mexicana.";
            IngText.Text = "First of all, let me thank all my partners in the Arm Forces for being a pillar of social stability in Mexico with the daily activities they make to help the civil community and the dependencies in the three levels of government. Without doubts, the acknowledgement of the people, which we serve, is gained through the effort and sacrifice, but above all with passion to serve the country. In 2014, the initiative of the General Salvador Cienfuegos Zepeda, Secretary of the National Defense, to boost Mexico’s economic development through an aeronautical event resulted in that for the first time a dependency of the Federal Government organize an Aerospace Fair, linking to this great responsibility the Mexican Air Force.";
        }

        private async void ButtonFinish_Clicked(object sender, EventArgs e)
        {

            // Both branches close this page first; only a first run goes on to show the login
            // page.
            if (!Portable.Settings.Current.FirstRun)
            {
                await Finish();
            }
            else
            {
                await Finish();
                Page page = null;
                // Android gets the bare LoginPage, while other platforms wrap it in
                // ConferenceNavigationPage.
                if (Device.RuntimePlatform == Device.Android)
                    page = new LoginPage();
                else
                    page = new ConferenceNavigationPage(new LoginPage());
                   
                // If no application or main page exists, nav is null and the handler returns with
                // this page already closed and no login shown.
                var nav = Application.Current?.MainPage?.Navigation;
                if (nav == null)
                    return;

                await NavigationService.PushModalAsync(nav, page, true);
            }


        }

        private async Task Finish() {

            // Registration is skipped when no IPushNotifications implementation is registered, and
            // the page still closes.
            if (Device.RuntimePlatform == Device.iOS)
            {
                var notifications = DependencyService.Get<Portable.IPushNotifications>();
                if (notifications != null)
                    await notifications.RegisterForNotifications();

                await Navigation.PopModalAsync();
            }
            else
            {
                await Navigation.PopModalAsync();
            }
        }
    }
}
