/*
 * Shows a map for one pavilion: the constructor reads the pavilion number from the model, and
 * Initialize uses it as an index into a list of web map item addresses, then loads that web map
 * into the page's map view.
 */
using Xamarin.Forms.Xaml;
using Esri.ArcGISRuntime.Data;
using Esri.ArcGISRuntime.Mapping;
using System;


namespace Conference.Clients.UI.Pages.Pabellones
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MapaPabellonesPage
    {
        ServiceFeatureTable _featureTable;
        FeatureLayer _featureLayer;
        public int pabellon;

        public MapaPabellonesPage(PabellonesModel pab)
        {
            // Must run first, because it creates MyMapView from the XAML, and Initialize assigns
            // to that view.
            InitializeComponent ();
            pabellon = pab.Pab;
            Title = "Lugar del pabellón";
            Initialize(pabellon);
        }
        private String[] itemURLs = new String[]
            {
                "http://www.arcgis.com/home/webmap/viewer.html?webmap=10fe2614e8494b4b9c213a2343dc32e2",
                "http://www.arcgis.com/home/webmap/viewer.html?webmap=10fe2614e8494b4b9c213a2343dc32e2",
                "http://www.arcgis.com/home/webmap/viewer.html?webmap=10fe2614e8494b4b9c213a2343dc32e2",
                "http://www.arcgis.com/home/webmap/viewer.html?webmap=10fe2614e8494b4b9c213a2343dc32e2",
                "http://www.arcgis.com/home/webmap/viewer.html?webmap=10fe2614e8494b4b9c213a2343dc32e2",
                "http://www.arcgis.com/home/webmap/viewer.html?webmap=10fe2614e8494b4b9c213a2343dc32e2"
            };

        /// <summary>
        /// n is used directly as an array index, so only 0 to 5 are valid; for example, a Pab of 6
        /// throws IndexOutOfRangeException.
        /// </summary>
        private void Initialize(int n)
        {
            // Create new Map from the web map item
            Map myMap = new Map(new Uri(itemURLs[n]));
            MyMapView.Map = myMap;
        }
    }
}
