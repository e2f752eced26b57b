// Stand-in for GMap.NET.WindowsForms.GMapControl (GMap.NET): a map control that draws a plain background with a
// grid of degrees (equirectangular projection around Position at Zoom), the markers of its overlays at their
// positions and their tooltips, and raises the marker click, enter and leave events by hit test. No tiles are
// fetched; the geocoder is asked over HTTP through the system's proxy setting (the local server).
namespace GMap.NET
{
    using GMap.NET.MapProviders;

    /// <summary>
    /// The map centre moved.
    /// </summary>
    /// <param name="point">The new centre.</param>
    public delegate void PositionChanged(PointLatLng point);

    /// <summary>
    /// The zoom changed.
    /// </summary>
    public delegate void MapZoomChanged();

    /// <summary>
    /// The map provider changed.
    /// </summary>
    /// <param name="type">The new provider.</param>
    public delegate void MapTypeChanged(GMapProvider type);
}

namespace GMap.NET.WindowsForms
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;
    using GMap.NET.MapProviders;

    /// <summary>
    /// A marker was clicked.
    /// </summary>
    /// <param name="item">The marker.</param>
    /// <param name="e">The click.</param>
    public delegate void MarkerClick(GMapMarker item, MouseEventArgs e);

    /// <summary>
    /// The pointer came over a marker.
    /// </summary>
    /// <param name="item">The marker.</param>
    public delegate void MarkerEnter(GMapMarker item);

    /// <summary>
    /// The pointer left a marker.
    /// </summary>
    /// <param name="item">The marker.</param>
    public delegate void MarkerLeave(GMapMarker item);

    /// <summary>
    /// The map control.
    /// </summary>
    public class GMapControl : UserControl
    {
        #region Instance variables
        /// <summary>
        /// The geocoder's address: the keywords and ".txt" are appended; the answer is "lat,lng".
        /// </summary>
        private const string GeocoderAddress = "http://geocoder.gmap.example/geocode/";

        private PointLatLng position;
        private double zoom;
        private GMapProvider mapProvider;
        private GMapMarker markerUnderMouse;
        private Point dragStart;
        private PointLatLng dragStartPosition;
        private bool isDragging;
        private bool zoomAndCenterPending;
        private string pendingOverlayId;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new map.
        /// </summary>
        public GMapControl()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.MarkersEnabled = true;
            this.CanDragMap = true;
            this.MinZoom = 2;
            this.MaxZoom = 17;
            this.Overlays = new ObservableCollection<GMapOverlay>();
            this.Overlays.CollectionChanged += (sender, e) =>
            {
                if (e.NewItems != null)
                {
                    foreach (GMapOverlay overlay in e.NewItems)
                    {
                        overlay.Control = this;
                    }
                }

                this.Invalidate();
            };
        }
        #endregion

        #region Events
        /// <summary>
        /// The map centre moved.
        /// </summary>
        public event PositionChanged OnPositionChanged;

        /// <summary>
        /// A marker was clicked.
        /// </summary>
        public event MarkerClick OnMarkerClick;

        /// <summary>
        /// The zoom changed.
        /// </summary>
        public event MapZoomChanged OnMapZoomChanged;

        /// <summary>
        /// The map provider changed.
        /// </summary>
        public event MapTypeChanged OnMapTypeChanged;

        /// <summary>
        /// The pointer came over a marker.
        /// </summary>
        public event MarkerEnter OnMarkerEnter;

        /// <summary>
        /// The pointer left a marker.
        /// </summary>
        public event MarkerLeave OnMarkerLeave;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the process-wide map settings.
        /// </summary>
        public GMaps Manager
        {
            get
            {
                return GMaps.Instance;
            }
        }

        /// <summary>
        /// Gets or sets the folder of the tile cache (kept; the stand-in stores no tiles).
        /// </summary>
        public string CacheLocation { get; set; }

        /// <summary>
        /// Gets or sets the map provider; its name is shown on the map.
        /// </summary>
        public GMapProvider MapProvider
        {
            get
            {
                return this.mapProvider;
            }

            set
            {
                if (this.mapProvider != value)
                {
                    this.mapProvider = value;
                    this.Invalidate();
                    if (this.OnMapTypeChanged != null)
                    {
                        this.OnMapTypeChanged(value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the map centre.
        /// </summary>
        public PointLatLng Position
        {
            get
            {
                return this.position;
            }

            set
            {
                this.position = value;
                this.zoomAndCenterPending = false;
                this.Invalidate();
                if (this.OnPositionChanged != null)
                {
                    this.OnPositionChanged(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the least zoom.
        /// </summary>
        public int MinZoom { get; set; }

        /// <summary>
        /// Gets or sets the greatest zoom.
        /// </summary>
        public int MaxZoom { get; set; }

        /// <summary>
        /// Gets or sets the zoom, kept within MinZoom..MaxZoom. At zoom z the world is 256 * 2^z pixels wide.
        /// </summary>
        public double Zoom
        {
            get
            {
                return this.zoom;
            }

            set
            {
                double newZoom = Math.Max(this.MinZoom, Math.Min(this.MaxZoom, value));
                if (newZoom != this.zoom)
                {
                    this.zoom = newZoom;
                    this.Invalidate();
                    if (this.OnMapZoomChanged != null)
                    {
                        this.OnMapZoomChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the rotation in degrees (kept; the stand-in draws north up).
        /// </summary>
        public float Bearing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the scale is shown (kept).
        /// </summary>
        public bool MapScaleInfoEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether markers are drawn.
        /// </summary>
        public bool MarkersEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether polygons are drawn (kept; none are used).
        /// </summary>
        public bool PolygonsEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether routes are drawn (kept; none are used).
        /// </summary>
        public bool RoutesEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether tile borders are drawn (kept).
        /// </summary>
        public bool ShowTileGridLines { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the map moves with a left drag.
        /// </summary>
        public bool CanDragMap { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether tiles are grey (kept).
        /// </summary>
        public bool GrayScaleMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether tiles are inverted (kept).
        /// </summary>
        public bool NegativeMode { get; set; }

        /// <summary>
        /// Gets or sets how many zoom levels of tiles stay in memory (kept).
        /// </summary>
        public int LevelsKeepInMemmory { get; set; }

        /// <summary>
        /// Gets or sets how often a tile load is retried (kept).
        /// </summary>
        public int RetryLoadTile { get; set; }

        /// <summary>
        /// Gets or sets how the mouse wheel zooms.
        /// </summary>
        public MouseWheelZoomType MouseWheelZoomType { get; set; }

        /// <summary>
        /// Gets the overlays, drawn in this order.
        /// </summary>
        public ObservableCollection<GMapOverlay> Overlays { get; private set; }

        /// <summary>
        /// Gets the pixels per degree at the current zoom.
        /// </summary>
        private double PixelsPerDegree
        {
            get
            {
                return 256d * Math.Pow(2d, this.zoom) / 360d;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The map point under a point of the control.
        /// </summary>
        /// <param name="x">Left, in pixels.</param>
        /// <param name="y">Top, in pixels.</param>
        /// <returns>The map point.</returns>
        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            return new PointLatLng(
                this.position.Lat - ((y - (this.Height / 2d)) / this.PixelsPerDegree),
                this.position.Lng + ((x - (this.Width / 2d)) / this.PixelsPerDegree));
        }

        /// <summary>
        /// The point of the control where a map point lies.
        /// </summary>
        /// <param name="point">The map point.</param>
        /// <returns>The point of the control.</returns>
        public Point FromLatLngToLocal(PointLatLng point)
        {
            return new Point(
                (int)Math.Round((this.Width / 2d) + ((point.Lng - this.position.Lng) * this.PixelsPerDegree)),
                (int)Math.Round((this.Height / 2d) - ((point.Lat - this.position.Lat) * this.PixelsPerDegree)));
        }

        /// <summary>
        /// Centres the map on the visible markers of an overlay, at the greatest zoom that shows them all.
        /// Asked while the control has no room yet (a docked window being laid out), it is done again once
        /// the control has its size, unless the map was moved in between.
        /// </summary>
        /// <param name="overlayId">The overlay's id, or null for all overlays.</param>
        /// <returns>true when there was a marker to show.</returns>
        public bool ZoomAndCenterMarkers(string overlayId)
        {
            var markers = this.Overlays.Where(o => overlayId == null || o.Id == overlayId)
                .SelectMany(o => o.Markers).Where(m => m.IsVisible).ToList();
            if (markers.Count == 0)
            {
                return false;
            }

            double top = markers.Max(m => m.Position.Lat);
            double bottom = markers.Min(m => m.Position.Lat);
            double left = markers.Min(m => m.Position.Lng);
            double right = markers.Max(m => m.Position.Lng);

            int fit = this.MaxZoom;
            while (fit > this.MinZoom
                && ((right - left) * 256d * Math.Pow(2d, fit) / 360d > this.Width - 40
                    || (top - bottom) * 256d * Math.Pow(2d, fit) / 360d > this.Height - 40))
            {
                fit--;
            }

            this.Zoom = fit;
            this.Position = new PointLatLng((top + bottom) / 2d, (left + right) / 2d);
            this.zoomAndCenterPending = this.Width < 64 || this.Height < 64;
            this.pendingOverlayId = overlayId;
            return true;
        }

        /// <summary>
        /// Moves the map content by pixels.
        /// </summary>
        /// <param name="x">To the right.</param>
        /// <param name="y">Down.</param>
        public void Offset(int x, int y)
        {
            this.Position = this.FromLocalToLatLng((this.Width / 2) - x, (this.Height / 2) - y);
        }

        /// <summary>
        /// Asks the geocoder for a place and centres the map on it.
        /// </summary>
        /// <param name="keys">The place's name.</param>
        /// <returns>The geocoder's answer.</returns>
        public GeoCoderStatusCode SetCurrentPositionByKeywords(string keys)
        {
            string answer;
            try
            {
                using (WebClient client = new WebClient())
                {
                    answer = client.DownloadString(GeocoderAddress + Uri.EscapeDataString(keys.Trim().ToLowerInvariant()) + ".txt");
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                return response != null && response.StatusCode == HttpStatusCode.NotFound
                    ? GeoCoderStatusCode.G_GEO_UNKNOWN_ADDRESS
                    : GeoCoderStatusCode.G_GEO_SERVER_ERROR;
            }

            string[] parts = answer.Trim().Split(',');
            double lat, lng;
            if (parts.Length != 2
                || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lng))
            {
                return GeoCoderStatusCode.G_GEO_UNKNOWN_ADDRESS;
            }

            this.Position = new PointLatLng(lat, lng);
            return GeoCoderStatusCode.G_GEO_SUCCESS;
        }

        /// <summary>
        /// The map as a picture.
        /// </summary>
        /// <returns>The picture, or null when the control has no size.</returns>
        public Image ToImage()
        {
            if (this.Width <= 0 || this.Height <= 0)
            {
                return null;
            }

            Bitmap image = new Bitmap(this.Width, this.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                this.Render(g);
            }

            return image;
        }

        /// <summary>
        /// Exports the tile cache to a file. The stand-in stores no tiles, so only the dialog is shown.
        /// </summary>
        /// <returns>true when a file was chosen.</returns>
        public bool ShowExportDialog()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "GMap.NET DB files (*.gmdb)|*.gmdb";
                return dialog.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Imports a tile cache file. The stand-in stores no tiles, so only the dialog is shown.
        /// </summary>
        /// <returns>true when a file was chosen.</returns>
        public bool ShowImportDialog()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "GMap.NET DB files (*.gmdb)|*.gmdb";
                return dialog.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Draws the map.
        /// </summary>
        /// <param name="e">The paint arguments.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.Render(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// Does a zoom and centre that was asked for before the control had its size.
        /// </summary>
        /// <param name="e">The arguments.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.zoomAndCenterPending && this.Width >= 64 && this.Height >= 64)
            {
                this.ZoomAndCenterMarkers(this.pendingOverlayId);
            }
        }

        /// <summary>
        /// Starts a drag of the map.
        /// </summary>
        /// <param name="e">The mouse arguments.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.dragStart = e.Location;
            this.dragStartPosition = this.position;
            this.isDragging = false;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Drags the map with the left button down, else raises marker enter and leave.
        /// </summary>
        /// <param name="e">The mouse arguments.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.CanDragMap
                && (this.isDragging || Math.Abs(e.X - this.dragStart.X) + Math.Abs(e.Y - this.dragStart.Y) > 3))
            {
                this.isDragging = true;
                this.Position = new PointLatLng(
                    this.dragStartPosition.Lat + ((e.Y - this.dragStart.Y) / this.PixelsPerDegree),
                    this.dragStartPosition.Lng - ((e.X - this.dragStart.X) / this.PixelsPerDegree));
            }
            else if (e.Button == MouseButtons.None)
            {
                this.SetMarkerUnderMouse(this.HitTest(e.Location));
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Raises the marker click for a marker under the pointer, unless the map was dragged.
        /// </summary>
        /// <param name="e">The mouse arguments.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            GMapMarker marker = this.isDragging ? null : this.HitTest(e.Location);
            if (marker != null && this.OnMarkerClick != null)
            {
                this.OnMarkerClick(marker, e);
            }

            base.OnMouseClick(e);
        }

        /// <summary>
        /// Raises marker leave when the pointer leaves the map.
        /// </summary>
        /// <param name="e">The arguments.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.SetMarkerUnderMouse(null);
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Zooms in or out by one level.
        /// </summary>
        /// <param name="e">The mouse arguments.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (this.MouseWheelZoomType == MouseWheelZoomType.MousePositionAndCenter)
            {
                this.Position = this.FromLocalToLatLng(e.X, e.Y);
            }

            this.Zoom = (int)this.Zoom + (e.Delta > 0 ? 1 : -1);
            base.OnMouseWheel(e);
        }

        private void Render(Graphics g)
        {
            g.Clear(Color.FromArgb(214, 226, 206));

            // A grid of degrees, about a hundred pixels apart.
            double[] steps = { 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1, 2, 5, 10, 20, 30 };
            double step = steps.FirstOrDefault(s => s * this.PixelsPerDegree >= 100);
            step = step == 0 ? 30 : step;
            PointLatLng topLeft = this.FromLocalToLatLng(0, 0);
            PointLatLng bottomRight = this.FromLocalToLatLng(this.Width, this.Height);
            using (Pen grid = new Pen(Color.FromArgb(170, 190, 160)))
            using (Font font = new Font(FontFamily.GenericSansSerif, 7f))
            {
                for (double lng = Math.Ceiling(topLeft.Lng / step) * step; lng <= bottomRight.Lng; lng += step)
                {
                    int x = this.FromLatLngToLocal(new PointLatLng(0, lng)).X;
                    g.DrawLine(grid, x, 0, x, this.Height);
                    g.DrawString(lng.ToString("0.##", CultureInfo.InvariantCulture), font, Brushes.DimGray, x + 2, 2);
                }

                for (double lat = Math.Ceiling(bottomRight.Lat / step) * step; lat <= topLeft.Lat; lat += step)
                {
                    int y = this.FromLatLngToLocal(new PointLatLng(lat, 0)).Y;
                    g.DrawLine(grid, 0, y, this.Width, y);
                    g.DrawString(lat.ToString("0.##", CultureInfo.InvariantCulture), font, Brushes.DimGray, 2, y + 2);
                }

                if (this.mapProvider != null)
                {
                    g.DrawString(this.mapProvider.Name, font, Brushes.DimGray, 2, this.Height - 14);
                }
            }

            if (!this.MarkersEnabled)
            {
                return;
            }

            var shown = this.Overlays.SelectMany(o => o.Markers).Where(m => m.IsVisible).ToList();
            foreach (GMapMarker marker in shown)
            {
                marker.OnRender(g, this.FromLatLngToLocal(marker.Position));
            }

            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                foreach (GMapMarker marker in shown.Where(m => !string.IsNullOrEmpty(m.ToolTipText)
                    && (m.ToolTipMode == MarkerTooltipMode.Always || (m.ToolTipMode == MarkerTooltipMode.OnMouseOver && m.IsMouseOver))))
                {
                    Point local = this.FromLatLngToLocal(marker.Position);
                    SizeF size = g.MeasureString(marker.ToolTipText, font);
                    Rectangle box = new Rectangle(local.X + 8, local.Y - 20, (int)size.Width + 6, (int)size.Height + 4);
                    g.FillRectangle(Brushes.White, box);
                    g.DrawRectangle(Pens.DimGray, box);
                    g.DrawString(marker.ToolTipText, font, Brushes.Black, box.X + 3, box.Y + 2);
                }
            }
        }

        private GMapMarker HitTest(Point point)
        {
            if (!this.MarkersEnabled)
            {
                return null;
            }

            return this.Overlays.SelectMany(o => o.Markers).Reverse()
                .FirstOrDefault(m => m.IsVisible && m.IsHitTestVisible && m.GetArea(this.FromLatLngToLocal(m.Position)).Contains(point));
        }

        private void SetMarkerUnderMouse(GMapMarker marker)
        {
            if (marker == this.markerUnderMouse)
            {
                return;
            }

            GMapMarker left = this.markerUnderMouse;
            this.markerUnderMouse = marker;
            if (left != null)
            {
                left.IsMouseOver = false;
                if (this.OnMarkerLeave != null)
                {
                    this.OnMarkerLeave(left);
                }
            }

            if (marker != null)
            {
                marker.IsMouseOver = true;
                if (this.OnMarkerEnter != null)
                {
                    this.OnMarkerEnter(marker);
                }
            }

            this.Invalidate();
        }
        #endregion
    }
}
