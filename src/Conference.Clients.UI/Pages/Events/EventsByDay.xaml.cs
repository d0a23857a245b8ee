/*
 * Builds a page whose three tappable stacks each open a new EventsPage after storing a choice of
 * 1, 2 or 3 in EventSelector.Selector and Settings.Current.QueryEvents. The choice travels through
 * these shared values rather than through the page's constructor, so each handler sets them before
 * pushing.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Conference.Clients.Portable.ViewModel;
using Conference.Clients.Portable;

namespace Conference.Clients.UI.Pages.Events
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EventsByDay : ContentPage
	{

		public EventsByDay()
		{
            
            // InitializeComponent must run first because it creates the XAML-named stacks, which
            // would still be null for the gesture wiring below.
            InitializeComponent();

            NotificationStack.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(async () =>
                {
                    // The first stack stores 1 as an int in the selector and as the string "1" in
                    // settings; the other two handlers do the same with 2 and 3.
                    EventSelector.Selector = 1;
                    Settings.Current.QueryEvents = "1";
                    await NavigationService.PushAsync(this.Navigation, new EventsPage(), true);
                })
            });

            NotificationStack2.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(async () =>
                {
                    Settings.Current.QueryEvents = "2";
                    EventSelector.Selector = 2;
                    await NavigationService.PushAsync(this.Navigation, new EventsPage(), true);
                })
            });

            NotificationStack3.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(async () =>
                {
                    Settings.Current.QueryEvents = "3";
                    EventSelector.Selector = 3;
                    await NavigationService.PushAsync(this.Navigation, new EventsPage(), true);
                })
            });

        }

        
    }
}
