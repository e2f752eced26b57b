namespace Evvelia.Presentation.Windows
{
    partial class AtlasWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AtlasWindow));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labelRotation = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusCurrentRotation = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelZoom = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusCurrentZoom = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelLatitude = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusCurrentLatitude = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelLongitude = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusCurrentLongitude = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusCurrent = new System.Windows.Forms.ToolStripStatusLabel();
            this.trackingZoomBar = new System.Windows.Forms.TrackBar();
            this.mainToolBar = new System.Windows.Forms.ToolStrip();
            this.atlasComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.buttonLocateByName = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonSaveImageToFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.comboProject = new System.Windows.Forms.ToolStripComboBox();
            this.buttonAddToProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonRefreshMap = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenAdvancedAtlasOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonExportAtlas = new System.Windows.Forms.ToolStripButton();
            this.buttonImportAtlas = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mainMap = new GMap.NET.WindowsForms.GMapControl();
            this.trackingRotationBar = new System.Windows.Forms.TrackBar();
            this.addMarkerToolBar = new System.Windows.Forms.ToolStrip();
            this.textLatitudeInput = new System.Windows.Forms.ToolStripTextBox();
            this.textLongitudeInput = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonLocateByCoordinate = new System.Windows.Forms.ToolStripButton();
            this.atlasLocationTypeComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.textAtlasNameInput = new System.Windows.Forms.ToolStripTextBox();
            this.buttonSaveAtlas = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonRemoveAtlas = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.markerInformationTextBox = new System.Windows.Forms.TextBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackingZoomBar)).BeginInit();
            this.mainToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackingRotationBar)).BeginInit();
            this.addMarkerToolBar.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelRotation,
            this.statusCurrentRotation,
            this.labelZoom,
            this.statusCurrentZoom,
            this.labelLatitude,
            this.statusCurrentLatitude,
            this.statusLabelLongitude,
            this.statusCurrentLongitude,
            this.labelStatus,
            this.toolStripStatusCurrent});
            this.statusStrip1.Location = new System.Drawing.Point(0, 336);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(750, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 1;
            // 
            // labelRotation
            // 
            this.labelRotation.Name = "labelRotation";
            this.labelRotation.Size = new System.Drawing.Size(55, 17);
            this.labelRotation.Text = "Rotation:";
            // 
            // statusCurrentRotation
            // 
            this.statusCurrentRotation.Name = "statusCurrentRotation";
            this.statusCurrentRotation.Size = new System.Drawing.Size(13, 17);
            this.statusCurrentRotation.Text = "0";
            // 
            // labelZoom
            // 
            this.labelZoom.Name = "labelZoom";
            this.labelZoom.Size = new System.Drawing.Size(42, 17);
            this.labelZoom.Text = "Zoom:";
            // 
            // statusCurrentZoom
            // 
            this.statusCurrentZoom.Name = "statusCurrentZoom";
            this.statusCurrentZoom.Size = new System.Drawing.Size(19, 17);
            this.statusCurrentZoom.Text = "10";
            // 
            // labelLatitude
            // 
            this.labelLatitude.Name = "labelLatitude";
            this.labelLatitude.Size = new System.Drawing.Size(26, 17);
            this.labelLatitude.Text = "Lat:";
            // 
            // statusCurrentLatitude
            // 
            this.statusCurrentLatitude.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusCurrentLatitude.Name = "statusCurrentLatitude";
            this.statusCurrentLatitude.Size = new System.Drawing.Size(13, 17);
            this.statusCurrentLatitude.Text = "0";
            // 
            // statusLabelLongitude
            // 
            this.statusLabelLongitude.Name = "statusLabelLongitude";
            this.statusLabelLongitude.Size = new System.Drawing.Size(30, 17);
            this.statusLabelLongitude.Text = "Lng:";
            // 
            // statusCurrentLongitude
            // 
            this.statusCurrentLongitude.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusCurrentLongitude.Name = "statusCurrentLongitude";
            this.statusCurrentLongitude.Size = new System.Drawing.Size(13, 17);
            this.statusCurrentLongitude.Text = "0";
            // 
            // labelStatus
            // 
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(42, 17);
            this.labelStatus.Text = "Status:";
            this.labelStatus.Visible = false;
            // 
            // toolStripStatusCurrent
            // 
            this.toolStripStatusCurrent.Name = "toolStripStatusCurrent";
            this.toolStripStatusCurrent.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusCurrent.Text = " ";
            this.toolStripStatusCurrent.Visible = false;
            // 
            // trackingZoomBar
            // 
            this.trackingZoomBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.trackingZoomBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.trackingZoomBar.LargeChange = 1;
            this.trackingZoomBar.Location = new System.Drawing.Point(705, 0);
            this.trackingZoomBar.Maximum = 17;
            this.trackingZoomBar.Minimum = 3;
            this.trackingZoomBar.Name = "trackingZoomBar";
            this.trackingZoomBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackingZoomBar.Size = new System.Drawing.Size(45, 336);
            this.trackingZoomBar.TabIndex = 2;
            this.trackingZoomBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackingZoomBar.Value = 9;
            this.trackingZoomBar.ValueChanged += new System.EventHandler(this.trackingZoomBar_ValueChanged);
            // 
            // mainToolBar
            // 
            this.mainToolBar.Dock = System.Windows.Forms.DockStyle.None;
            this.mainToolBar.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.atlasComboBox,
            this.buttonLocateByName,
            this.toolStripSeparator5,
            this.buttonSaveImageToFile,
            this.toolStripSeparator6,
            this.comboProject,
            this.buttonAddToProject,
            this.toolStripSeparator4,
            this.buttonRefreshMap,
            this.buttonOpenAdvancedAtlasOptions,
            this.toolStripSeparator3,
            this.buttonExportAtlas,
            this.buttonImportAtlas,
            this.toolStripSeparator9});
            this.mainToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mainToolBar.Location = new System.Drawing.Point(3, 0);
            this.mainToolBar.Name = "mainToolBar";
            this.mainToolBar.Size = new System.Drawing.Size(449, 25);
            this.mainToolBar.TabIndex = 3;
            this.mainToolBar.Text = "toolStrip1";
            // 
            // atlasComboBox
            // 
            this.atlasComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.atlasComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.atlasComboBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.atlasComboBox.MaxDropDownItems = 16;
            this.atlasComboBox.MaxLength = 32;
            this.atlasComboBox.Name = "atlasComboBox";
            this.atlasComboBox.Size = new System.Drawing.Size(121, 25);
            this.atlasComboBox.DropDownClosed += new System.EventHandler(this.ComboBoxMarkers_Click);
            // 
            // buttonLocateByName
            // 
            this.buttonLocateByName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonLocateByName.Image = global::BookViewer.Properties.Resources.searchWeb;
            this.buttonLocateByName.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonLocateByName.Name = "buttonLocateByName";
            this.buttonLocateByName.Size = new System.Drawing.Size(23, 22);
            this.buttonLocateByName.Text = "Find Site";
            this.buttonLocateByName.Click += new System.EventHandler(this.ComboBoxMarkers_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonSaveImageToFile
            // 
            this.buttonSaveImageToFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSaveImageToFile.Image = global::BookViewer.Properties.Resources.SaveAsWebPageHS;
            this.buttonSaveImageToFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSaveImageToFile.Name = "buttonSaveImageToFile";
            this.buttonSaveImageToFile.Size = new System.Drawing.Size(23, 22);
            this.buttonSaveImageToFile.Text = "Save Image to File";
            this.buttonSaveImageToFile.Click += new System.EventHandler(this.SaveCurrentMapView_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // comboProject
            // 
            this.comboProject.Name = "comboProject";
            this.comboProject.Size = new System.Drawing.Size(121, 25);
            this.comboProject.Text = "New Project";
            this.comboProject.DropDown += new System.EventHandler(this.ProjectComboBox_DropDown);
            // 
            // buttonAddToProject
            // 
            this.buttonAddToProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAddToProject.Image = global::BookViewer.Properties.Resources.AddToProject;
            this.buttonAddToProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAddToProject.Name = "buttonAddToProject";
            this.buttonAddToProject.Size = new System.Drawing.Size(23, 22);
            this.buttonAddToProject.Text = "Add To Project";
            this.buttonAddToProject.Click += new System.EventHandler(this.AddToProject_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonRefreshMap
            // 
            this.buttonRefreshMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRefreshMap.Image = global::BookViewer.Properties.Resources.RepeatHS;
            this.buttonRefreshMap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRefreshMap.Name = "buttonRefreshMap";
            this.buttonRefreshMap.Size = new System.Drawing.Size(23, 22);
            this.buttonRefreshMap.Text = "Refresh Map";
            this.buttonRefreshMap.Click += new System.EventHandler(this.Refresh_Click);
            // 
            // buttonOpenAdvancedAtlasOptions
            // 
            this.buttonOpenAdvancedAtlasOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonOpenAdvancedAtlasOptions.Image = global::BookViewer.Properties.Resources.gear_2;
            this.buttonOpenAdvancedAtlasOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenAdvancedAtlasOptions.Name = "buttonOpenAdvancedAtlasOptions";
            this.buttonOpenAdvancedAtlasOptions.Size = new System.Drawing.Size(23, 22);
            this.buttonOpenAdvancedAtlasOptions.Text = "Open Advanced Options";
            this.buttonOpenAdvancedAtlasOptions.Click += new System.EventHandler(this.OpenAdvancedMapOptions_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonExportAtlas
            // 
            this.buttonExportAtlas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonExportAtlas.Image = global::BookViewer.Properties.Resources.VSProject_generatedfile;
            this.buttonExportAtlas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonExportAtlas.Name = "buttonExportAtlas";
            this.buttonExportAtlas.Size = new System.Drawing.Size(23, 22);
            this.buttonExportAtlas.Text = "Export Markers";
            this.buttonExportAtlas.Click += new System.EventHandler(this.ExportMarkersToFile_Click);
            // 
            // buttonImportAtlas
            // 
            this.buttonImportAtlas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonImportAtlas.Image = global::BookViewer.Properties.Resources.Webcontrol_Fileupload;
            this.buttonImportAtlas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonImportAtlas.Name = "buttonImportAtlas";
            this.buttonImportAtlas.Size = new System.Drawing.Size(23, 22);
            this.buttonImportAtlas.Text = "Import Markers";
            this.buttonImportAtlas.Click += new System.EventHandler(this.ImportMarkersToFile_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // mainMap
            // 
            this.mainMap.Bearing = 0F;
            this.mainMap.CanDragMap = true;
            this.mainMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainMap.GrayScaleMode = false;
            this.mainMap.LevelsKeepInMemmory = 5;
            this.mainMap.Location = new System.Drawing.Point(0, 0);
            this.mainMap.MarkersEnabled = true;
            this.mainMap.MaxZoom = 2;
            this.mainMap.MinZoom = 2;
            this.mainMap.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.mainMap.Name = "mainMap";
            this.mainMap.NegativeMode = false;
            this.mainMap.PolygonsEnabled = true;
            this.mainMap.RetryLoadTile = 0;
            this.mainMap.RoutesEnabled = true;
            this.mainMap.ShowTileGridLines = false;
            this.mainMap.Size = new System.Drawing.Size(750, 286);
            this.mainMap.TabIndex = 0;
            this.mainMap.Zoom = 0D;
            this.mainMap.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.mainMap.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.mainMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainMap_MouseDown);
            this.mainMap.MouseEnter += new System.EventHandler(this.MainMap_MouseEnter);
            this.mainMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainMap_MouseMove);
            this.mainMap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainMap_MouseUp);
            // 
            // trackingRotationBar
            // 
            this.trackingRotationBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.trackingRotationBar.Enabled = false;
            this.trackingRotationBar.Location = new System.Drawing.Point(0, 241);
            this.trackingRotationBar.Maximum = 40;
            this.trackingRotationBar.Minimum = -40;
            this.trackingRotationBar.Name = "trackingRotationBar";
            this.trackingRotationBar.Size = new System.Drawing.Size(750, 45);
            this.trackingRotationBar.TabIndex = 4;
            this.trackingRotationBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackingRotationBar.Visible = false;
            this.trackingRotationBar.ValueChanged += new System.EventHandler(this.trackingRotationBar_ValueChanged);
            // 
            // addMarkerToolBar
            // 
            this.addMarkerToolBar.Dock = System.Windows.Forms.DockStyle.None;
            this.addMarkerToolBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.addMarkerToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textLatitudeInput,
            this.textLongitudeInput,
            this.toolStripSeparator1,
            this.buttonLocateByCoordinate,
            this.atlasLocationTypeComboBox,
            this.textAtlasNameInput,
            this.buttonSaveAtlas,
            this.toolStripSeparator2,
            this.buttonRemoveAtlas});
            this.addMarkerToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.addMarkerToolBar.Location = new System.Drawing.Point(3, 25);
            this.addMarkerToolBar.Name = "addMarkerToolBar";
            this.addMarkerToolBar.Size = new System.Drawing.Size(553, 25);
            this.addMarkerToolBar.TabIndex = 5;
            this.addMarkerToolBar.Text = "toolStrip2";
            // 
            // textLatitudeInput
            // 
            this.textLatitudeInput.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textLatitudeInput.Name = "textLatitudeInput";
            this.textLatitudeInput.Size = new System.Drawing.Size(100, 25);
            this.textLatitudeInput.Text = "0";
            // 
            // textLongitudeInput
            // 
            this.textLongitudeInput.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textLongitudeInput.Name = "textLongitudeInput";
            this.textLongitudeInput.Size = new System.Drawing.Size(100, 25);
            this.textLongitudeInput.Text = "0";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonLocateByCoordinate
            // 
            this.buttonLocateByCoordinate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonLocateByCoordinate.Image = global::BookViewer.Properties.Resources.DataContainer_MovePrevious;
            this.buttonLocateByCoordinate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonLocateByCoordinate.Name = "buttonLocateByCoordinate";
            this.buttonLocateByCoordinate.Size = new System.Drawing.Size(23, 22);
            this.buttonLocateByCoordinate.Text = "Go";
            this.buttonLocateByCoordinate.Click += new System.EventHandler(this.MapLocateMarkerCoordinates_Click);
            // 
            // atlasLocationTypeComboBox
            // 
            this.atlasLocationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.atlasLocationTypeComboBox.Name = "atlasLocationTypeComboBox";
            this.atlasLocationTypeComboBox.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.atlasLocationTypeComboBox.Size = new System.Drawing.Size(121, 25);
            // 
            // textAtlasNameInput
            // 
            this.textAtlasNameInput.MaxLength = 32;
            this.textAtlasNameInput.Name = "textAtlasNameInput";
            this.textAtlasNameInput.Size = new System.Drawing.Size(100, 25);
            this.textAtlasNameInput.Text = "Custom Marker";
            // 
            // buttonSaveAtlas
            // 
            this.buttonSaveAtlas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSaveAtlas.Image = global::BookViewer.Properties.Resources.saveHS;
            this.buttonSaveAtlas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSaveAtlas.Name = "buttonSaveAtlas";
            this.buttonSaveAtlas.Size = new System.Drawing.Size(23, 22);
            this.buttonSaveAtlas.Text = "Save Marker";
            this.buttonSaveAtlas.Click += new System.EventHandler(this.AddAtlasMarker_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonRemoveAtlas
            // 
            this.buttonRemoveAtlas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRemoveAtlas.Image = global::BookViewer.Properties.Resources.delete;
            this.buttonRemoveAtlas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRemoveAtlas.Name = "buttonRemoveAtlas";
            this.buttonRemoveAtlas.Size = new System.Drawing.Size(23, 22);
            this.buttonRemoveAtlas.Text = "Delete Marker";
            this.buttonRemoveAtlas.Click += new System.EventHandler(this.RemoveAtlas_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.markerInformationTextBox);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.trackingRotationBar);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.mainMap);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(750, 286);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(750, 336);
            this.toolStripContainer1.TabIndex = 7;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mainToolBar);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.addMarkerToolBar);
            // 
            // markerInformationTextBox
            // 
            this.markerInformationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.markerInformationTextBox.BackColor = System.Drawing.Color.AliceBlue;
            this.markerInformationTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.markerInformationTextBox.Location = new System.Drawing.Point(0, 241);
            this.markerInformationTextBox.Multiline = true;
            this.markerInformationTextBox.Name = "markerInformationTextBox";
            this.markerInformationTextBox.ReadOnly = true;
            this.markerInformationTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.markerInformationTextBox.Size = new System.Drawing.Size(705, 45);
            this.markerInformationTextBox.TabIndex = 5;
            this.markerInformationTextBox.Visible = false;
            // 
            // AtlasWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 358);
            this.Controls.Add(this.trackingZoomBar);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AtlasWindow";
            this.Text = "Atlas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AtlasWindow_FormClosing);
            this.Load += new System.EventHandler(this.AtlasWindow_Load);
            this.ParentChanged += new System.EventHandler(this.AtlasWindow_ParentChanged);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackingZoomBar)).EndInit();
            this.mainToolBar.ResumeLayout(false);
            this.mainToolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackingRotationBar)).EndInit();
            this.addMarkerToolBar.ResumeLayout(false);
            this.addMarkerToolBar.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TrackBar trackingZoomBar;
        private System.Windows.Forms.ToolStrip mainToolBar;
        private System.Windows.Forms.ToolStripStatusLabel statusCurrentZoom;
        private System.Windows.Forms.ToolStripStatusLabel statusCurrentLatitude;
        private System.Windows.Forms.ToolStripStatusLabel statusCurrentLongitude;
        private System.Windows.Forms.ToolStripButton buttonLocateByName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusCurrent;
        private System.Windows.Forms.ToolStripButton buttonOpenAdvancedAtlasOptions;
        private System.Windows.Forms.ToolStripComboBox atlasComboBox;
        private GMap.NET.WindowsForms.GMapControl mainMap;
        private System.Windows.Forms.ToolStripStatusLabel labelZoom;
        private System.Windows.Forms.ToolStripStatusLabel labelLatitude;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelLongitude;
        private System.Windows.Forms.ToolStripStatusLabel labelStatus;
        private System.Windows.Forms.ToolStripButton buttonExportAtlas;
        private System.Windows.Forms.ToolStripButton buttonImportAtlas;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.TrackBar trackingRotationBar;
        private System.Windows.Forms.ToolStripStatusLabel labelRotation;
        private System.Windows.Forms.ToolStripStatusLabel statusCurrentRotation;
        private System.Windows.Forms.ToolStrip addMarkerToolBar;
        private System.Windows.Forms.ToolStripTextBox textAtlasNameInput;
        private System.Windows.Forms.ToolStripTextBox textLatitudeInput;
        private System.Windows.Forms.ToolStripTextBox textLongitudeInput;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton buttonLocateByCoordinate;
        private System.Windows.Forms.ToolStripButton buttonSaveAtlas;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripComboBox comboProject;
        private System.Windows.Forms.ToolStripButton buttonAddToProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton buttonRefreshMap;
        private System.Windows.Forms.ToolStripButton buttonSaveImageToFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripComboBox atlasLocationTypeComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton buttonRemoveAtlas;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TextBox markerInformationTextBox;
    }
}
