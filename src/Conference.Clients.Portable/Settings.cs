using System;

namespace Conference.Clients.Portable
{
    // The app's settings, kept while the app runs.
    public class Settings
    {
        public static Settings Current { get; } = new Settings();

        public string QueryEvents { get; set; }
        public bool Logueado { get; set; }
        public bool FirstRun { get; set; } = true;
        public string Email { get; set; }
        public DateTime LastFavoriteTime { get; set; }
    }
}
