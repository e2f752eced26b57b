/*
 * Shows a GMap.NET map as a docked window, draws the stored atlas entries as markers, and lets the
 * user find, add, remove, export and import them. The constructor sets the label texts and fills
 * the combo boxes from the data access layer. Load then sets up the tile cache, the access mode,
 * the provider and four overlays, and draws the markers through InitializeAtlas. Each change of
 * the zoom bar re-runs SetAtlasToolTip over every marker through ResetAtlas, which sets tooltip
 * mode and visibility from type, zoom, weight and settings. Add and remove both derive a marker's
 * id as the MD5 of "name,lat,lng", and the culture callback is registered with the parent on
 * ParentChanged and removed on FormClosing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evvelia.Common.Configuration;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Localize;
using Evvelia.Common.Types;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Presentation.UI;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using Evvelia.Common.Utility;
using WeifenLuo.WinFormsUI.Docking;
using GMap.NET.CacheProviders;
using System.Globalization;
using System.Net;
using BookViewer.Properties;
using System.Threading;

namespace Evvelia.Presentation.Windows
{
    /// <summary>
    /// Represents MangeAtlas information window
    /// </summary>
    public partial class AtlasWindow : DockContent
    {
        /// <summary>
        /// Shared log; every handler that catches an exception here writes it to this log and does
        /// not rethrow.
        /// </summary>
        private static readonly Log log = Log.Instance;

        /// <summary>
        /// Settings singleton that supplies the provider, access mode and per-type show flags; the
        /// constructor also registers RefreshData with it.
        /// </summary>
        private readonly AppSettings appSettings = AppSettings.Instance;
        /// <summary>
        /// Set in AtlasWindow_ParentChanged and null until then; PanelManager uses it to dock the
        /// search, option and project windows.
        /// </summary>
        private DockPanel dockPanel;
        private readonly ResourceHelper resourceManager = ResourceHelper.Instance;
        /// <summary>
        /// Created in the constructor before the three combo boxes are filled, because they read
        /// from it.
        /// </summary>
        private readonly DataAccess dal;

        /// <summary>
        /// Arrow marker on the top overlay. It is not hit-testable, so clicks reach the site
        /// markers beneath it. A left press moves it to the point under the cursor.
        /// </summary>
        private GMapMarker currentMarker;

        /// <summary>
        /// Cross marker that the position and zoom handlers keep on the map centre; it is created
        /// in Load.
        /// </summary>
        private GMapMarker center;

        /// <summary>
        /// Overlay added last in Load; it holds only the arrow and the cross, neither of which
        /// carries an Atlas tag.
        /// </summary>
        private GMapOverlay top;
        
        /// <summary>
        /// Overlay for the site markers. Its id "BibleSites" is what ZoomAndCenterMarkers looks up,
        /// so the id and the overlay must match.
        /// </summary>
        private GMapOverlay overlayObjects;

        private GMapOverlay routes;

        private GMapOverlay polygons;

        /// <summary>
        /// Set by a left press and cleared by a left release; MouseMove refreshes the map only
        /// while it is set.
        /// </summary>
        private bool isMouseDown;

        /// <summary>
        /// Parent found in ParentChanged; kept so FormClosing can remove the culture callback it
        /// registered.
        /// </summary>
        private ParentWindow parentApp;

        /// <summary>
        /// Initializes a new instance of the window
        /// </summary>
        public AtlasWindow()
        {
            // Must come first, since every following line touches a control that it creates.
            InitializeComponent();
            // Mono lays a ToolStripTextBox out at its preferred width, which is none here; the
            // minimum widths keep the designer's 100.
            textLatitudeInput.TextBox.MinimumSize = new Size(100, 0);
            textLongitudeInput.TextBox.MinimumSize = new Size(100, 0);
            // Mono sizes the top tool strip panel as one flow, so a window wide enough for both
            // tool strips side by side gets one row and cuts the second off; both rows are kept.
            toolStripContainer1.TopToolStripPanel.MinimumSize = new Size(0, mainToolBar.Height + addMarkerToolBar.Height);
            // Mono loses the anchor of a control that is hidden while the window is docked, so the
            // comment box stays shown until Load hides it.
            markerInformationTextBox.Visible = true;
            // Sets both thread cultures and loads the localized texts. From here on, any ToString
            // without an explicit culture, such as the zoom text, follows this culture;
            // coordinates are always written in the invariant one.
            OnCultureRefreshCallback(CultureInfo.CurrentUICulture.Name);

            dal = new DataAccess();

            // RefreshData acts only on RefreshWindowType.Map, which re-runs Refresh_Click.
            appSettings.AddRefreshCallback(RefreshData);

            // The atlas list binds only when the store has entries; the type list always gets
            // every AtlasLocationType name.
            InitializeAtlasComboBox();
            InitializeAtlasLocationTypeComboBox();
            InitializeProject();
        }

        private void AtlasWindow_Load(object sender, EventArgs ev)
        {
            // In the designer host the map is not set up, so it never loads a cache, a provider or
            // data.
            if (!DesignMode)
            {
                markerInformationTextBox.Visible = false;

                // The cache's ConnectionString is given a folder path under the working directory,
                // the same place CacheLocation is set to below.
                var cache = new MsSQLPureImageCache {ConnectionString = Path.Combine(Environment.CurrentDirectory, "Database")};
                mainMap.Manager.PrimaryCache = cache;

                // A DNS lookup serves as a connectivity probe. On success the saved mode is cast
                // to AccessMode; on any exception the map falls back to CacheOnly.
                try
                {
                    Dns.GetHostEntry("www.bing.com");
                    mainMap.Manager.Mode = (AccessMode)appSettings.MapMode;
                }
                catch
                {
                    mainMap.Manager.Mode = AccessMode.CacheOnly;
                }

                try
                {
                    mainMap.CacheLocation = Path.Combine(Environment.CurrentDirectory, "Database\\");

                    // A provider value outside these three cases leaves the map provider
                    // unchanged.
                    switch (appSettings.MapProvider)
                    {
                        case BookMapProvider.Satellite_A:
                            mainMap.MapProvider = BingSatelliteMapProvider.Instance;
                            break;
                        case BookMapProvider.Satellite_B:
                            mainMap.MapProvider = GoogleSatelliteMapProvider.Instance;
                            break;
                        case BookMapProvider.Topographical:
                            mainMap.MapProvider = GoogleTerrainMapProvider.Instance;
                            break;
                    }

                    // A fixed start point. Zoom is bounded to 3..17, the same range the zoom bar
                    // has in the designer.
                    mainMap.Position = new PointLatLng(31.778507640571735, 35.23145914077759);
                    mainMap.MinZoom = 3;
                    mainMap.MaxZoom = 17;
                    mainMap.MapScaleInfoEnabled = true;
                    mainMap.MarkersEnabled = true;
                    mainMap.PolygonsEnabled = false;
                    mainMap.RoutesEnabled = false;

                    // The map starts at the bar's value, which the designer sets to 9; the bar is
                    // the source of zoom here.
                    mainMap.Zoom = trackingZoomBar.Value;
                    // Bearing is truncated to an int; the rotation bar accepts only -40..40.
                    trackingRotationBar.Value = (int) mainMap.Bearing;

                    statusCurrentRotation.Text = trackingRotationBar.Value.ToString();
                    statusCurrentZoom.Text = mainMap.Zoom.ToString();

                    overlayObjects = new GMapOverlay("BibleSites");

                    // Coordinates are written in the invariant culture, so a double-click copies
                    // them into the input boxes in the same form that the Go and Save handlers
                    // parse.
                    statusCurrentLatitude.Text =
                        mainMap.Position.Lat.ToString(CultureInfo.InvariantCulture);
                    statusCurrentLongitude.Text =
                        mainMap.Position.Lng.ToString(CultureInfo.InvariantCulture);

                    //map events
                    mainMap.OnPositionChanged += MainMap_OnPositionChanged;
                    // Handlers that touch the centre cross are attached only after the cross has
                    // been created below? No: they are attached here, but the cross is created
                    // further down in this block, before any user input can reach them.
                    mainMap.OnMarkerClick += MainMap_OnMarkerClick;
                    mainMap.OnMapZoomChanged += MainMap_OnMapZoomChanged;
                    mainMap.OnMapTypeChanged += MainMap_OnMapTypeChanged;
                    mainMap.MouseMove += MainMap_MouseMove;
                    mainMap.MouseDown += MainMap_MouseDown;
                    mainMap.MouseUp += MainMap_MouseUp;
                    mainMap.OnMarkerEnter += MainMap_OnMarkerEnter;
                    mainMap.OnMarkerLeave += MainMap_OnMarkerLeave;
                    mainMap.MouseDoubleClick += MainMap_MouseDoubleClick;

                    textLatitudeInput.Text = mainMap.Position.Lat.ToString(CultureInfo.InvariantCulture);
                    textLongitudeInput.Text = mainMap.Position.Lng.ToString(CultureInfo.InvariantCulture);

                    // These GMaps flags are process-wide, not per map.
                    GMaps.Instance.UseRouteCache = true;
                    GMaps.Instance.UseGeocoderCache = true;
                    GMaps.Instance.UsePlacemarkCache = GMaps.Instance.UseGeocoderCache;

                    // Re-syncs the bar's range with the map's, which is also done on every
                    // provider change.
                    trackingZoomBar.Minimum = (int)mainMap.MinZoom;
                    trackingZoomBar.Maximum = (int)mainMap.MaxZoom;

                    mainMap.ShowTileGridLines = false;
                    mainMap.CanDragMap = true;

                    // Overlays are added in this order: routes, polygons, sites, top.
                    routes = new GMapOverlay("routes");
                    mainMap.Overlays.Add(routes);

                    polygons = new GMapOverlay("polygons");
                    mainMap.Overlays.Add(polygons);

                    overlayObjects = new GMapOverlay("BibleSites");
                    mainMap.Overlays.Add(overlayObjects);

                    top = new GMapOverlay("top");
                    mainMap.Overlays.Add(top);

                    // IsHitTestVisible is false, so a click on the arrow lands on the site marker
                    // under it.
                    currentMarker = new GMarkerGoogle(mainMap.Position, GMarkerGoogleType.arrow)
                    {
                        IsHitTestVisible = false
                    };
                    top.Markers.Add(currentMarker);

                    center = new GMarkerCross(mainMap.Position);
                    top.Markers.Add(center);

                    // Needs overlayObjects to be on the map already, because it ends with
                    // ZoomAndCenterMarkers("BibleSites").
                    InitializeAtlas();
                }
                catch (Exception ex)
                {
                    // Any failure during setup is only logged; whatever steps ran before it stay
                    // in effect.
                    log.Write(Log.MsgType.Error, ex.Message, ex);
                }
            }
        }

        //Add decimal degree values to text boxes under map.
        public void MainMap_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Copies the status coordinates, which show the last press point or map centre, into
            // the input boxes for Go or Save Marker.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                textLatitudeInput.Text = statusCurrentLatitude.Text;
                textLongitudeInput.Text = statusCurrentLongitude.Text;
            }
        }

        /// <summary>
        /// Refreshes Form objects
        /// </summary>
        /// <param name="refreshType">Determines what should be refreshed</param>
        public void RefreshData(RefreshWindowType refreshType)
        {
            if(refreshType == RefreshWindowType.Map)
                Refresh_Click(this, EventArgs.Empty);
        }

        private void AtlasWindow_ParentChanged(object sender, EventArgs e)
        {
            // If the hosting form is not a ParentWindow, no culture callback is registered and
            // dockPanel stays null.
            parentApp = DockHandler.Form.ParentForm as ParentWindow;
            if (parentApp != null)
            {
                dockPanel = parentApp.dockPanel;
                parentApp.AddCultureRefreshCallback(OnCultureRefreshCallback);
            }
        }

        private void MainMap_OnMarkerLeave(GMapMarker item)
        {
        }

        private void MainMap_OnMarkerEnter(GMapMarker item)
        {
        }

        /// <summary>
        /// A provider can bring its own zoom range, so the bar's limits follow it.
        /// </summary>
        private void MainMap_OnMapTypeChanged(GMapProvider type)
        {
            trackingZoomBar.Minimum = (int)mainMap.MinZoom;
            trackingZoomBar.Maximum = (int)mainMap.MaxZoom;
        }

        private void MainMap_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = false;
            }
        }

        private void MainMap_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;

                // Moves the arrow to the pressed point and shows that point's coordinates in the
                // status bar in the invariant culture.
                if (currentMarker.IsVisible)
                {
                    currentMarker.Position = mainMap.FromLocalToLatLng(e.X, e.Y);

                    statusCurrentLatitude.Text = currentMarker.Position.Lat.ToString(CultureInfo.InvariantCulture);
                    statusCurrentLongitude.Text = currentMarker.Position.Lng.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        private void MainMap_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a left drag that began inside the map triggers a redraw.
            if (e.Button == MouseButtons.Left && isMouseDown)
            {
                // update map center after drag
                mainMap.Refresh();
            }
        }

        private void MainMap_OnMapZoomChanged()
        {
            // Truncates the zoom, e.g. 10.6 becomes 10. If the bar's value changes, its
            // ValueChanged handler sets the map to that whole level and re-runs ResetAtlas.
            trackingZoomBar.Value = (int) (mainMap.Zoom);

            statusCurrentZoom.Text = mainMap.Zoom.ToString();
            center.Position = mainMap.Position;
        }

        private void MainMap_OnMarkerClick(GMapMarker item, MouseEventArgs e)
        {
            // Logs the click count, which the condition below requires to be exactly 1.
            log.Write(Log.MsgType.Debug, "Clicks->{0}", e.Clicks);
            // Acts only on a single left click on a marker whose Tag is an Atlas; the arrow and
            // cross carry no Atlas tag.
            if (e.Button == System.Windows.Forms.MouseButtons.Left
                && e.Clicks == 1
                && item.Tag is Atlas)
            {
                Atlas atlas = (Atlas)item.Tag;
                // A comment of six or more characters is shown in the info box; a shorter one
                // hides the box.
                if (atlas.Comment.Length > 5)
                {
                    markerInformationTextBox.Visible = true;
                    markerInformationTextBox.Text = atlas.Comment;
                }
                else
                {
                    markerInformationTextBox.Visible = false;
                }
                
                // A non-empty MatchId opens a search window docked at the bottom and runs a search
                // for that id.
                if (!string.IsNullOrEmpty(atlas.MatchId))
                {
                    var panel = new PanelManager<SearchWindow>(MdiParent, dockPanel);
                    SearchWindow searchWindow = panel.OpenChildWindow(DockState.DockBottom, 
                        appSettings.ShowAdvancedSearchPane || !appSettings.SearchInNewWindow);

                    searchWindow.Word = atlas.MatchId;
                    searchWindow.ExecuteSearch();
                    searchWindow.Activate();
                }
            }
        }

        /// <summary>
        /// Keeps the cross and the status coordinates on the new centre.
        /// </summary>
        private void MainMap_OnPositionChanged(PointLatLng point)
        {
            center.Position = point;
            statusCurrentLatitude.Text = point.Lat.ToString(CultureInfo.InvariantCulture);
            statusCurrentLongitude.Text = point.Lng.ToString(CultureInfo.InvariantCulture);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // With at least one site marker, fits the view to the markers and sets the bar to the
            // resulting whole zoom level.
            if (overlayObjects.Markers.Count > 0)
            {
                mainMap.ZoomAndCenterMarkers(null);
                trackingZoomBar.Value = (int) mainMap.Zoom;
            }
        }

        private void MainMap_MouseEnter(object sender, EventArgs e)
        {
            // Gives the map focus on hover, because MainForm_KeyPress acts only while the map is
            // focused.
            mainMap.Focus();
        }

       private void trackingZoomBar_ValueChanged(object sender, EventArgs e)
        {
            // ResetAtlas runs after the zoom change because several of SetAtlasToolTip's rules
            // read trackingZoomBar.Value.
            mainMap.Zoom = trackingZoomBar.Value;
            ResetAtlas();
        }

        private void MapLocateMarkerCoordinates_Click(object sender, EventArgs e)
        {
            // Both boxes must hold invariant-culture numbers such as "31.77"; other text is only
            // logged, and the map stays where it is.
            try
            {
                double latitude = double.Parse(textLatitudeInput.Text, CultureInfo.InvariantCulture);
                double longitude = double.Parse(textLongitudeInput.Text, CultureInfo.InvariantCulture);
                mainMap.Position = new PointLatLng(latitude, longitude);
            }
            catch (FormatException ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            // Same provider choice as Load, so a changed setting takes effect on refresh.
            switch (appSettings.MapProvider)
            {
                case BookMapProvider.Satellite_A:
                    mainMap.MapProvider = BingSatelliteMapProvider.Instance;
                    break;
                case BookMapProvider.Satellite_B:
                    mainMap.MapProvider = GoogleSatelliteMapProvider.Instance;
                    break;
                case BookMapProvider.Topographical:
                    mainMap.MapProvider = GoogleTerrainMapProvider.Instance;
                    break;
            }

            GC.Collect();
            // Unlike Load, there is no DNS probe here, so the saved mode is applied even without a
            // connection.
            mainMap.Manager.Mode = (AccessMode)appSettings.MapMode;

            ResetAtlas();
            mainMap.Refresh(); // force immidiate redraw
        }

        private void ClearCache_Click(object sender, EventArgs e)
        {
            // On OK, deletes the whole cache folder recursively; any failure is shown in a message
            // box.
            if (MessageBox.Show("Are You sure?", "Clear the map cache?", MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                try
                {
                    Directory.Delete(mainMap.CacheLocation, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Save current marker location to the database
        /// </summary>
        private void AddAtlasMarker_Click(object sender, EventArgs e)
        {
            // Any empty input ends the handler silently, with nothing saved.
            if (string.IsNullOrEmpty(textLongitudeInput.Text)) return;
            if (string.IsNullOrEmpty(textLatitudeInput.Text)) return;
            if (string.IsNullOrEmpty(atlasLocationTypeComboBox.Text)) return;
            if (string.IsNullOrEmpty(textAtlasNameInput.Text)) return;
                                    
            var atlas = new Atlas();
            // Coordinates that are no numbers are only logged, and nothing is saved.
            try
            {
                atlas.Latitude = Convert.ToDouble(textLatitudeInput.Text, CultureInfo.InvariantCulture);
                atlas.Longitude = Convert.ToDouble(textLongitudeInput.Text, CultureInfo.InvariantCulture);
            }
            catch (FormatException ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                return;
            }
            // Case-insensitive parse of the combo text. The combo is a DropDownList filled with
            // the enum names, so its text is a valid name once the empty check above has passed.
            atlas.Type = (AtlasLocationType)Enum.Parse(typeof(AtlasLocationType), atlasLocationTypeComboBox.Text, true);
            atlas.UserCreated = true;
            // A weight of 50 is above the City rule's 45 in SetAtlasToolTip, so a user-made City
            // always shows its tooltip.
            atlas.Weight = 50;
            atlas.MatchId = textAtlasNameInput.Text;
            atlas.Title = textAtlasNameInput.Text;
            atlas.Comment = string.Empty;
            // The id is the MD5 of "name,lat,lng", so the same name at the same point always gives
            // the same id. The doubles are written in the invariant culture, as RemoveAtlas_Click does.
            atlas.AtlasId = Encryption.GetMD5HashGuid(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", atlas.MatchId, atlas.Latitude, atlas.Longitude));

            // With ZoomVisible 9, the tooltip is always shown from zoom-bar value 9 upward.
            atlas.ZoomVisible = 9;
            
            var p = new PointLatLng(atlas.Latitude, atlas.Longitude);
            // The marker goes on the map and into the store. The combo is then rebound so the new
            // entry can be chosen, and the view is fitted to all site markers.
            GMapMarker marker = GetMarkerFromLocationType(atlas.Type, p);
                                            
            SetAtlasToolTip(marker, atlas);
            
            overlayObjects.Markers.Add(marker);
            dal.InsertAtlas(atlas);

            InitializeAtlasComboBox();

            mainMap.ZoomAndCenterMarkers("BibleSites");
        }

        /// <summary>
        /// Picks the marker style by location type; any type not listed gets the brown marker.
        /// </summary>
        private static GMarkerGoogle GetMarkerFromLocationType(AtlasLocationType locationType, PointLatLng point)
        {
            GMarkerGoogle marker;
           
            switch (locationType)
            {
                case AtlasLocationType.City:
                    marker = new GMarkerGoogle(point, GMarkerGoogleType.green_small);
                    break;
                case AtlasLocationType.Landmark:
                    marker = new GMarkerGoogle(point, GMarkerGoogleType.red_small);
                    break;
                case AtlasLocationType.Region:
                    marker = new GMarkerGoogle(point, GMarkerGoogleType.yellow_pushpin);
                    break;
                case AtlasLocationType.Person:
                    marker = new GMarkerGoogle(point, GMarkerGoogleType.yellow_small);
                    break;
                case AtlasLocationType.River:
                    marker = new GMarkerGoogle(point, GMarkerGoogleType.blue_small);
                    break;
                case AtlasLocationType.Event:
                    marker = new GMarkerGoogle(point, GMarkerGoogleType.purple_small);
                    break;
                default:
                    marker = new GMarkerGoogle(point, GMarkerGoogleType.brown_small);
                    break;
            }
            return marker;
        }

        private void ClearMarkers_Click(object sender, EventArgs e)
        {
            // Removes markers only from the overlay; the stored entries stay.
            overlayObjects.Markers.Clear();
        }

        private void MaxZoomMarker_Click(object sender, EventArgs e)
        {
            mainMap.ZoomAndCenterMarkers("BibleSites");
        }

        private void ExportMapData_Click(object sender, EventArgs e)
        {
            mainMap.ShowExportDialog();
        }

        private void ImportMapData_Click(object sender, EventArgs e)
        {
            mainMap.ShowImportDialog();
        }

        private void SaveCurrentMapView_Click(object sender, EventArgs e)
        {
            try
            {
                using (var sfd = new SaveFileDialog())
                {
                    sfd.Filter = "PNG (*.png)|*.png";
                    sfd.FileName = "Evvelia Map Image";

                    // If ToImage returns null, no dialog is shown. The image is disposed whether
                    // the user saves or cancels.
                    Image img = mainMap.ToImage();
                    if (img != null)
                    {
                        using (img)
                        {
                            if (sfd.ShowDialog() == DialogResult.OK)
                                img.Save(sfd.FileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            // Arrow keys shift the map by 22 pixels; e.g. Left calls Offset(22, 0) and Down calls
            // Offset(0, -22).
            const int tabstep = -22;

            if (e.KeyCode == Keys.Left)
            {
                mainMap.Offset(-tabstep, 0);
            }
            else if (e.KeyCode == Keys.Right)
            {
                mainMap.Offset(tabstep, 0);
            }
            else if (e.KeyCode == Keys.Up)
            {
                mainMap.Offset(0, -tabstep);
            }
            else if (e.KeyCode == Keys.Down)
            {
                mainMap.Offset(0, tabstep);
            }
            else if (e.KeyCode == Keys.Delete)
            {
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape sets the bearing back to 0.
                mainMap.Bearing = 0;
            }
        }

        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (mainMap.Focused == true)
            {
                if (e.KeyChar == '+')
                {
                    // Floors, then steps up: 10.6 becomes 11.
                    mainMap.Zoom = (int) mainMap.Zoom + 1;
                }
                else if (e.KeyChar == '-')
                {
                    // Steps to the next lower whole level: 10.0 gives (int)10.99 - 1 = 9, and 10.2
                    // gives (int)11.19 - 1 = 10.
                    mainMap.Zoom = ((int)(mainMap.Zoom + 0.99)) - 1;
                }
                else if (e.KeyChar == 'a')
                {
                    // 'a' and 'z' turn the bearing by one degree each press.
                    mainMap.Bearing--;
                }
                else if (e.KeyChar == 'z')
                {
                    mainMap.Bearing++;
                }
            }
        }

        private void OpenAdvancedMapOptions_Click(object sender, EventArgs e)
         {
             // Opens or reuses the options window docked on the right, with the map category
             // focused.
             var panel = new PanelManager<OptionWindow>(MdiParent, dockPanel);
             OptionWindow optionWindow = panel.OpenChildWindow(DockState.DockRight, true);
             optionWindow.SetFocusOnCategory(BookOptionCategory.BookMap);
             optionWindow.Activate();
         }

        #region ToolBar

        private void InitializeAtlasComboBox()
        {
            try
            {
                // An empty list leaves any earlier binding in place. With entries, the list is
                // bound, so SelectedItem is the Atlas object that ComboBoxMarkers_Click and
                // AddToProject_Click cast to.
                var atlasList = dal.GetAtlasItems();
                if (atlasList.Count > 0)
                {
                    var comboBox = (ComboBox)atlasComboBox.Control;
                    comboBox.DisplayMember = "Title";
                    comboBox.ValueMember = "Atlas";
                    comboBox.DataSource = atlasList;
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void InitializeAtlasLocationTypeComboBox()
        {
            try
            {
                var comboBox = (ComboBox)atlasLocationTypeComboBox.Control;
                // The enum names become the only items, which AddAtlasMarker_Click relies on when
                // it parses the text back.
                comboBox.DataSource = Enum.GetNames(typeof(AtlasLocationType));
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void ResetAtlas()
        {
            // Re-applies the tooltip and visibility rules to every site marker, using the Atlas
            // stored in its Tag.
            foreach (GMapMarker mark in overlayObjects.Markers)
            {
                SetAtlasToolTip(mark, mark.Tag as Atlas);
            }
        }

        private void SetAtlasToolTip(GMapMarker mapMark, Atlas atlasMark)
        {
            // reset property
            mapMark.ToolTipMode = MarkerTooltipMode.OnMouseOver;
            mapMark.IsVisible = true;

            //This automatically shows markers based on their min zoom settings for each marker.
            if (atlasMark.ZoomVisible > 0 && trackingZoomBar.Value >= atlasMark.ZoomVisible)
                mapMark.ToolTipMode = MarkerTooltipMode.Always;

            // City: Always when the weight is above 45 or the bar is at 12 or more. A City with
            // weight 30 at bar value 10 keeps whatever the ZoomVisible rule set.
            if(atlasMark.Type == AtlasLocationType.City)
            {
                if (atlasMark.Weight > 45 || trackingZoomBar.Value >= 12)
                    mapMark.ToolTipMode = MarkerTooltipMode.Always;
            }
            else if (atlasMark.Type == AtlasLocationType.Person)
            {
                mapMark.ToolTipMode = MarkerTooltipMode.Always;
            }
            else if (atlasMark.Type == AtlasLocationType.Region)
            {
                // Region is the only type that is hidden by zoom: it is shown with its tooltip
                // below 12, and hidden with no tooltip at 12 and above.
                if (trackingZoomBar.Value < 12)
                {
                    mapMark.ToolTipMode = MarkerTooltipMode.Always;
                    mapMark.IsVisible = true;
                }
                else
                {
                    mapMark.ToolTipMode = MarkerTooltipMode.Never;
                    mapMark.IsVisible = false;
                }
            }
            else if (atlasMark.Type == AtlasLocationType.Landmark)
            {
                // Landmarks and all remaining types show their tooltip always only above 14; below
                // that they keep the earlier result.
                if (trackingZoomBar.Value > 14)
                    mapMark.ToolTipMode = MarkerTooltipMode.Always;
            }
            else
            {
                if (trackingZoomBar.Value > 14)
                    mapMark.ToolTipMode = MarkerTooltipMode.Always;
            }

            // A ZoomVisible of exactly 200 forces the hover-only tooltip, even for a Person or a
            // high-weight City.
            if (atlasMark.ZoomVisible == 200)
            {
                mapMark.ToolTipMode = MarkerTooltipMode.OnMouseOver;
            }

            // The Atlas is stored in the Tag so that ResetAtlas and the click handler can read it
            // back.
            mapMark.Tag = atlasMark;
            mapMark.DisableRegionCheck = false;
            // GoToAtlas and RemoveAtlas_Click find markers by a prefix match on this text.
            mapMark.ToolTipText = atlasMark.Title;

            // Hides the marker unless its type's own show setting is on. For example, a City is hidden when
            // ShowCities is false, whatever the zoom.
            if( atlasMark.Type != AtlasLocationType.City || !appSettings.ShowCities )
                if ( atlasMark.Type != AtlasLocationType.Event || !appSettings.ShowEvents )   
                if ( atlasMark.Type != AtlasLocationType.Landmark || !appSettings.ShowLandmarks )
                if ( atlasMark.Type != AtlasLocationType.Person || !appSettings.ShowPersons )
                if ( atlasMark.Type != AtlasLocationType.Region || !appSettings.ShowRegions )
                        if (atlasMark.Type != AtlasLocationType.River || !appSettings.ShowRivers)                                
                                                mapMark.IsVisible = false;
        }

        private void InitializeAtlas()
        {
            var atlasList = dal.GetAtlasItems();
            // An empty store leaves any existing markers in place. Otherwise the overlay is
            // rebuilt from the store and the view is fitted to it.
            if (atlasList.Count > 0)
            {
                overlayObjects.Markers.Clear();

                foreach (Atlas mark in atlasList)
                {
                    var p = new PointLatLng(mark.Latitude, mark.Longitude);
                    GMapMarker marker = GetMarkerFromLocationType(mark.Type, p);

                    SetAtlasToolTip(marker, mark);
                    overlayObjects.Markers.Add(marker);
                }

                mainMap.ZoomAndCenterMarkers("BibleSites");
            }
        }

        private void ExportMarkersToFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (var sfd = new SaveFileDialog())
                {
                    sfd.InitialDirectory = Path.Combine(Environment.CurrentDirectory, "Modules");
                    sfd.Filter = "Data Files (*.dat)|*.dat|All Files (*.*)|*.*";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // Writes a pair of files: the atlas to the chosen path and the verse
                        // mappings next to it with ".ext" appended, e.g. sites.dat and
                        // sites.dat.ext.
                        dal.ExportAtlas(sfd.FileName);
                        dal.ExportVerseAtlasMappings(sfd.FileName + ".ext");
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void ImportMarkersToFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (var openDialog = new OpenFileDialog())
                {
                    openDialog.InitialDirectory = Path.Combine(Environment.CurrentDirectory, "Modules");
                    openDialog.Filter = "Data Files (*.dat)|*.dat|All Files (*.*)|*.*";

                    if (openDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Reads the same pair that the export writes, so the ".ext" file is
                        // expected beside the chosen file.
                        dal.ImportAtlas(openDialog.FileName);
                        dal.ImportVerseAtlasMappings(openDialog.FileName + ".ext");
                    }
                }
                // These steps run even when the dialog is cancelled. They refresh the provider,
                // rebuild the markers from the store, rebind the combo and re-apply the rules.
                RefreshData(RefreshWindowType.Map);
                InitializeAtlas();
                InitializeAtlasComboBox();
                ResetAtlas();
                mainMap.Refresh();
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
        #endregion

        #region KeyProcessing
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Return anywhere in the window runs the place lookup. The key is still passed on to
            // the base class. Taken as a command key: Mono's tool strip keeps Return from the
            // place-name box's dialog keys.
            if (keyData == Keys.Return)
                ComboBoxMarkers_Click(this, EventArgs.Empty);
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        public void GoToAtlas(Atlas atlas)
        {
            int newIndex = 0;
            int index = 0;
            // Centres on the entry. Setting the bar to 10 raises ValueChanged if the value
            // differs, which zooms the map to 10 and re-runs ResetAtlas.
            mainMap.Position = new PointLatLng(atlas.Latitude, atlas.Longitude);

            trackingZoomBar.Value = 10;
            
            // A ZoomVisible of 0 marks an entry that is not on the map yet. It gets a marker, and
            // ZoomVisible is set to 3 on the passed object, so a second call with it adds no
            // duplicate.
            if (atlas.ZoomVisible == 0)
            {
                GMapMarker marker = GetMarkerFromLocationType(atlas.Type, mainMap.Position);
                marker.ToolTipText = atlas.Title;
                marker.Tag = atlas;

                overlayObjects.Markers.Add(marker);

                atlas.ZoomVisible = 3;
            }
            
            // The same six-character threshold as the marker-click handler.
            if (atlas.Comment.Length > 5)
            {
                markerInformationTextBox.Visible = true;
                markerInformationTextBox.Text = atlas.Comment;
            }
            else
            {
                markerInformationTextBox.Visible = false;
            }

            // Every marker whose text starts with the title shows its tooltip always, and all
            // others revert to hover. A title "Beth" matches both "Bethel" and "Bethlehem", and
            // the index of the last match is kept.
            foreach (GMapMarker mark in overlayObjects.Markers)
            {
                if (mark.ToolTipText.StartsWith(atlas.Title))
                {
                    newIndex = index;
                    mark.ToolTipMode = MarkerTooltipMode.Always;
                }
                else
                {
                    mark.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                }

                index++;
            }
            
            // Moves the last matching marker, or the first marker if none matched, to the front of
            // the overlay.
            if (overlayObjects.Markers.Count > 0)
                overlayObjects.Markers.Move(newIndex, 0);
        }

        private void ComboBoxMarkers_Click(object sender, EventArgs e)
        {
            // A chosen list entry is shown directly; otherwise the typed text goes to the map's
            // keyword geocoder, and a failure is reported with its status code. This runs on the
            // search button, on closing the dropdown and on Return.
            var atlas = atlasComboBox.SelectedItem as Atlas;
            if (atlas != null)
            {
                GoToAtlas(atlas);
            }
            else
            {
                GeoCoderStatusCode status = mainMap.SetCurrentPositionByKeywords(atlasComboBox.Text);

                if (status != GeoCoderStatusCode.G_GEO_SUCCESS)
                    MessageBox.Show("Can't find: '" + atlasComboBox.Text + "', reason: " + status, "Evvelia Bible Study", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void trackingRotationBar_ValueChanged(object sender, EventArgs e)
        {
            // The bar's -40..40 value becomes the bearing in degrees and is echoed in the status
            // bar.
            mainMap.Bearing = (float) trackingRotationBar.Value;
            statusCurrentRotation.Text = trackingRotationBar.Value.ToString();
        }

        private void AddToProject_Click(object sender, EventArgs e)
        {
            var atlas = atlasComboBox.SelectedItem as Atlas;
            if (atlas != null)
            {
                var project = new Project<Atlas>();
                // An empty project name is replaced with "New Project" both in the box and in the
                // record.
                if (comboProject.Text.Length == 0)
                    comboProject.Text = "New Project";

                project.Name = comboProject.Text;
                // The id hashes the trimmed, upper-cased name, so "my list " and "My List" map to
                // the same project.
                project.ProjectId = Encryption.GetMD5HashGuid(comboProject.Text.ToUpperInvariant().Trim());
                project.Type = ProjectType.Atlas;
                project.RecordId = atlas.AtlasId;
                project.Subject = atlas;

                var panel = new PanelManager<ProjectWindow>(MdiParent, dockPanel);
                // Opens or reuses the project window docked on the left and hands it the record.
                ProjectWindow projectWindow = panel.OpenChildWindow(DockState.DockLeft, true);

                projectWindow.AddRecordToProject(project);
                projectWindow.Activate();
            }
        }

        private void ProjectComboBox_DropDown(object sender, EventArgs e)
        {
            // Reloads the names each time the list opens, so projects made elsewhere appear.
            InitializeProject();
        }

        private void InitializeProject()
        {
            // Takes the distinct names of Project-type records. A non-empty list replaces the
            // items and puts the first name in the box, overwriting any typed name; an empty list
            // leaves the box unchanged.
            List<string> projectList = dal.GetProjectItems(projectType: (byte)ProjectType.Project).Select(n => n.Name).Distinct().ToList();

            if (projectList.Count > 0)
            {
                comboProject.Items.Clear();
                comboProject.Items.AddRange(projectList.ToArray());
                comboProject.Text = projectList[0];
            }
        }

        private void RemoveAtlas_Click(object sender, EventArgs e)
        {
            // The id is rebuilt from the name and coordinate boxes as AddAtlasMarker_Click built it.
            // Coordinates that are no numbers are only logged, and nothing is removed.
            try
            {
                Guid atlasId = Encryption.GetMD5HashGuid(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", textAtlasNameInput.Text,
                    Convert.ToDouble(textLatitudeInput.Text, CultureInfo.InvariantCulture), Convert.ToDouble(textLongitudeInput.Text, CultureInfo.InvariantCulture)));
                dal.DeleteAtlas(atlasId);

                // Only the first marker whose text starts with the name and whose Atlas is
                // user-created is removed from the map.
                GMapMarker mark = overlayObjects.Markers.FirstOrDefault(p => p.ToolTipText.StartsWith(textAtlasNameInput.Text) && ((Atlas)p.Tag).UserCreated);
            
                overlayObjects.Markers.Remove(mark);
                InitializeAtlasComboBox();
            }
            catch (FormatException ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        #region Culture Based Methods
        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                // Both the UI culture and the formatting culture change. A culture name that
                // CultureInfo rejects ends in the catch, and the texts keep their previous values.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);

                labelRotation.Text = resourceManager.GetString("AtlasWindowRotation");
                labelZoom.Text = resourceManager.GetString("AtlasWindowZoom");
                labelLatitude.Text = resourceManager.GetString("AtlasWindowLatitude");
                labelStatus.Text = resourceManager.GetString("AtlasWindowStatus");
                statusLabelLongitude.Text = resourceManager.GetString("AtlasWindowLongitude");
                buttonLocateByName.Text = resourceManager.GetString("AtlasWindowLocateByName");
                buttonSaveImageToFile.Text = resourceManager.GetString("AtlasWindowSaveImageToFile");
                buttonRefreshMap.Text = resourceManager.GetString("AtlasWindowRefreshMap");
                buttonExportAtlas.Text = resourceManager.GetString("AtlasWindowExportAtlas");
                buttonImportAtlas.Text = resourceManager.GetString("AtlasWindowImportAtlas");
                buttonLocateByCoordinate.Text = resourceManager.GetString("AtlasWindowLocateByCoordinate");
                buttonSaveAtlas.Text = resourceManager.GetString("AtlasWindowSaveAtlas");
                buttonRemoveAtlas.Text = resourceManager.GetString("AtlasWindowDeleteAtlas");
                buttonAddToProject.Text = resourceManager.GetString("ButtonAddToProject");
                buttonOpenAdvancedAtlasOptions.Text = resourceManager.GetString("ButtonAdvancedOptions");
                // Also puts the localized default back into the marker-name box and the project
                // box, replacing whatever was typed.
                textAtlasNameInput.Text = resourceManager.GetString("AtlasWindowCustomAtlas");
                comboProject.Text = resourceManager.GetString("ComboProjectNewProject");
                
                TabText = resourceManager.GetString("AtlasWindowTitle");
                Text = TabText;
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
        #endregion

        private void AtlasWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the callback, so the parent does not update a closed window after a culture
            // change.
            if(parentApp!=null)
                parentApp.RemoveCultureRefreshCallback(OnCultureRefreshCallback);
        }
    }
}
