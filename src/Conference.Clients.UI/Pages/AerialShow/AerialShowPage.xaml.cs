/*
 * Code-behind that titles the page with the stored QueryEvents day followed by fixed
 * month-and-year text. It lists that day's events, sorted by Start, read once when the page is
 * built, so later changes to the setting need a new page.
 */
using System.Linq;
using Conference.Clients.Portable;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conference.Clients.UI.Pages.AerialShow
{
    // The aerial show of the day chosen on ASEventByDay.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AerialShowPage : ContentPage
    {
        public AerialShowPage()
        {
            InitializeComponent();
            Title = Settings.Current.QueryEvents + " de abril de 2019";
            ListViewShow.ItemsSource = ConferenceData.Load().EventsOfDay(Settings.Current.QueryEvents).ToList();
        }
    }
}
