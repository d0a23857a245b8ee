// Stand-in for the iOS platform project's IPushNotifications: the phone's notification service can't run
// here, so the registration prints a line through the host's output and completes.
using System.IO;
using System.Threading.Tasks;
using Conference.Clients.Portable;

namespace Host
{
    class PushNotifications : IPushNotifications
    {
        internal static TextWriter Output;

        public Task RegisterForNotifications()
        {
            Output.WriteLine("(registered for notifications)");
            return Task.CompletedTask;
        }
    }
}
