/*
 * Typed settings stored in the current Application's Properties, each under its own property name,
 * which CallerMemberName passes to Get and Set. An absent key gives the property's default, such
 * as true for FirstRun or DateTime.MinValue for LastFavoriteTime. Application.Current must exist
 * before any setting is read or written.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Conference.Clients.Portable
{
    // The app's settings, kept between starts in the application's Properties and saved as each one changes.
    public class Settings
    {
        public static Settings Current { get; } = new Settings();

        public string QueryEvents { get => Get<string>(null); set => Set(value); }
        public bool Logueado { get => Get(false); set => Set(value); }
        public bool FirstRun { get => Get(true); set => Set(value); }
        public string Email { get => Get<string>(null); set => Set(value); }
        public DateTime LastFavoriteTime { get => Get(DateTime.MinValue); set => Set(value); }

        static T Get<T>(T fallback, [CallerMemberName] string name = null) =>
            Application.Current.Properties.TryGetValue(name, out var value) ? (T)value : fallback;

        static void Set<T>(T value, [CallerMemberName] string name = null)
        {
            Application.Current.Properties[name] = value;
            // The save task is not awaited, so Set returns before the save completes.
            Application.Current.SavePropertiesAsync();
        }
    }
}
