/*
 * A NavigationPage that adds nothing; root becomes its first page.
 */
using Xamarin.Forms;

namespace Conference.Clients.UI
{
    public class ConferenceNavigationPage : NavigationPage
    {
        public ConferenceNavigationPage(Page root) : base(root)
        {
        }
    }
}
