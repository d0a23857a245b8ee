// Stand-in for Refractored.XamForms.PullToRefresh's PullToRefreshLayout: a pull runs RefreshCommand.
using System.Windows.Input;
using Xamarin.Forms;

namespace Refractored.XamForms.PullToRefresh
{
    /// <summary>
    /// Nothing in this stub reacts to a pull or runs RefreshCommand; the library runs
    /// RefreshCommand when the user pulls down.
    /// </summary>
    public class PullToRefreshLayout : ContentView
    {
        public bool IsPullToRefreshEnabled { get; set; }
        public ICommand RefreshCommand { get; set; }
        public bool IsRefreshing { get; set; }
        public Color RefreshColor { get; set; }
    }
}
