using System.Threading.Tasks;

namespace Conference.Clients.Portable
{
    // Implemented and registered by the iOS platform project.
    public interface IPushNotifications
    {
        Task RegisterForNotifications();
    }
}
