/*
 * Shows a pavilion's details bound to the passed model, and opens the map page for that pavilion
 * when the map button is clicked.
 */
using System;
using Conference.Clients.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conference.Clients.UI.Pages.Pabellones
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PabellonesDetailsPage : ContentPage
    {
        public PabellonesDetailsPage(PabellonesModel pab)
        {
            InitializeComponent();
            // Subscribe after InitializeComponent, which creates the named button.
            ButtonGoToMap.Clicked += ButtonGoToMap_Clicked;
            BindingContext = pab;
            pabellon = pab.Pab;
        }

        public int pabellon;

        private async void ButtonGoToMap_Clicked(object sender, EventArgs e)
        {
            
            // A new model carries only the pavilion number to the map page.
            PabellonesModel pabModel = new PabellonesModel
            {
                Pab = pabellon,
            };

            await NavigationService.PushAsync(Navigation, new MapaPabellonesPage(pabModel));
        }
    }
}
