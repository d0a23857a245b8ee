/*
 * Code-behind that lists the events of the Settings.QueryEvents day, grouped under their start
 * time as HH:mm text and read once at construction. GroupBy keeps the order in which keys first
 * appear, and EventsOfDay sorts by Start, so events at 09:00, 09:00 and 10:30 form a 09:00 group
 * of two and then a 10:30 group of one. The title shows EventSelector.Selector instead.
 */
using System.Linq;
using Conference.Clients.Portable;
using Conference.Clients.Portable.ViewModel;
using MvvmHelpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conference.Clients.UI.Pages.Events
{
    // The events of the day chosen on EventsByDay, grouped by their start time.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventsPage : ContentPage
    {
        public EventsPage()
        {
            InitializeComponent();
            Title = "Eventos del día " + EventSelector.Selector;
            ListViewEvents.ItemsSource = ConferenceData.Load().EventsOfDay(Settings.Current.QueryEvents)
                .GroupBy(e => e.Start.ToString("HH:mm"))
                .Select(g => new Grouping<string, Event>(g.Key, g))
                .ToList();
        }
    }
}
