/*
 * Code-behind for a compiled-XAML Xamarin.Forms content view with no behaviour beyond loading its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conference.Clients.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloorMapCell : ContentView
    {
        public FloorMapCell()
        {
            InitializeComponent();
        }
    }
}
