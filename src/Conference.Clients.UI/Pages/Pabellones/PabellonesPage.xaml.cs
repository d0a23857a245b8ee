/*
 * Makes six tappable stacks from the XAML layout open a details view. Each tap builds a
 * PabellonesModel with its own Pab index and photo address, then pushes a PabellonesDetailsPage
 * for it through NavigationService. All of this wiring happens once, in the constructor. The
 * stacks share no state, and every tap creates a fresh model and page.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conference.Clients.UI.Pages.Pabellones
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PabellonesPage : ContentPage
	{
		public PabellonesPage()
		{
			// InitializeComponent must run first because it creates the NotificationStack elements
			// that the following lines attach recognizers to.
			InitializeComponent();

			// Pab runs from 0 for NotificationStack to 5 for NotificationStack6, so the index is
			// one less than the stack's suffix, with the unsuffixed stack counting as 1.
			NotificationStack.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					var data = new PabellonesModel() { Pab = 0, URLPhoto= "http://gisportal.example/sharing/rest/content/items/38ba3b0ba7314bc2af9ba201e373b409/data" };
					// Each tap pushes a new PabellonesDetailsPage holding that model, using this
					// page's own Navigation.
					await NavigationService.PushAsync(Navigation, new PabellonesDetailsPage(data));
				})
			});

			NotificationStack2.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					var data = new PabellonesModel() { Pab = 1, URLPhoto = "http://gisportal.example/sharing/rest/content/items/1b9b72db93b5410180d9bd2ae8993e30/data" };
					await NavigationService.PushAsync(Navigation, new PabellonesDetailsPage(data));
				})
			});

			NotificationStack3.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					var data = new PabellonesModel() { Pab = 2, URLPhoto = "http://gisportal.example/sharing/rest/content/items/9b5cc900c5a84c5181e57b7575730b5f/data" };
					await NavigationService.PushAsync(Navigation, new PabellonesDetailsPage(data));
				})
			});

			NotificationStack4.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					var data = new PabellonesModel() { Pab = 3, URLPhoto = "http://gisportal.example/sharing/rest/content/items/987e1d5b317c49e99e4041390a0742a1/data" };
					await NavigationService.PushAsync(Navigation, new PabellonesDetailsPage(data));
				})
			});

			NotificationStack5.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					var data = new PabellonesModel() { Pab = 4, URLPhoto = "http://gisportal.example/sharing/rest/content/items/74d4785acae84c0aa630b818fee62ac6/data" };
					await NavigationService.PushAsync(Navigation, new PabellonesDetailsPage(data));
				})
			});

			NotificationStack6.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					// The last stack takes Pab 5, the highest index set on this page.
					var data = new PabellonesModel() { Pab = 5, URLPhoto = "http://gisportal.example/sharing/rest/content/items/c802712ef37a450d84a3a03f32f916bf/data" };
					await NavigationService.PushAsync(Navigation, new PabellonesDetailsPage(data));
				})
			});
		}
	}
}
