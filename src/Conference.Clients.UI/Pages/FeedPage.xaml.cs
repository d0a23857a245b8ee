/*
 * Code-behind for the feed page, which creates a FeedViewModel as its binding context and makes
 * nine card stacks tappable, each opening an InfoPage. Each time the page appears or the app
 * resumes, UpdatePage compares the page's remembered email and favorite time with Settings to
 * decide which view model commands to run. While the page is shown it listens for "navigate_image"
 * messages and opens the tapped image modally.
 */
using System;
using Conference.Clients.Portable;
using FormsToolkit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Conference.Clients.UI.Pages.Home;

namespace Conference.Clients.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FeedPage : ContentPage
	{
		FeedViewModel vm;
		/// <summary>
		/// Caches the cast of BindingContext; if that cast gives null, nothing is cached and the
		/// next access tries again.
		/// </summary>
		FeedViewModel ViewModel => vm ?? (vm = BindingContext as FeedViewModel);
		/// <summary>
		/// Stays true until UpdatePage first loads sessions.
		/// </summary>
		bool firstLoad = true;
		/// <summary>
		/// LastFavoriteTime as of the last session load; a different value in Settings triggers a
		/// reload.
		/// </summary>
		DateTime favoritesTime;
		/// <summary>
		/// Email at the last check; a change forces a full refresh.
		/// </summary>
		string loggedIn;

        public FeedPage()
        {
            InitializeComponent();
            loggedIn = Settings.Current.Email;
            BindingContext = new FeedViewModel();
            if (Device.RuntimePlatform == Device.UWP)
            {
                ToolbarItems.Add(new ToolbarItem { Text = "Refresh", Icon = "toolbar_refresh.png", Command = ViewModel.RefreshCommand });
            }

            // estos eventos son para los cardview para direccionar a la página de requerimientos especificos

            NotificationStack.GestureRecognizers.Add(new TapGestureRecognizer {Command = new Command(async () => {
                // Each stack passes its own number, 1 to 9, in Esp, so InfoPage knows which card
                // was tapped.
                var m = new InfoModel() { Esp = 1 };
                await NavigationService.PushAsync(Navigation, new InfoPage(m));
                                                     }) }
            );
            NotificationStack2.GestureRecognizers.Add(new TapGestureRecognizer {Command = new Command(async () => {
                var m = new InfoModel() { Esp = 2 };
                await NavigationService.PushAsync(Navigation, new InfoPage(m));
                                                     }) }
            );
            NotificationStack3.GestureRecognizers.Add(new TapGestureRecognizer {Command = new Command(async () => {
                var m = new InfoModel() { Esp = 3 };
                await NavigationService.PushAsync(Navigation, new InfoPage(m));
                                                     }) }
            );
            NotificationStack4.GestureRecognizers.Add(new TapGestureRecognizer {Command = new Command(async () => {
                var m = new InfoModel() { Esp = 4 };
                await NavigationService.PushAsync(Navigation, new InfoPage(m));
                                                     }) }
            );
            NotificationStack5.GestureRecognizers.Add(new TapGestureRecognizer {Command = new Command(async () => {
                var m = new InfoModel() { Esp = 5 };
                await NavigationService.PushAsync(Navigation, new InfoPage(m));
                                                     }) }
            );
            NotificationStack6.GestureRecognizers.Add(new TapGestureRecognizer {Command = new Command(async () => {
                var m = new InfoModel() { Esp = 6 };
                await NavigationService.PushAsync(Navigation, new InfoPage(m));
                                                     }) }
            );
            NotificationStack7.GestureRecognizers.Add(new TapGestureRecognizer {Command = new Command(async () => {
                var m = new InfoModel() { Esp = 7 };
                await NavigationService.PushAsync(Navigation, new InfoPage(m));
                                                     }) }
            );
            NotificationStack8.GestureRecognizers.Add(new TapGestureRecognizer {Command = new Command(async () => {
                var m = new InfoModel() { Esp = 8 };
                await NavigationService.PushAsync(Navigation, new InfoPage(m));
                                                     }) }
            );
            NotificationStack9.GestureRecognizers.Add(new TapGestureRecognizer {Command = new Command(async () => {
                var m = new InfoModel() { Esp = 9 };
                await NavigationService.PushAsync(Navigation, new InfoPage(m));
                                                     }) }
            );
        }

        protected override void OnAppearing()
        {   
            base.OnAppearing();

            UpdatePage();

            // Subscribed here and removed in OnDisappearing, so the handler is active only while
            // the page is shown.
            MessagingService.Current.Subscribe<string>("navigate_image", async (m, image) =>
            {
                App.Logger.TrackPage(AppPage.SocialImage.ToString(), image);
                await NavigationService.PushModalAsync(Navigation, new ConferenceNavigationPage(new TweetImagePage(image)));
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MessagingService.Current.Unsubscribe<string>("navigate_image");
        }

        void UpdatePage()
        {
            // With no view model or no NextForceRefresh, the left UtcNow is read before the right
            // one, so the comparison is false and only an email change forces a refresh.
            var refresh = DateTime.UtcNow > (ViewModel?.NextForceRefresh ?? DateTime.UtcNow) || loggedIn != Settings.Current.Email;
            loggedIn = Settings.Current.Email;
            if (refresh)
            {
                // A full refresh stands in for the separate loads below, so the method records the
                // favorite time and returns early.
                ViewModel.RefreshCommand.Execute(null);
                favoritesTime = Settings.Current.LastFavoriteTime;
                return;
            }

            // Tweets load only when none are held yet.
            if (ViewModel.Tweets.Count == 0) {
                ViewModel.LoadSocialCommand.Execute(null);
            }

            // Sessions load on the first visit if none exist, or whenever favorites changed since
            // the last load.
            if ((firstLoad && ViewModel.Sessions.Count==0) || favoritesTime != Settings.Current.LastFavoriteTime)
            {
                if (firstLoad) {
                    // On the first load, stamps the current time so later comparisons have a
                    // baseline that favorite changes will move.
                    Settings.Current.LastFavoriteTime = DateTime.UtcNow;
                }

                firstLoad = false;
                favoritesTime = Settings.Current.LastFavoriteTime;
                ViewModel.LoadSessionsCommand.Execute(null);
            }

            // Notifications load only when none are held.
            if (ViewModel.Notification  == null) {
                ViewModel.LoadNotificationsCommand.Execute(null);
            }
        }

        /// <summary>
        /// Lets the app rerun the same freshness checks on resume, without waiting for OnAppearing.
        /// </summary>
        public void OnResume()
        {
            UpdatePage();
        }
	}
}
