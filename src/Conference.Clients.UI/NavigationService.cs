/*
 * Thin wrappers over the push methods of INavigation; their only change is that animation is off
 * unless the caller asks for it.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Conference.Clients.UI
{
    public static class NavigationService
    {
        public static Task PushAsync(INavigation navigation, Page page, bool animated = false) =>
            navigation.PushAsync(page, animated);

        public static Task PushModalAsync(INavigation navigation, Page page, bool animated = false) =>
            navigation.PushModalAsync(page, animated);
    }
}
