/*
 * Wires four tappable stacks on this page so that each tap writes its own value into the shared
 * QueryEvents setting and then pushes a new AerialShowPage.
 */
using FormsToolkit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conference.Clients.UI.Pages.AerialShow
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ASEventByDay : ContentPage
    {

        public ASEventByDay()
        {
            // Must run before the handlers are attached, because it creates the named stacks from
            // the XAML.
            InitializeComponent();
			NotificationStack.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					// This is set before the new page is constructed on the next line, so that
					// page already sees this value.
					Portable.Settings.Current.QueryEvents = "24";
					await NavigationService.PushAsync(Navigation, new AerialShowPage(), true);
				})
			});
			// The remaining stacks repeat the same handler and differ only in the value they
			// store.
			NotificationStack2.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					Portable.Settings.Current.QueryEvents = "25";
					await NavigationService.PushAsync(Navigation, new AerialShowPage(), true);
				})
			});
			NotificationStack3.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					Portable.Settings.Current.QueryEvents = "26";
					await NavigationService.PushAsync(Navigation, new AerialShowPage(), true);
				})
			});
			NotificationStack4.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					Portable.Settings.Current.QueryEvents = "27";
					await NavigationService.PushAsync(Navigation, new AerialShowPage(), true);
				})
			});

		}

	}

}
