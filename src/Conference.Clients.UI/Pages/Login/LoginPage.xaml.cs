/*
 * On a click, an email that is null or only whitespace shows an alert and stops. Otherwise the
 * trimmed email is stored, FirstRun is cleared and the top modal page is popped, which closes this
 * page when it sits on top of the modal stack.
 */
using System;
using Conference.Clients.Portable;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conference.Clients.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
            ButtonLogin.Clicked += ButtonLogin_Clicked;
        }

        private async void ButtonLogin_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(EntryEmail.Text))
            {
                await DisplayAlert("Iniciar sesión", "Escriba su correo electrónico.", "OK");
                return;
            }

            Settings.Current.Email = EntryEmail.Text.Trim();
            Settings.Current.FirstRun = false;
            await Navigation.PopModalAsync();
        }
    }
}
