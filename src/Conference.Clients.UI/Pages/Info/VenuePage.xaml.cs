using System;
using Esri.ArcGISRuntime.Data;
using Esri.ArcGISRuntime.Mapping;
using Esri.ArcGISRuntime.Xamarin.Forms;
using Xamarin.Forms;

namespace Conference.Clients.UI
{
	public partial class VenuePage : ContentPage
	{
		ServiceFeatureTable _featureTable;
		FeatureLayer _featureLayer;

        /// <summary>
        /// Only the first entry is read, by Initialize, to build the map.
        /// </summary>
        string[] itemURLs = new string[] { "http://www.arcgis.com/home/webmap/viewer.html?webmap=10fe2614e8494b4b9c213a2343dc32e2" };

		public VenuePage()
		{
			// Must run before Initialize, because it creates MyMapView from the XAML, and
			// Initialize then assigns the map to it.
			InitializeComponent ();
			Title = "Lugar de encuentro";
			Initialize();
		}

		private void Initialize()
		{
            // The Map is built from a web map item address, so its content comes from that item
            // rather than from layers added in code.
            Map myMap = new Map(new Uri(itemURLs[0]));
			MyMapView.Map = myMap;

		}
	}
}
