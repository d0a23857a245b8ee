/*
 * Each command reads the embedded conference data once through ConferenceData.Load and hands that
 * one copy to the loaders it names, which replace Sessions, Tweets or Notification. IsBusy stays
 * true for the whole load and is cleared in finally, even when parsing or a loader throws.
 * Sessions raises a change of NoSessions on every change of its contents, because NoSessions is
 * computed.
 */
using System;
using System.Linq;
using System.Windows.Input;
using MvvmHelpers;
using Xamarin.Forms;

namespace Conference.Clients.Portable
{
    // The feed of FeedPage: the events not yet started, the social posts and the newest notification.
    public class FeedViewModel : BaseViewModel
    {
        Notification notification;

        public FeedViewModel()
        {
            Sessions.CollectionChanged += (sender, e) => OnPropertyChanged(nameof(NoSessions));
            RefreshCommand = new Command(() =>
            {
                Load(LoadSessions, LoadSocial, LoadNotifications);
                // This runs only when all three loaders return without throwing, and only this
                // command sets the value: 45 minutes after the current UTC time, so a refresh at
                // 10:00 UTC gives 10:45 UTC.
                NextForceRefresh = DateTime.UtcNow.AddMinutes(45);
            });
            LoadSessionsCommand = new Command(() => Load(LoadSessions));
            LoadSocialCommand = new Command(() => Load(LoadSocial));
            LoadNotificationsCommand = new Command(() => Load(LoadNotifications));
        }

        public ObservableRangeCollection<Event> Sessions { get; } = new ObservableRangeCollection<Event>();
        public ObservableRangeCollection<SocialPost> Tweets { get; } = new ObservableRangeCollection<SocialPost>();
        public bool NoSessions => Sessions.Count == 0;
        public DateTime NextForceRefresh { get; set; }

        public Notification Notification
        {
            get => notification;
            set => SetProperty(ref notification, value);
        }

        public ICommand RefreshCommand { get; }
        public ICommand LoadSessionsCommand { get; }
        public ICommand LoadSocialCommand { get; }
        public ICommand LoadNotificationsCommand { get; }

        void Load(params Action<ConferenceData>[] parts)
        {
            IsBusy = true;
            try
            {
                var data = ConferenceData.Load();
                foreach (var part in parts) part(data);
            }
            finally
            {
                IsBusy = false;
            }
        }

        void LoadSessions(ConferenceData data) =>
            Sessions.ReplaceRange(data.Events.Where(e => e.Start > DateTime.Now).OrderBy(e => e.Start));

        void LoadSocial(ConferenceData data) => Tweets.ReplaceRange(data.Social.OrderByDescending(p => p.Date));

        /// <summary>
        /// The newest notification by Date is kept; an empty list leaves Notification null.
        /// </summary>
        void LoadNotifications(ConferenceData data) =>
            Notification = data.Notifications.OrderByDescending(n => n.Date).FirstOrDefault();
    }
}
