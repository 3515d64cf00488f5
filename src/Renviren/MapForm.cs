/*
 * Shows one location on a map in a form without a control box. The constructor only stores the
 * coordinates, and Load centers the map control in the window. The map stays empty until
 * VisibleButton hands the control and coordinates to MapMethods.InitializeMap, which sets the
 * provider, position, zoom and marker.
 */
using System;
using System.Drawing;
using Renviren.Maps;

namespace Renviren
{
    public partial class MapForm : MetroFramework.Forms.MetroForm
    {
        private double Longitude;
        private double Latitude;

        /// <summary>
        /// MainForm and LogForm both pass (Latitude, Longitude).
        /// </summary>
        public MapForm(double _latitude, double _longitude)
        {
            InitializeComponent();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ControlBox = false;
            // Hides the center cross before any map is loaded.
            gmap.ShowCenter = false;
            Longitude = _longitude;
            Latitude = _latitude;
        }

        /// <summary>
        /// Centers the control. With the designer's 1332x753 client area and 894x681 map, it moves
        /// to ((1332-894)/2, (753-681)/2) = (219, 36).
        /// </summary>
        private void MapForm_Resize(object sender, EventArgs e)
        {
            if (gmap != null)
            {
                gmap.Location = new Point(
                    (this.ClientSize.Width - gmap.Width) / 2,
                    (this.ClientSize.Height - gmap.Height) / 2);
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void VisibleButton_Click(object sender, EventArgs e)
        {
            // Each click runs the full setup again and adds another marker overlay.
            MapMethods.InitializeMap(gmap, Latitude, Longitude);
        }

        private void MapForm_Load(object sender, EventArgs e)
        {
            // Null arguments are fine because the handler does not read them.
            MapForm_Resize(null, null);
        }
    }
}
