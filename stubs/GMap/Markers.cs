// Stand-in for GMap.NET.WindowsForms (GMap.NET): the overlay and marker types that the atlas uses, drawn
// as plain shapes by the stand-in map control.
namespace GMap.NET.WindowsForms
{
    using System.Collections.ObjectModel;
    using System.Drawing;

    /// <summary>
    /// When a marker shows its tooltip text.
    /// </summary>
    public enum MarkerTooltipMode
    {
        OnMouseOver,
        Never,
        Always
    }

    /// <summary>
    /// A layer of markers on the map, drawn in the order of the map's overlays.
    /// </summary>
    public class GMapOverlay
    {
        #region Constructor
        /// <summary>
        /// Initializes a new overlay.
        /// </summary>
        /// <param name="id">The id by which the map finds it (ZoomAndCenterMarkers).</param>
        public GMapOverlay(string id)
        {
            this.Id = id;
            this.Markers = new ObservableCollection<GMapMarker>();
            this.Markers.CollectionChanged += (sender, e) =>
            {
                if (e.NewItems != null)
                {
                    foreach (GMapMarker marker in e.NewItems)
                    {
                        marker.Overlay = this;
                    }
                }

                this.Invalidate();
            };
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the id of the overlay.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the markers of the overlay.
        /// </summary>
        public ObservableCollection<GMapMarker> Markers { get; private set; }

        /// <summary>
        /// Gets or sets the map the overlay was added to.
        /// </summary>
        internal GMapControl Control { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Redraws the map the overlay lies on.
        /// </summary>
        internal void Invalidate()
        {
            if (this.Control != null)
            {
                this.Control.Invalidate();
            }
        }
        #endregion
    }

    /// <summary>
    /// A marker at a point of the map.
    /// </summary>
    public abstract class GMapMarker
    {
        #region Instance variables
        private PointLatLng position;
        private bool isVisible = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new marker.
        /// </summary>
        /// <param name="pos">Where the marker stands.</param>
        protected GMapMarker(PointLatLng pos)
        {
            this.position = pos;
            this.IsHitTestVisible = true;
            this.ToolTipMode = MarkerTooltipMode.OnMouseOver;
            this.Size = new Size(12, 20);
            this.Offset = new Point(-6, -20);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets where the marker stands.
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
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the marker is drawn.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                this.isVisible = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the marker takes clicks and raises enter and leave.
        /// </summary>
        public bool IsHitTestVisible { get; set; }

        /// <summary>
        /// Gets or sets any object the caller ties to the marker.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Gets or sets when the tooltip text is shown.
        /// </summary>
        public MarkerTooltipMode ToolTipMode { get; set; }

        /// <summary>
        /// Gets or sets the tooltip text.
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the marker is drawn even outside the visible area.
        /// </summary>
        public bool DisableRegionCheck { get; set; }

        /// <summary>
        /// Gets a value indicating whether the pointer is over the marker.
        /// </summary>
        public bool IsMouseOver { get; internal set; }

        /// <summary>
        /// Gets or sets the size of the marker's shape in pixels.
        /// </summary>
        protected Size Size { get; set; }

        /// <summary>
        /// Gets or sets where the shape's top left corner lies from the marker's point.
        /// </summary>
        protected Point Offset { get; set; }

        /// <summary>
        /// Gets or sets the overlay that holds the marker.
        /// </summary>
        internal GMapOverlay Overlay { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Draws the marker's shape.
        /// </summary>
        /// <param name="g">Where to draw.</param>
        /// <param name="local">The marker's point on the control.</param>
        public abstract void OnRender(Graphics g, Point local);

        /// <summary>
        /// The area the marker covers on the control.
        /// </summary>
        /// <param name="local">The marker's point on the control.</param>
        /// <returns>The area.</returns>
        internal Rectangle GetArea(Point local)
        {
            return new Rectangle(local.X + this.Offset.X, local.Y + this.Offset.Y, this.Size.Width, this.Size.Height);
        }

        private void Invalidate()
        {
            if (this.Overlay != null)
            {
                this.Overlay.Invalidate();
            }
        }
        #endregion
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// The shapes and colours of GMarkerGoogle.
    /// </summary>
    public enum GMarkerGoogleType
    {
        arrow,
        green_small,
        red_small,
        yellow_pushpin,
        yellow_small,
        blue_small,
        purple_small,
        brown_small
    }

    /// <summary>
    /// A pin in one of a few colours, or an arrow, whose tip lies on the marker's point.
    /// </summary>
    public class GMarkerGoogle : GMapMarker
    {
        #region Instance variables
        private readonly GMarkerGoogleType type;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new marker.
        /// </summary>
        /// <param name="p">Where the marker stands.</param>
        /// <param name="type">Its shape and colour.</param>
        public GMarkerGoogle(PointLatLng p, GMarkerGoogleType type)
            : base(p)
        {
            this.type = type;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Draws the pin or the arrow.
        /// </summary>
        /// <param name="g">Where to draw.</param>
        /// <param name="local">The marker's point on the control.</param>
        public override void OnRender(Graphics g, Point local)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (this.type == GMarkerGoogleType.arrow)
            {
                Point[] arrow = { local, new Point(local.X - 6, local.Y - 14), new Point(local.X, local.Y - 10), new Point(local.X + 6, local.Y - 14) };
                g.FillPolygon(Brushes.Black, arrow);
                return;
            }

            using (SolidBrush brush = new SolidBrush(this.GetColor()))
            {
                Rectangle head = new Rectangle(local.X - 6, local.Y - 20, 12, 12);
                Point[] tip = { new Point(local.X - 4, local.Y - 10), new Point(local.X + 4, local.Y - 10), local };
                g.FillPolygon(brush, tip);
                g.FillEllipse(brush, head);
                g.DrawEllipse(Pens.Black, head);
                if (this.type == GMarkerGoogleType.yellow_pushpin)
                {
                    g.DrawLine(Pens.Black, local.X, local.Y - 8, local.X, local.Y);
                }
            }
        }

        private Color GetColor()
        {
            switch (this.type)
            {
                case GMarkerGoogleType.green_small:
                    return Color.LimeGreen;
                case GMarkerGoogleType.red_small:
                    return Color.Red;
                case GMarkerGoogleType.yellow_pushpin:
                case GMarkerGoogleType.yellow_small:
                    return Color.Gold;
                case GMarkerGoogleType.blue_small:
                    return Color.RoyalBlue;
                case GMarkerGoogleType.purple_small:
                    return Color.MediumPurple;
                default:
                    return Color.SaddleBrown;
            }
        }
        #endregion
    }

    /// <summary>
    /// A red cross centred on the marker's point; it takes no clicks.
    /// </summary>
    public class GMarkerCross : GMapMarker
    {
        #region Constructor
        /// <summary>
        /// Initializes a new cross.
        /// </summary>
        /// <param name="p">Where the cross stands.</param>
        public GMarkerCross(PointLatLng p)
            : base(p)
        {
            this.IsHitTestVisible = false;
            this.Size = new Size(14, 14);
            this.Offset = new Point(-7, -7);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Draws the cross.
        /// </summary>
        /// <param name="g">Where to draw.</param>
        /// <param name="local">The cross's point on the control.</param>
        public override void OnRender(Graphics g, Point local)
        {
            g.DrawLine(Pens.Red, local.X - 7, local.Y, local.X + 7, local.Y);
            g.DrawLine(Pens.Red, local.X, local.Y - 7, local.X, local.Y + 7);
        }
        #endregion
    }
}
