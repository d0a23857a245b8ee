using System.IO;
using Conference.Clients.Portable;
using Host;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Conference.Clients.Tests
{
    // Drives the app through the host, as a user does: tap, type, tab, back, resume.
    public abstract class HostTest
    {
        readonly StringWriter output = new StringWriter();

        protected Phone Phone { get; private set; }

        protected void Start(string platform = Device.Android, bool firstRun = false)
        {
            Settings.Current.FirstRun = firstRun;
            Phone = new Phone(platform, output);
        }

        // Past the welcome message, on the tabs.
        protected void StartOnTabs()
        {
            Start();
            Run("tap Aceptar");
        }

        // What the host printed for these commands.
        protected string Run(params string[] commands)
        {
            output.GetStringBuilder().Clear();
            foreach (var command in commands) Phone.Run(command);
            return output.ToString();
        }
    }
}
