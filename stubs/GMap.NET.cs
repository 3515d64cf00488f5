// Stand-in for GMap.NET, which no registry here serves and which renders map tiles from a server.
// This control fetches no tiles: it paints its EmptyTileColor and each overlay's markers as red
// dots, placed from their latitude and longitude relative to Position at Zoom (Web Mercator), so
// a marker at Position sits in the middle.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng) { Lat = lat; Lng = lng; }
        public double Lat { get; }
        public double Lng { get; }
    }

    public enum AccessMode { ServerAndCache }

    public enum MouseWheelZoomType { MousePositionAndCenter }

    public class GMaps
    {
        public static readonly GMaps Instance = new GMaps();
        public AccessMode Mode { get; set; }
    }
}

namespace GMap.NET.MapProviders
{
    public class GMapProvider { }

    public static class GMapProviders
    {
        public static readonly GMapProvider GoogleMap = new GMapProvider();
    }
}

namespace GMap.NET.WindowsForms
{
    public enum HelperLineOptions { DontShow }

    public enum ScaleModes { Integer }

    public abstract class GMapMarker
    {
        protected GMapMarker(PointLatLng position) { Position = position; }
        public PointLatLng Position { get; }
    }

    public class GMapOverlay
    {
        /// <summary>
        /// The id is dropped here, unlike GMap.NET, where it becomes the overlay's Id.
        /// </summary>
        public GMapOverlay(string id) { }
        public List<GMapMarker> Markers { get; } = new List<GMapMarker>();
    }

    public class GMapControl : UserControl
    {
        private PointLatLng position;
        private double zoom;

        public float Bearing { get; set; }
        public bool CanDragMap { get; set; }
        public Color EmptyTileColor { get; set; } = Color.Navy;
        public bool GrayScaleMode { get; set; }
        public HelperLineOptions HelperLineOption { get; set; }
        public int LevelsKeepInMemmory { get; set; }
        public GMapProvider MapProvider { get; set; }
        public bool MarkersEnabled { get; set; } = true;
        public int MaxZoom { get; set; } = 17;
        public int MinZoom { get; set; }
        public bool MouseWheelZoomEnabled { get; set; }
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool NegativeMode { get; set; }
        public List<GMapOverlay> Overlays { get; } = new List<GMapOverlay>();
        public bool PolygonsEnabled { get; set; }
        public int RetryLoadTile { get; set; }
        public bool RoutesEnabled { get; set; }
        public ScaleModes ScaleMode { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        public bool ShowCenter { get; set; }
        public bool ShowTileGridLines { get; set; }

        public PointLatLng Position
        {
            get { return position; }
            set { position = value; Invalidate(); }
        }

        /// <summary>Kept within MinZoom and MaxZoom.</summary>
        public double Zoom
        {
            get { return zoom; }
            set { zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value)); Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(EmptyTileColor);
            if (!MarkersEnabled) return;
            PointF center = WorldPixel(position);
            foreach (GMapOverlay overlay in Overlays)
            {
                foreach (GMapMarker marker in overlay.Markers)
                {
                    PointF p = WorldPixel(marker.Position);
                    float x = p.X - center.X + Width / 2f, y = p.Y - center.Y + Height / 2f;
                    e.Graphics.FillEllipse(Brushes.Red, x - 6, y - 6, 12, 12);
                }
            }
        }

        /// <summary>Web Mercator: the point's pixel in a world 256 * 2^Zoom pixels wide.</summary>
        private PointF WorldPixel(PointLatLng p)
        {
            double size = 256 * Math.Pow(2, zoom);
            double sin = Math.Sin(p.Lat * Math.PI / 180);
            return new PointF((float)((p.Lng + 180) / 360 * size),
                (float)((0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * size));
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    public enum GMarkerGoogleType { red_dot }

    public class GMarkerGoogle : GMapMarker
    {
        /// <summary>
        /// The type is ignored here, unlike GMap.NET, which picks the marker's image from it; this
        /// control paints every marker as the same red dot.
        /// </summary>
        public GMarkerGoogle(PointLatLng p, GMarkerGoogleType type) : base(p) { }
    }
}
