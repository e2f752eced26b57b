// Stands in for a DockPanelSuite theme package (ThemeVS2005 and its kin, which NuGet does not serve
// for DockPanelSuite 3.1.1; the library itself ships no usable theme). A plain theme of the project's
// own: it draws tabs, captions and auto-hide strips in the colours of the DockPanelSkin it is given,
// closes windows from their caption or document strip, and resizes docked windows by their splitters.
namespace WeifenLuo.WinFormsUI.Docking
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Plain theme for the dock panel, painted from a DockPanelSkin.
    /// </summary>
    public class PlainTheme : ThemeBase
    {
        /// <summary>
        /// Initializes a new instance of the PlainTheme class with the default skin.
        /// </summary>
        public PlainTheme()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlainTheme class.
        /// </summary>
        /// <param name="skin">Colours and fonts of tabs and strips; null takes the default skin.</param>
        public PlainTheme(DockPanelSkin skin)
        {
            this.Skin = skin ?? new DockPanelSkin();

            PlainFactory factory = new PlainFactory();
            this.Extender.DockPaneCaptionFactory = factory;
            this.Extender.DockPaneStripFactory = factory;
            this.Extender.AutoHideStripFactory = factory;
            this.Extender.AutoHideWindowFactory = factory;
            this.Extender.DockWindowFactory = factory;
            this.Extender.WindowSplitterControlFactory = factory;
            this.Extender.DockPaneSplitterControlFactory = factory;
            this.Extender.DockOutlineFactory = factory;
            this.Extender.DockIndicatorFactory = factory;
            this.Extender.PaneIndicatorFactory = factory;
            this.Extender.PanelIndicatorFactory = factory;
        }

        #region Painting helpers

        /// <summary>
        /// Fills a rectangle with a tab gradient.
        /// </summary>
        /// <param name="g">Graphics to paint on.</param>
        /// <param name="gradient">Gradient; its start colour is used when it has no end colour.</param>
        /// <param name="rect">Rectangle to fill.</param>
        internal static void FillGradient(Graphics g, DockPanelGradient gradient, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            using (LinearGradientBrush brush = new LinearGradientBrush(rect, gradient.StartColor, gradient.EndColor, gradient.LinearGradientMode))
            {
                g.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// Draws one tab: background, border and text.
        /// </summary>
        /// <param name="g">Graphics to paint on.</param>
        /// <param name="gradient">Tab gradient with its text colour.</param>
        /// <param name="rect">Tab rectangle.</param>
        /// <param name="text">Tab text.</param>
        /// <param name="font">Text font.</param>
        /// <param name="vertical">Whether the text runs downwards.</param>
        internal static void DrawTab(Graphics g, TabGradient gradient, Rectangle rect, string text, Font font, bool vertical)
        {
            FillGradient(g, gradient, rect);
            g.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);

            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(gradient.TextColor))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap | (vertical ? StringFormatFlags.DirectionVertical : 0);
                g.DrawString(text, font, brush, rect, format);
            }
        }

        /// <summary>
        /// Draws a small cross, the close glyph.
        /// </summary>
        /// <param name="g">Graphics to paint on.</param>
        /// <param name="rect">Glyph rectangle.</param>
        /// <param name="color">Glyph colour.</param>
        internal static void DrawCloseGlyph(Graphics g, Rectangle rect, Color color)
        {
            using (Pen pen = new Pen(color, 2))
            {
                rect.Inflate(-3, -3);
                g.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Bottom);
                g.DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Top);
            }
        }

        /// <summary>
        /// Gets the width of a tab holding the text.
        /// </summary>
        /// <param name="text">Tab text.</param>
        /// <param name="font">Text font.</param>
        /// <returns>Width in pixels.</returns>
        internal static int MeasureTab(string text, Font font)
        {
            return TextRenderer.MeasureText(text ?? string.Empty, font).Width + 12;
        }

        #endregion

        #region Factory

        /// <summary>
        /// Creates the parts of the dock panel for this theme.
        /// </summary>
        private class PlainFactory :
            DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory,
            DockPanelExtender.IAutoHideStripFactory,
            DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
            {
                return new PlainDockPaneCaption(pane);
            }

            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new PlainDockPaneStrip(pane);
            }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                return new PlainAutoHideStrip(panel);
            }

            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel)
            {
                return new PlainAutoHideWindow(panel);
            }

            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState)
            {
                return new PlainDockWindow(dockPanel, dockState);
            }

            public SplitterBase CreateSplitterControl(ISplitterHost host)
            {
                return new PlainWindowSplitter(host);
            }

            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane)
            {
                return new DockPane.SplitterControlBase(pane);
            }

            public DockOutlineBase CreateDockOutline()
            {
                return new PlainDockOutline();
            }

            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler)
            {
                return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler);
            }

            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme)
            {
                return new PlainPaneIndicator();
            }

            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme)
            {
                return new PlainPanelIndicator(style);
            }
        }

        #endregion

        #region Dock pane parts

        /// <summary>
        /// Dock window of the theme.
        /// </summary>
        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState)
                : base(dockPanel, dockState)
            {
            }
        }

        /// <summary>
        /// Caption of a tool window pane: its title and a close button.
        /// </summary>
        private class PlainDockPaneCaption : DockPaneCaptionBase
        {
            public PlainDockPaneCaption(DockPane pane)
                : base(pane)
            {
                this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            private DockPaneStripToolWindowGradient Gradient
            {
                get { return this.DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient; }
            }

            private Font TextFont
            {
                get { return this.DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.TextFont ?? Control.DefaultFont; }
            }

            private Rectangle CloseButtonBounds
            {
                get { return new Rectangle(this.Width - this.Height, 1, this.Height - 2, this.Height - 2); }
            }

            private bool CloseButtonShown
            {
                get { return this.DockPane.ActiveContent != null && this.DockPane.ActiveContent.DockHandler.CloseButtonVisible; }
            }

            protected override int MeasureHeight()
            {
                return this.TextFont.Height + 6;
            }

            protected override void OnRefreshChanges()
            {
                this.Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                TabGradient gradient = this.DockPane.IsActivated ? this.Gradient.ActiveCaptionGradient : this.Gradient.InactiveCaptionGradient;
                Rectangle text = new Rectangle(2, 0, this.Width - this.Height - 2, this.Height);
                FillGradient(e.Graphics, gradient, this.ClientRectangle);

                using (StringFormat format = new StringFormat())
                using (SolidBrush brush = new SolidBrush(gradient.TextColor))
                {
                    format.LineAlignment = StringAlignment.Center;
                    format.Trimming = StringTrimming.EllipsisCharacter;
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    e.Graphics.DrawString(this.DockPane.CaptionText, this.TextFont, brush, text, format);
                }

                // Only a close glyph is drawn. The library's VS2005 caption also carries auto-hide
                // and options buttons, so a pane under this theme cannot be pinned or unpinned, or
                // have its options opened, from its caption.
                if (this.CloseButtonShown)
                {
                    DrawCloseGlyph(e.Graphics, this.CloseButtonBounds, gradient.TextColor);
                }
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                // A press on the close button must not start dragging the pane.
                if (!this.CloseButtonShown || !this.CloseButtonBounds.Contains(e.Location))
                {
                    base.OnMouseDown(e);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && this.CloseButtonShown && this.CloseButtonBounds.Contains(e.Location))
                {
                    this.DockPane.CloseActiveContent();
                    return;
                }

                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// Tab strip of a pane: document tabs on top with a close button, tool window tabs below.
        /// </summary>
        private class PlainDockPaneStrip : DockPaneStripBase
        {
            public PlainDockPaneStrip(DockPane pane)
                : base(pane)
            {
                this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            private bool IsDocument
            {
                get { return this.Appearance == DockPane.AppearanceStyle.Document; }
            }

            private DockPaneStripGradient Gradient
            {
                get
                {
                    DockPaneStripSkin skin = this.DockPane.DockPanel.Theme.Skin.DockPaneStripSkin;
                    return this.IsDocument ? skin.DocumentGradient : skin.ToolWindowGradient;
                }
            }

            private Font TextFont
            {
                get { return this.DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.TextFont ?? Control.DefaultFont; }
            }

            private Rectangle CloseButtonBounds
            {
                get { return this.IsDocument ? new Rectangle(this.Width - this.Height, 1, this.Height - 2, this.Height - 2) : Rectangle.Empty; }
            }

            protected override int MeasureHeight()
            {
                // A lone tool window needs no tabs: its caption names it.
                if (!this.IsDocument && this.Tabs.Count <= 1)
                {
                    return 0;
                }

                return this.TextFont.Height + 8;
            }

            /// <summary>
            /// Does nothing here. The library's own themes scroll the document strip so that the
            /// active tab shows. Here, GetTabBounds gives a width of zero to every tab that starts
            /// past the strip's usable width. Such a tab stays out of view, and HitTest never
            /// returns it, because a rectangle of zero width contains no point.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < this.Tabs.Count; i++)
                {
                    if (this.GetTabBounds(this.Tabs[i]).Contains(point))
                    {
                        return i;
                    }
                }

                return -1;
            }

            /// <summary>
            /// The index is ignored: every tab gets the same outline, the pane's whole displaying
            /// rectangle in screen coordinates. The library's VS2005 strip instead joins the shape
            /// of the dragged tab to the pane rectangle.
            /// </summary>
            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(this.DockPane.RectangleToScreen(this.DockPane.DisplayingRectangle));
                return path;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int x = 2;
                int limit = this.Width - this.CloseButtonBounds.Width - 2;
                for (int i = 0; i < this.Tabs.Count; i++)
                {
                    int width = MeasureTab(this.Tabs[i].Content.DockHandler.TabText, this.TextFont);
                    width = Math.Max(0, Math.Min(width, limit - x));
                    if (this.Tabs[i] == tab)
                    {
                        return new Rectangle(x, 2, width, this.Height - 2);
                    }

                    x += width;
                }

                return Rectangle.Empty;
            }

            protected override void OnRefreshChanges()
            {
                this.Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                DockPaneStripGradient gradient = this.Gradient;
                FillGradient(e.Graphics, gradient.DockStripGradient, this.ClientRectangle);

                foreach (Tab tab in this.Tabs)
                {
                    bool active = tab.Content == this.DockPane.ActiveContent;
                    DrawTab(e.Graphics, active ? gradient.ActiveTabGradient : gradient.InactiveTabGradient, this.GetTabBounds(tab), tab.Content.DockHandler.TabText, this.TextFont, false);
                }

                if (this.IsDocument && this.Tabs.Count > 0)
                {
                    DrawCloseGlyph(e.Graphics, this.CloseButtonBounds, SystemColors.ControlText);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);

                if (e.Button == MouseButtons.Left && this.IsDocument && this.CloseButtonBounds.Contains(e.Location))
                {
                    this.DockPane.CloseActiveContent();
                }
            }
        }

        /// <summary>
        /// Tabs of the auto-hidden windows along the edges of the dock panel.
        /// </summary>
        private class PlainAutoHideStrip : AutoHideStripBase
        {
            public PlainAutoHideStrip(DockPanel panel)
                : base(panel)
            {
                this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            private AutoHideStripSkin Skin
            {
                get { return this.DockPanel.Theme.Skin.AutoHideStripSkin; }
            }

            private Font TextFont
            {
                get { return this.Skin.TextFont ?? Control.DefaultFont; }
            }

            protected override int MeasureHeight()
            {
                return this.TextFont.Height + 6;
            }

            protected override IDockContent HitTest(Point point)
            {
                foreach (KeyValuePair<Tab, Rectangle> place in this.LayoutTabs())
                {
                    if (place.Value.Contains(point))
                    {
                        return place.Key.Content;
                    }
                }

                return null;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                foreach (KeyValuePair<Tab, Rectangle> place in this.LayoutTabs())
                {
                    if (place.Key == tab)
                    {
                        return place.Value;
                    }
                }

                return Rectangle.Empty;
            }

            protected override void OnRefreshChanges()
            {
                this.Invalidate();
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                this.Invalidate();
            }

            protected override void OnParentChanged(EventArgs e)
            {
                base.OnParentChanged(e);

                // The strip spans the whole panel and relies on its Region to let the docked
                // windows show through; Mono does not clip child windows by Region, so the strip
                // stays behind its siblings instead.
                if (this.Parent != null)
                {
                    this.Parent.ControlAdded += this.Parent_ControlAdded;
                    this.SendToBack();
                }
            }

            private void Parent_ControlAdded(object sender, ControlEventArgs e)
            {
                if (this.Parent == sender)
                {
                    this.SendToBack();
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                FillGradient(e.Graphics, this.Skin.DockStripGradient, this.ClientRectangle);

                foreach (KeyValuePair<Tab, Rectangle> place in this.LayoutTabs())
                {
                    bool vertical = place.Value.Height > place.Value.Width;
                    DrawTab(e.Graphics, this.Skin.TabGradient, place.Value, place.Key.Content.DockHandler.TabText, this.TextFont, vertical);
                }
            }

            /// <summary>
            /// Places the tabs of every edge, in dock panel coordinates.
            /// </summary>
            /// <returns>Each tab with its rectangle.</returns>
            private List<KeyValuePair<Tab, Rectangle>> LayoutTabs()
            {
                List<KeyValuePair<Tab, Rectangle>> places = new List<KeyValuePair<Tab, Rectangle>>();
                int height = this.MeasureHeight();
                this.LayoutEdge(places, this.PanesTop, new Point(this.RectangleTopLeft.Width, 0), false);
                this.LayoutEdge(places, this.PanesBottom, new Point(this.RectangleBottomLeft.Width, this.Height - height), false);
                this.LayoutEdge(places, this.PanesLeft, new Point(0, this.RectangleTopLeft.Height), true);
                this.LayoutEdge(places, this.PanesRight, new Point(this.Width - height, this.RectangleTopRight.Height), true);
                return places;
            }

            private void LayoutEdge(List<KeyValuePair<Tab, Rectangle>> places, PaneCollection panes, Point start, bool vertical)
            {
                int height = this.MeasureHeight();
                int offset = 0;
                foreach (Pane pane in panes)
                {
                    foreach (Tab tab in pane.AutoHideTabs)
                    {
                        int length = MeasureTab(tab.Content.DockHandler.TabText, this.TextFont);
                        Rectangle rect = vertical ?
                            new Rectangle(start.X, start.Y + offset, height, length) :
                            new Rectangle(start.X + offset, start.Y, length, height);
                        places.Add(new KeyValuePair<Tab, Rectangle>(tab, rect));
                        offset += length + 2;
                    }

                    offset += 8;
                }
            }
        }

        /// <summary>
        /// Window that slides out of the auto-hide strip. The library's base lays out none of its
        /// children, so this puts the splitter on the side facing the panel and gives the active
        /// pane the rest; the other panes wait outside it.
        /// </summary>
        private class PlainAutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public PlainAutoHideWindow(DockPanel dockPanel)
                : base(dockPanel)
            {
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                // The two pixels between pane and splitter and the splitter's side are those
                // that DisplayingRectangle leaves out.
                DockState state = this.DockState;
                this.Padding = new Padding(
                    state == DockState.DockRightAutoHide ? 2 : 0,
                    state == DockState.DockBottomAutoHide ? 2 : 0,
                    state == DockState.DockLeftAutoHide ? 2 : 0,
                    state == DockState.DockTopAutoHide ? 2 : 0);
                this.m_splitter.Dock =
                    state == DockState.DockLeftAutoHide ? DockStyle.Right :
                    state == DockState.DockRightAutoHide ? DockStyle.Left :
                    state == DockState.DockTopAutoHide ? DockStyle.Bottom :
                    state == DockState.DockBottomAutoHide ? DockStyle.Top : DockStyle.None;

                Rectangle shown = this.DisplayingRectangle;
                foreach (Control control in this.Controls)
                {
                    DockPane pane = control as DockPane;
                    if (pane != null)
                    {
                        pane.Bounds = pane == this.ActivePane ? shown : new Rectangle(-shown.Width, shown.Y, shown.Width, shown.Height);
                    }
                }

                base.OnLayout(levent);
            }
        }

        /// <summary>
        /// Splitter between a dock window (or an auto-hide window) and the rest of the panel;
        /// dragging it resizes the window.
        /// </summary>
        private class PlainWindowSplitter : SplitterBase
        {
            private readonly ISplitterHost host;

            private Point dragStart;

            private bool dragging;

            public PlainWindowSplitter(ISplitterHost host)
            {
                this.host = host;
                this.BackColor = SystemColors.Control;
            }

            protected override int SplitterSize
            {
                get
                {
                    Measures measures = this.host.DockPanel.Theme.Measures;
                    return this.host.IsDockWindow ? measures.SplitterSize : measures.AutoHideSplitterSize;
                }
            }

            /// <summary>
            /// Only records where the drag began and captures the mouse. The library's own splitter
            /// shows a splitter outline that follows the mouse during the drag. Here nothing moves
            /// while dragging, and OnMouseUp resizes the window once, by the whole offset, on
            /// release.
            /// </summary>
            protected override void StartDrag()
            {
                this.dragStart = Control.MousePosition;
                this.dragging = true;
                this.Capture = true;
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (!this.dragging)
                {
                    return;
                }

                this.dragging = false;
                this.Capture = false;
                Point end = Control.MousePosition;
                int offset = this.host.IsVertical ? end.X - this.dragStart.X : end.Y - this.dragStart.Y;
                if (offset != 0)
                {
                    this.host.BeginDrag(this.RectangleToScreen(this.ClientRectangle));
                    this.host.MoveSplitter(offset);
                    this.host.EndDrag();
                }
            }
        }

        #endregion

        #region Drag and drop docking

        /// <summary>
        /// Outline of the place a dragged window would dock to; this plain theme draws none.
        /// </summary>
        private class PlainDockOutline : DockOutlineBase
        {
            protected override void OnShow()
            {
            }

            protected override void OnClose()
            {
            }
        }

        /// <summary>
        /// Indicator at an edge of the dock panel: dropping on it docks to that edge.
        /// </summary>
        private class PlainPanelIndicator : Control, DockPanel.IPanelIndicator
        {
            private readonly DockStyle dockStyle;

            public PlainPanelIndicator(DockStyle dockStyle)
            {
                this.dockStyle = dockStyle;
                this.Size = new Size(24, 24);
                this.BackColor = SystemColors.Highlight;
            }

            /// <summary>
            /// Stored but never read by this control, so setting it changes nothing on screen. The
            /// library's panel indicator swaps its image to the active one when Status is set.
            /// </summary>
            public DockStyle Status { get; set; }

            public DockStyle HitTest(Point pt)
            {
                return this.Visible && this.ClientRectangle.Contains(this.PointToClient(pt)) ? this.dockStyle : DockStyle.None;
            }
        }

        /// <summary>
        /// Indicator over a pane: a cross of five squares for its four sides and its middle.
        /// </summary>
        private class PlainPaneIndicator : Control, DockPanel.IPaneIndicator
        {
            private const int Cell = 24;

            private static readonly DockStyle[] Cells =
            {
                DockStyle.None, DockStyle.Top, DockStyle.None,
                DockStyle.Left, DockStyle.Fill, DockStyle.Right,
                DockStyle.None, DockStyle.Bottom, DockStyle.None
            };

            public PlainPaneIndicator()
            {
                this.Size = new Size(Cell * 3, Cell * 3);
                this.BackColor = SystemColors.Highlight;
                this.Region = new Region(this.DisplayingGraphicsPath);
            }

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(new Rectangle(Cell, 0, Cell, Cell * 3));
                    path.AddRectangle(new Rectangle(0, Cell, Cell * 3, Cell));
                    path.FillMode = FillMode.Winding;
                    return path;
                }
            }

            /// <summary>
            /// Stored but never read, so the square under the mouse is not highlighted. The
            /// library's pane indicator picks a different image for each hot side when Status is
            /// set.
            /// </summary>
            public DockStyle Status { get; set; }

            public DockStyle HitTest(Point pt)
            {
                if (!this.Visible)
                {
                    return DockStyle.None;
                }

                Point p = this.PointToClient(pt);
                if (!this.ClientRectangle.Contains(p))
                {
                    return DockStyle.None;
                }

                return Cells[((p.Y / Cell) * 3) + (p.X / Cell)];
            }
        }

        #endregion
    }
}
