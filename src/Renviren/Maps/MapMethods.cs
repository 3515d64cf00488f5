/*
 * Points a GMap control at Google Maps, centers it on the given coordinates at zoom 10, and marks
 * the spot with a red marker.
 */
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms;
using GMap.NET;

namespace Renviren.Maps
{
    public class MapMethods
    {
        public static void InitializeMap(GMapControl gmap, double Latitude, double Longitude)
        {            
            gmap.MapProvider = GMapProviders.GoogleMap;
            // Tiles come from the server and are kept in the local cache.
            GMaps.Instance.Mode = AccessMode.ServerAndCache;

            gmap.Position = new PointLatLng(Latitude, Longitude);
            // The designer fixes both limits at 2, so they are widened before Zoom is set to 10.
            gmap.MinZoom = 0;
            gmap.MaxZoom = 24;
            gmap.Zoom = 10;
            gmap.ShowCenter = false;

            GMapOverlay markers = new GMapOverlay("markers");
            GMarkerGoogle marker = new GMarkerGoogle(new PointLatLng(Latitude, Longitude), GMarkerGoogleType.red_dot);
            markers.Markers.Add(marker);
            // Added on every call, so repeated calls stack overlays.
            gmap.Overlays.Add(markers);
        }
    }
}
