/*
 * Binds a new settings view model, sizes the about list to fit every row, and clears each tapped
 * row's selection. Tapping the gesture recognizer eight times shows a credits alert, once per page
 * instance.
 */
using System;
using Conference.Clients.Portable;
using Xamarin.Forms;

namespace Conference.Clients.UI
{
	public partial class SettingsPage : ContentPage
	{
		SettingsViewModel vm;
		bool dialogShown;

		int count;

		public SettingsPage()
		{
			InitializeComponent();

			BindingContext = vm = new SettingsViewModel();

			// With 3 items and a row height of 40, Android gets padding -2 and height 122; other
			// platforms get padding 1 and height 119.
			int rowPadding = Device.RuntimePlatform != Device.Android ? 1 : -vm.AboutItems.Count + 1;
			ListViewAbout.HeightRequest = vm.AboutItems.Count * ListViewAbout.RowHeight - rowPadding;
			ListViewAbout.ItemTapped += (sender, e) => ListViewAbout.SelectedItem = null;
		}

		async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
		{
			count++;
			// The count keeps rising after the alert, but the flag stops any repeat.
			if (dialogShown || count < 8)
				return;

			dialogShown = true;
			await DisplayAlert("Credits", "The Conference mobile apps were handcrafted by Xamarins spread out all over the world.\n\nDevelopment:\nAlex Rivera\nSam Ortega\n\nDesign:\nJordan Vale\n\nTesting:\nCasey Lund\n\nMany thanks to:\nRobin Hale\nMorgan Pike\nTaylor Reed\nDrew Noble\n\n...and of course you! <3", "OK");
		}
	}
}
