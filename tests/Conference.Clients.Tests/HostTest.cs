using System;
using System.IO;
using Conference.Clients.Portable;
using Host;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Conference.Clients.Tests
{
    // Drives the app through the host, as a user does: tap, type, tab, back, resume. Each test keeps the
    // app's Properties in a file of its own, in a temporary folder.
    public abstract class HostTest : IDisposable
    {
        /// <summary>
        /// A test's phones all share this writer, and Run clears it. Tests run one at a time
        /// because Phone sets static state: the platform, the Properties file and the opener.
        /// </summary>
        readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Each test gets a random folder, since xUnit makes one instance per test. No two tests
        /// ever read each other's Properties.
        /// </summary>
        readonly string properties = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Properties.xml");

        protected Phone Phone { get; private set; }

        protected void Start(string platform = Device.Android, bool firstRun = false)
        {
            Restart(platform);
            // This is set after the app has started but before the welcome is accepted. A true
            // value makes Aceptar lead to the login.
            Settings.Current.FirstRun = firstRun;
        }

        // A new app on the same Properties.
        protected void Restart(string platform = Device.Android) => Phone = new Phone(platform, output, properties);

        public void Dispose()
        {
            // If the app never saved its Properties, there is nothing to delete.
            if (File.Exists(properties)) Directory.Delete(Path.GetDirectoryName(properties), true);
        }

        // Past the welcome message, on the tabs.
        protected void StartOnTabs(string platform = Device.Android)
        {
            Start(platform);
            Run("tap Aceptar");
        }

        // What the host printed for these commands.
        protected string Run(params string[] commands)
        {
            // Clearing first means the result holds only what these commands printed, not what
            // Start or Restart did.
            output.GetStringBuilder().Clear();
            foreach (var command in commands) Phone.Run(command);
            return output.ToString();
        }
    }
}
