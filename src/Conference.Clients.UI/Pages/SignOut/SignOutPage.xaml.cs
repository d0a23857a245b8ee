/*
 * Signs the user out: the button resets the stored first-run and Logueado flags, closes this modal
 * page, then pushes a login page modally onto the application's main page. On iOS, closing also
 * requests push notification registration first.
 */
using System;
using System.Threading.Tasks;
using Conference.Clients.Portable;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conference.Clients.UI.Pages.SignOut
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignOutPage : ContentPage
    {
        public SignOutPage()
        {
            InitializeComponent();
            ButtonGetOut.Clicked += ButtonGetOut_Clicked;
        }

        private async void ButtonGetOut_Clicked(object sender, EventArgs e)
        {
            Portable.Settings.Current.FirstRun = true;
            Portable.Settings.Current.Logueado = false;

            // This modal is popped before the login page is built and pushed.
            await Finish();
            Page page = null;

            // Android gets a bare LoginPage, while other platforms wrap it in
            // ConferenceNavigationPage.
            if (Device.RuntimePlatform == Device.Android)
            {
                page = new LoginPage();
            }
            else
            {
                page = new ConferenceNavigationPage(new LoginPage());
            }

            var navigation = Application.Current?.MainPage?.Navigation;

            // Without a main page, the flags stay reset but no login page appears.
            if (navigation == null) return;

            await NavigationService.PushModalAsync(navigation, page, true);

        }

        async Task Finish()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                var notifications = DependencyService.Get<IPushNotifications>();
                // Registration is skipped when no IPushNotifications implementation is found.
                if (notifications != null) await notifications.RegisterForNotifications();

                await Navigation.PopModalAsync();
            }
            else
            {
                await Navigation.PopModalAsync();
            }
        }
    }
}
