// Stand-in for Esri.ArcGISRuntime: a map keeps the address of its web map; the map view shows it.
// The ArcGIS renderer can't run here, so nothing is drawn.
using System;

namespace Esri.ArcGISRuntime.Mapping
{
    public class Map
    {
        public Map(Uri webMapUri) { Uri = webMapUri; }
        public Uri Uri { get; }
    }

    public class FeatureLayer { }
}

namespace Esri.ArcGISRuntime.Data
{
    public class ServiceFeatureTable { }
}

namespace Esri.ArcGISRuntime.Xamarin.Forms
{
    public class MapView : global::Xamarin.Forms.View
    {
        public Mapping.Map Map { get; set; }
    }
}
