/*
 * Defines a menu row type and the list of about rows. Both rows share one Command, which casts its
 * parameter to string and opens it through Device.OpenUri.
 */
using System;
using System.Windows.Input;
using MvvmHelpers;
using Xamarin.Forms;

namespace Conference.Clients.Portable
{
    public class MenuItem
    {
        public string Name { get; set; }
        public string Subtitle { get; set; }
        public ICommand Command { get; set; }
        public string Parameter { get; set; }
    }

    // The "Acerca de la app" rows of SettingsPage; each opens its address.
    public class SettingsViewModel
    {
        public SettingsViewModel()
        {
            // Each row's Parameter must be an absolute address: a null parameter or a relative one
            // makes the Uri constructor throw.
            var open = new Command(address => Device.OpenUri(new Uri((string)address)));
            AboutItems.AddRange(new[]
            {
                new MenuItem { Name = "Sitio oficial", Subtitle = "drariria.example", Command = open, Parameter = "https://drariria.example" },
                new MenuItem { Name = "Cómo llegar", Subtitle = "Mapa del lugar de encuentro", Command = open,
                    Parameter = "http://www.arcgis.com/home/webmap/viewer.html?webmap=10fe2614e8494b4b9c213a2343dc32e2" }
            });
        }

        public ObservableRangeCollection<MenuItem> AboutItems { get; } = new ObservableRangeCollection<MenuItem>();
    }
}
