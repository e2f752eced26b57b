// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's Chart throws
// NotImplementedException). Only the members SearchWindow and its designer call are here; the
// chart draws the points bound through DataSource/DataBind as simple labelled bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    #region Enumerations

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    [Flags]
    public enum AreaAlignmentOrientations { None = 0, Vertical = 1, Horizontal = 2, All = 3 }

    public enum IntervalAutoMode { FixedCount, VariableCount }

    [Flags]
    public enum LabelAutoFitStyles
    {
        None = 0, IncreaseFont = 1, DecreaseFont = 2, StaggeredLabels = 4, LabelsAngleStep30 = 8,
        LabelsAngleStep45 = 16, LabelsAngleStep90 = 32, WordWrap = 64
    }

    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }

    public enum GradientStyle { None, LeftRight, TopBottom, Center, DiagonalLeft, DiagonalRight, HorizontalCenter, VerticalCenter }

    public enum Docking { Top, Right, Bottom, Left }

    public enum ChartColorPalette { None, Bright, Grayscale, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate, Fire, SeaGreen, BrightPastel }

    public enum LabelOutsidePlotAreaStyle { Yes, No, Partial }

    public enum SeriesChartType { Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100, Column, StackedColumn, StackedColumn100, Area, Pie }

    #endregion

    #region Elements

    /// <summary>A named collection whose items are also found by name.</summary>
    public class NamedCollection<T> : Collection<T> where T : class
    {
        private readonly Func<T, string> nameOf;

        internal NamedCollection(Func<T, string> nameOf)
        {
            this.nameOf = nameOf;
        }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                {
                    if (this.nameOf(item) == name)
                    {
                        return item;
                    }
                }

                throw new ArgumentException("No element named " + name, "name");
            }
        }
    }

    public class Area3DStyle
    {
        public int Inclination { get; set; }
        public bool Enable3D { get; set; }
    }

    public class LabelStyle
    {
        public int Angle { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class Grid
    {
        public double Interval { get; set; }
        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class Axis
    {
        public Axis()
        {
            this.LabelStyle = new LabelStyle();
            this.MajorGrid = new Grid();
            this.MinorGrid = new Grid();
        }

        public IntervalAutoMode IntervalAutoMode { get; set; }
        public bool IsLabelAutoFit { get; set; }
        public int LabelAutoFitMaxFontSize { get; set; }
        public int LabelAutoFitMinFontSize { get; set; }
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public LabelStyle LabelStyle { get; private set; }
        public ChartDashStyle LineDashStyle { get; set; }
        public Grid MajorGrid { get; private set; }
        public Grid MinorGrid { get; private set; }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            this.Area3DStyle = new Area3DStyle();
            this.AxisX = new Axis();
            this.AxisY = new Axis();
        }

        public string Name { get; set; }
        public AreaAlignmentOrientations AlignmentOrientation { get; set; }
        public Area3DStyle Area3DStyle { get; private set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Color BackColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
        public StringAlignment Alignment { get; set; }
        public Docking Docking { get; set; }
    }

    public class DataPointCustomProperties
    {
        public bool IsVisibleInLegend { get; set; }
    }

    public class SmartLabelStyle
    {
        public bool Enabled { get; set; }
        public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; }
        public bool IsOverlappedHidden { get; set; }
    }

    /// <summary>One bound point: its label (X) and value (Y).</summary>
    public class DataPoint
    {
        public string AxisLabel { get; set; }
        /// <summary>
        /// Only one Y value is kept per point, where the library's DataPoint has an XValue and a
        /// YValues array.
        /// </summary>
        public double YValue { get; set; }
    }

    public class Series
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();

        public Series()
        {
            this.EmptyPointStyle = new DataPointCustomProperties();
            this.SmartLabelStyle = new SmartLabelStyle();
            this.Points = new List<DataPoint>();
            this.IsVisibleInLegend = true;
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public Color Color { get; set; }
        public string CustomProperties { get; set; }
        public DataPointCustomProperties EmptyPointStyle { get; private set; }
        public Font Font { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public bool IsVisibleInLegend { get; set; }
        public bool IsXValueIndexed { get; set; }
        public Color LabelForeColor { get; set; }
        public ChartColorPalette Palette { get; set; }
        public SmartLabelStyle SmartLabelStyle { get; private set; }
        public SeriesChartType ChartType { get; set; }
        public string XValueMember { get; set; }
        public string YValueMembers { get; set; }
        public List<DataPoint> Points { get; private set; }

        /// <summary>
        /// Values set here go into a private dictionary that neither the CustomProperties string
        /// nor painting reads. In the library, the indexer and CustomProperties share one set of
        /// attributes, and those attributes change how the series is drawn.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string value;
                return this.customProperties.TryGetValue(name, out value) ? value : null;
            }

            set
            {
                this.customProperties[name] = value;
            }
        }
    }

    #endregion

    /// <summary>
    /// A chart that draws each series' bound points as bars, with the value above each bar and
    /// the X label under it.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            this.ChartAreas = new NamedCollection<ChartArea>(a => a.Name);
            this.Legends = new NamedCollection<Legend>(l => l.Name);
            this.Series = new NamedCollection<Series>(s => s.Name);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public NamedCollection<ChartArea> ChartAreas { get; private set; }
        public NamedCollection<Legend> Legends { get; private set; }
        public NamedCollection<Series> Series { get; private set; }
        public Color BackSecondaryColor { get; set; }
        public Color BorderlineColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }
        public object DataSource { get; set; }

        /// <summary>
        /// Reads each series' XValueMember and YValueMembers from the items of DataSource into
        /// its points. A null DataSource empties the series.
        /// </summary>
        public void DataBind()
        {
            foreach (Series series in this.Series)
            {
                series.Points.Clear();
                IEnumerable items = this.DataSource as IEnumerable;
                if (items == null || string.IsNullOrEmpty(series.YValueMembers))
                {
                    continue;
                }

                foreach (object item in items)
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                    PropertyDescriptor x = string.IsNullOrEmpty(series.XValueMember) ? null : properties.Find(series.XValueMember, false);
                    // YValueMembers is looked up as a single property name. A comma-separated
                    // list, which the library splits into several Y values, finds no property
                    // here, so every point gets 0.
                    PropertyDescriptor y = properties.Find(series.YValueMembers, false);
                    DataPoint point = new DataPoint();
                    point.AxisLabel = x == null ? string.Empty : Convert.ToString(x.GetValue(item), CultureInfo.CurrentCulture);
                    point.YValue = y == null ? 0 : Convert.ToDouble(y.GetValue(item), CultureInfo.InvariantCulture);
                    series.Points.Add(point);
                }
            }

            this.Invalidate();
        }

        /// <summary>
        /// Clears the points when DataSource has been set to null, then repaints.
        /// </summary>
        public override void Refresh()
        {
            if (this.DataSource == null)
            {
                foreach (Series series in this.Series)
                {
                    series.Points.Clear();
                }
            }

            base.Refresh();
        }

        /// <summary>
        /// BeginInit and EndInit are empty here, so settings made between them take effect at once;
        /// the library's Chart holds back its updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Painting ignores ChartType, legends, axes, grids, 3D styles, palettes and every series
        /// after the first, drawing only the first series as vertical bars. The library draws each
        /// series in its own chart type and chart area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle bounds = this.ClientRectangle;
            using (Brush back = new SolidBrush(this.ChartAreas.Count > 0 && !this.ChartAreas[0].BackColor.IsEmpty ? this.ChartAreas[0].BackColor : this.BackColor))
            {
                g.FillRectangle(back, bounds);
            }

            if (!this.BorderlineColor.IsEmpty)
            {
                using (Pen border = new Pen(this.BorderlineColor))
                {
                    g.DrawRectangle(border, 0, 0, bounds.Width - 1, bounds.Height - 1);
                }
            }

            if (this.Series.Count == 0 || this.Series[0].Points.Count == 0)
            {
                return;
            }

            Series series = this.Series[0];
            Font font = series.Font ?? this.Font;
            double max = 0;
            float labelWidth = 0;
            foreach (DataPoint point in series.Points)
            {
                max = Math.Max(max, point.YValue);
                labelWidth = Math.Max(labelWidth, g.MeasureString(point.AxisLabel, font).Width);
            }

            int labelHeight = (int)Math.Ceiling(Math.Min(labelWidth, bounds.Height / 2f)) + 4;
            Rectangle plot = new Rectangle(bounds.Left + 8, bounds.Top + font.Height + 6, bounds.Width - 16, bounds.Height - labelHeight - font.Height - 10);
            // When no value is above zero nothing beyond the background is drawn here, where the
            // library still draws its axes and any bars below zero.
            if (plot.Width <= 0 || plot.Height <= 0 || max <= 0)
            {
                return;
            }

            float slot = (float)plot.Width / series.Points.Count;
            float barWidth = Math.Max(1f, slot * 0.6f);
            Color barColor = series.Color.IsEmpty ? Color.SteelBlue : series.Color;
            using (Brush bar = new SolidBrush(barColor))
            using (Brush label = new SolidBrush(series.LabelForeColor.IsEmpty ? this.ForeColor : series.LabelForeColor))
            using (Brush text = new SolidBrush(this.ForeColor))
            {
                g.DrawLine(Pens.DarkGray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    float height = (float)(point.YValue / max * plot.Height);
                    float x = plot.Left + i * slot + (slot - barWidth) / 2;
                    g.FillRectangle(bar, x, plot.Bottom - height, barWidth, height);

                    if (series.IsValueShownAsLabel)
                    {
                        string value = point.YValue.ToString(CultureInfo.CurrentCulture);
                        SizeF size = g.MeasureString(value, font);
                        g.DrawString(value, font, label, x + (barWidth - size.Width) / 2, plot.Bottom - height - size.Height);
                    }

                    // The X label is written downwards under its bar.
                    g.TranslateTransform(x + (barWidth + font.Height) / 2, plot.Bottom + 2);
                    g.RotateTransform(90);
                    g.DrawString(point.AxisLabel, font, text, new RectangleF(0, 0, labelHeight, font.Height + 2));
                    g.ResetTransform();
                }
            }
        }
    }
}
