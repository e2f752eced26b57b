namespace Evvelia.Presentation.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;
    using Evvelia.Backend.DataAccess;
    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Common.Configuration;
    using Evvelia.Common.Diagnostics;
    using Evvelia.Common.Localize;
    using Evvelia.Common.Types;
    using Evvelia.Common.Utility;
    using Evvelia.Presentation.Dialogs;
    using Evvelia.Presentation.Windows;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class ParentWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolBar;
        private System.Windows.Forms.ToolStripMenuItem menuViewStatusBar;
        private System.Windows.Forms.ToolStripMenuItem menuTools;
        private System.Windows.Forms.ToolStripMenuItem menuToolsOpenOptions;
        private System.Windows.Forms.ToolStripMenuItem menuWindows;
        private System.Windows.Forms.ToolStripMenuItem menuWindowsCloseAll;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpContents;
        private System.Windows.Forms.ToolStripMenuItem menuHelpOpenHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpOpenSearch;
        private System.Windows.Forms.ToolStripButton buttonOpenVerseWindow;
        private System.Windows.Forms.ToolStripButton buttonOpenHelp;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.ToolStripButton buttonOpenNoteBookWindow;
        private System.Windows.Forms.ToolStripButton buttonOpenSearchWindow;
        private System.Windows.Forms.ToolStripButton buttonOpenBookMarkWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton buttonOpenProjectWindow;
        private System.Windows.Forms.ToolStripButton buttonOpenCrossReferenceWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        public DockPanel dockPanel;
        private System.Windows.Forms.ToolStripButton buttonOpenLibraryWindow;
        private System.Windows.Forms.ToolStripButton buttonOpenLexiconWindow;
        private System.Windows.Forms.ToolStripMenuItem menuWindowsLoadLayout;
        private System.Windows.Forms.ToolStripMenuItem menuWindowsSaveLayout;
        private System.Windows.Forms.ToolStripMenuItem menuToolsReportBug;
        private System.Windows.Forms.ToolStripMenuItem menuToolsUpdateProduct;
        private System.Windows.Forms.ToolStripMenuItem menuDevotions;
        private System.Windows.Forms.ToolStripMenuItem menuDevotionsCalendar;
        private System.Windows.Forms.ToolStripMenuItem menuDevotionsDailyHomily;
        private System.Windows.Forms.ToolStripMenuItem menuDevotionsDailySaint;
        private System.Windows.Forms.ToolStripButton buttonOpenHistoryWindow;
        private System.Windows.Forms.ToolStripButton buttonOpenOptionsWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuToolsRegisterProduct;
        private System.Windows.Forms.ToolStripMenuItem menuHelpOpenLegend;
        private System.Windows.Forms.ToolStripMenuItem menuDevotionsHolyRosary;
        private System.Windows.Forms.ToolStripMenuItem menuDevotionsOrdinaryReadings;
        private System.Windows.Forms.HelpProvider evveliaHelpProvider;
        private System.Windows.Forms.ToolStripButton buttonOpenCalendarDayWindow;
        private System.Windows.Forms.ToolStripStatusLabel labelParentWindowStatus;
        private System.Windows.Forms.StatusStrip BookViewerStatusBar;
        private System.Windows.Forms.ToolStripMenuItem menuScripture;
        private System.Windows.Forms.ToolStripMenuItem menuResearch;
        private System.Windows.Forms.ToolStripMenuItem menuResearchOpenLexicon;
        private System.Windows.Forms.ToolStripMenuItem menuResearchOpenProject;
        private System.Windows.Forms.ToolStripMenuItem menuResearchOpenLibrary;
        private System.Windows.Forms.ToolStripMenuItem menuScriptureOpenScripture;
        private System.Windows.Forms.ToolStripMenuItem menuScriptureOpenBookMark;
        private System.Windows.Forms.ToolStripMenuItem menuScriptureOpenCrossReference;
        private System.Windows.Forms.ToolStripMenuItem menuFileHomePage;
        private System.Windows.Forms.ToolStripMenuItem menuDevotionsDivineMercy;
        private System.Windows.Forms.ToolStripMenuItem menuDevotionsStMichael;
        private System.ComponentModel.BackgroundWorker backgroundWork;
        private System.Windows.Forms.ToolStripProgressBar progressParentWindowStatus;
        private System.Windows.Forms.ToolStripButton buttonOpenAtlasWindow;
        private System.Windows.Forms.ToolStripMenuItem menuResearchOpenAtlas;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem menuScriptureOpenHistory;
        private System.Windows.Forms.ToolStripMenuItem menuResearchOpenNoteBook;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem menuResearchOpenSearch;
        private DeserializeDockContent deserializeDockContent;
        private System.Windows.Forms.ToolStripMenuItem menuHelpDemoVideo;
        private ToolStripMenuItem menuToolsLanguage;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem spanishToolStripMenuItem;
        private ToolStripMenuItem frenchToolStripMenuItem;
        private ToolStripMenuItem germanToolStripMenuItem;
        private ToolStripMenuItem portugueseToolStripMenuItem;
        private ToolStripMenuItem italianToolStripMenuItem;
        private ToolStripMenuItem polishToolStripMenuItem;
        private ToolStripMenuItem chineseToolStripMenuItem;
        private ToolStripMenuItem arabicToolStripMenuItem;
        private AppSettings appSettings = AppSettings.Instance;
        private Log log = Log.Instance;
        private DeskMetrics.Watcher watcher = new DeskMetrics.Watcher();
        private ResourceHelper resourceManager = ResourceHelper.Instance;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParentWindow));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileHomePage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScripture = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScriptureOpenScripture = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScriptureOpenBookMark = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScriptureOpenCrossReference = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuScriptureOpenHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.menuResearch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuResearchOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuResearchOpenLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.menuResearchOpenSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuResearchOpenAtlas = new System.Windows.Forms.ToolStripMenuItem();
            this.menuResearchOpenLexicon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuResearchOpenNoteBook = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevotions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevotionsHolyRosary = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevotionsDivineMercy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevotionsStMichael = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevotionsDailyHomily = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevotionsDailySaint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevotionsOrdinaryReadings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDevotionsCalendar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolsOpenOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolsReportBug = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolsUpdateProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolsRegisterProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolsLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spanishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portugueseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.italianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.polishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arabicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWindowsSaveLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWindowsLoadLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWindowsCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpOpenLegend = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpDemoVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpOpenHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpOpenSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonOpenLibraryWindow = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenProjectWindow = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenSearchWindow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonOpenVerseWindow = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenBookMarkWindow = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenCrossReferenceWindow = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenHistoryWindow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonOpenNoteBookWindow = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenLexiconWindow = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenAtlasWindow = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenCalendarDayWindow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonOpenOptionsWindow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonOpenHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.evveliaHelpProvider = new System.Windows.Forms.HelpProvider();
            this.labelParentWindowStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.BookViewerStatusBar = new System.Windows.Forms.StatusStrip();
            this.progressParentWindowStatus = new System.Windows.Forms.ToolStripProgressBar();
            this.backgroundWork = new System.ComponentModel.BackgroundWorker();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.BookViewerStatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuView,
            this.menuScripture,
            this.menuResearch,
            this.menuDevotions,
            this.menuTools,
            this.menuWindows,
            this.menuHelp});
            this.menuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = this.menuWindows;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(774, 23);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileHomePage,
            this.toolStripSeparator3,
            this.menuFileExit});
            this.menuFile.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(37, 19);
            this.menuFile.Text = "&File";
            // 
            // menuFileHomePage
            // 
            this.menuFileHomePage.Image = BookViewer.Properties.Resources.Web;
            this.menuFileHomePage.Name = "menuFileHomePage";
            this.menuFileHomePage.Size = new System.Drawing.Size(136, 22);
            this.menuFileHomePage.Text = "&Home Page";
            this.menuFileHomePage.Click += new System.EventHandler(this.homePageToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(133, 6);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Image = BookViewer.Properties.Resources.ClosePreviewHH;
            this.menuFileExit.ImageTransparentColor = System.Drawing.Color.Black;
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Size = new System.Drawing.Size(136, 22);
            this.menuFileExit.Text = "E&xit";
            this.menuFileExit.Click += new System.EventHandler(this.ExitToolsStripMenuItem_Click);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewToolBar,
            this.menuViewStatusBar});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(44, 19);
            this.menuView.Text = "&View";
            // 
            // menuViewToolBar
            // 
            this.menuViewToolBar.Checked = true;
            this.menuViewToolBar.CheckOnClick = true;
            this.menuViewToolBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewToolBar.Name = "menuViewToolBar";
            this.menuViewToolBar.Size = new System.Drawing.Size(126, 22);
            this.menuViewToolBar.Text = "&Toolbar";
            this.menuViewToolBar.Click += new System.EventHandler(this.ViewToolBarToolStripMenuItem_Click);
            // 
            // menuViewStatusBar
            // 
            this.menuViewStatusBar.Checked = true;
            this.menuViewStatusBar.CheckOnClick = true;
            this.menuViewStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewStatusBar.Name = "menuViewStatusBar";
            this.menuViewStatusBar.Size = new System.Drawing.Size(126, 22);
            this.menuViewStatusBar.Text = "&Status Bar";
            this.menuViewStatusBar.Click += new System.EventHandler(this.ViewStatusBarToolStripMenuItem_Click);
            // 
            // menuScripture
            // 
            this.menuScripture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuScriptureOpenScripture,
            this.menuScriptureOpenBookMark,
            this.menuScriptureOpenCrossReference,
            this.toolStripSeparator9,
            this.menuScriptureOpenHistory});
            this.menuScripture.Name = "menuScripture";
            this.menuScripture.Size = new System.Drawing.Size(66, 19);
            this.menuScripture.Text = "&Scripture";
            // 
            // menuScriptureOpenScripture
            // 
            this.menuScriptureOpenScripture.Image = BookViewer.Properties.Resources.Book_openHS;
            this.menuScriptureOpenScripture.Name = "menuScriptureOpenScripture";
            this.menuScriptureOpenScripture.Size = new System.Drawing.Size(168, 22);
            this.menuScriptureOpenScripture.Text = "&Scripture View";
            this.menuScriptureOpenScripture.Click += new System.EventHandler(this.BookDocumentToolStripMenuItem_Click);
            // 
            // menuScriptureOpenBookMark
            // 
            this.menuScriptureOpenBookMark.Image = BookViewer.Properties.Resources.bookmark;
            this.menuScriptureOpenBookMark.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuScriptureOpenBookMark.Name = "menuScriptureOpenBookMark";
            this.menuScriptureOpenBookMark.Size = new System.Drawing.Size(168, 22);
            this.menuScriptureOpenBookMark.Text = "&Bookmark + Note";
            this.menuScriptureOpenBookMark.Click += new System.EventHandler(this.BookMarkToolStripMenuItem_Click);
            // 
            // menuScriptureOpenCrossReference
            // 
            this.menuScriptureOpenCrossReference.Image = BookViewer.Properties.Resources.crossreference;
            this.menuScriptureOpenCrossReference.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuScriptureOpenCrossReference.Name = "menuScriptureOpenCrossReference";
            this.menuScriptureOpenCrossReference.Size = new System.Drawing.Size(168, 22);
            this.menuScriptureOpenCrossReference.Text = "Cross &Reference";
            this.menuScriptureOpenCrossReference.Click += new System.EventHandler(this.BookReferenceToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(165, 6);
            // 
            // menuScriptureOpenHistory
            // 
            this.menuScriptureOpenHistory.Image = BookViewer.Properties.Resources.clipboard;
            this.menuScriptureOpenHistory.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuScriptureOpenHistory.Name = "menuScriptureOpenHistory";
            this.menuScriptureOpenHistory.Size = new System.Drawing.Size(168, 22);
            this.menuScriptureOpenHistory.Text = "&History";
            this.menuScriptureOpenHistory.Click += new System.EventHandler(this.BookHistoryToolStripMenuItem_Click);
            // 
            // menuResearch
            // 
            this.menuResearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuResearchOpenProject,
            this.menuResearchOpenLibrary,
            this.menuResearchOpenSearch,
            this.toolStripSeparator7,
            this.menuResearchOpenAtlas,
            this.menuResearchOpenLexicon,
            this.menuResearchOpenNoteBook});
            this.menuResearch.Name = "menuResearch";
            this.menuResearch.Size = new System.Drawing.Size(66, 19);
            this.menuResearch.Text = "&Research";
            // 
            // menuResearchOpenProject
            // 
            this.menuResearchOpenProject.Image = BookViewer.Properties.Resources.VSProject_genericproject_small;
            this.menuResearchOpenProject.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuResearchOpenProject.Name = "menuResearchOpenProject";
            this.menuResearchOpenProject.Size = new System.Drawing.Size(128, 22);
            this.menuResearchOpenProject.Text = "&Project";
            this.menuResearchOpenProject.Click += new System.EventHandler(this.BookProjectToolStripMenuItem_Click);
            // 
            // menuResearchOpenLibrary
            // 
            this.menuResearchOpenLibrary.Image = BookViewer.Properties.Resources.cab;
            this.menuResearchOpenLibrary.Name = "menuResearchOpenLibrary";
            this.menuResearchOpenLibrary.Size = new System.Drawing.Size(128, 22);
            this.menuResearchOpenLibrary.Text = "&Library";
            this.menuResearchOpenLibrary.Click += new System.EventHandler(this.BookLibraryToolStripMenuItem_Click);
            // 
            // menuResearchOpenSearch
            // 
            this.menuResearchOpenSearch.Image = BookViewer.Properties.Resources.search;
            this.menuResearchOpenSearch.ImageTransparentColor = System.Drawing.Color.Black;
            this.menuResearchOpenSearch.Name = "menuResearchOpenSearch";
            this.menuResearchOpenSearch.Size = new System.Drawing.Size(128, 22);
            this.menuResearchOpenSearch.Text = "&Search";
            this.menuResearchOpenSearch.Click += new System.EventHandler(this.BookSearchToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(125, 6);
            // 
            // menuResearchOpenAtlas
            // 
            this.menuResearchOpenAtlas.Image = BookViewer.Properties.Resources.Web;
            this.menuResearchOpenAtlas.Name = "menuResearchOpenAtlas";
            this.menuResearchOpenAtlas.Size = new System.Drawing.Size(128, 22);
            this.menuResearchOpenAtlas.Text = "&Map";
            this.menuResearchOpenAtlas.Click += new System.EventHandler(this.mapsToolStripMenuItem_Click);
            // 
            // menuResearchOpenLexicon
            // 
            this.menuResearchOpenLexicon.Image = BookViewer.Properties.Resources.TextboxHS;
            this.menuResearchOpenLexicon.Name = "menuResearchOpenLexicon";
            this.menuResearchOpenLexicon.Size = new System.Drawing.Size(128, 22);
            this.menuResearchOpenLexicon.Text = "&Dictionary";
            this.menuResearchOpenLexicon.Click += new System.EventHandler(this.BookDictionaryToolStripMenuItem_Click);
            // 
            // menuResearchOpenNoteBook
            // 
            this.menuResearchOpenNoteBook.Image = BookViewer.Properties.Resources.commentary;
            this.menuResearchOpenNoteBook.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuResearchOpenNoteBook.Name = "menuResearchOpenNoteBook";
            this.menuResearchOpenNoteBook.Size = new System.Drawing.Size(128, 22);
            this.menuResearchOpenNoteBook.Text = "&Notebook";
            this.menuResearchOpenNoteBook.Click += new System.EventHandler(this.BookCommentToolStripMenuItem_Click);
            // 
            // menuDevotions
            // 
            this.menuDevotions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDevotionsHolyRosary,
            this.menuDevotionsDivineMercy,
            this.menuDevotionsStMichael,
            this.menuDevotionsDailyHomily,
            this.menuDevotionsDailySaint,
            this.menuDevotionsOrdinaryReadings,
            this.toolStripSeparator10,
            this.menuDevotionsCalendar});
            this.menuDevotions.Name = "menuDevotions";
            this.menuDevotions.Size = new System.Drawing.Size(72, 19);
            this.menuDevotions.Text = "&Devotions";
            // 
            // menuDevotionsHolyRosary
            // 
            this.menuDevotionsHolyRosary.Image = BookViewer.Properties.Resources.rosary;
            this.menuDevotionsHolyRosary.Name = "menuDevotionsHolyRosary";
            this.menuDevotionsHolyRosary.Size = new System.Drawing.Size(201, 22);
            this.menuDevotionsHolyRosary.Text = "&Holy Rosary";
            this.menuDevotionsHolyRosary.Click += new System.EventHandler(this.dailyRosaryToolStripMenuItem_Click);
            // 
            // menuDevotionsDivineMercy
            // 
            this.menuDevotionsDivineMercy.Image = BookViewer.Properties.Resources.divinemercy;
            this.menuDevotionsDivineMercy.Name = "menuDevotionsDivineMercy";
            this.menuDevotionsDivineMercy.Size = new System.Drawing.Size(201, 22);
            this.menuDevotionsDivineMercy.Text = "Chaplet of &Divine Mercy";
            this.menuDevotionsDivineMercy.Click += new System.EventHandler(this.chapletOfDivineMercyToolStripMenuItem_Click);
            // 
            // menuDevotionsStMichael
            // 
            this.menuDevotionsStMichael.Image = BookViewer.Properties.Resources.stmichael;
            this.menuDevotionsStMichael.Name = "menuDevotionsStMichael";
            this.menuDevotionsStMichael.Size = new System.Drawing.Size(201, 22);
            this.menuDevotionsStMichael.Text = "Chaplet of St. &Michael";
            this.menuDevotionsStMichael.Click += new System.EventHandler(this.chapletOfStMichaelToolStripMenuItem_Click);
            // 
            // menuDevotionsDailyHomily
            // 
            this.menuDevotionsDailyHomily.Image = BookViewer.Properties.Resources.BackgroundSoundHS;
            this.menuDevotionsDailyHomily.Name = "menuDevotionsDailyHomily";
            this.menuDevotionsDailyHomily.Size = new System.Drawing.Size(201, 22);
            this.menuDevotionsDailyHomily.Text = "Daily &Homily";
            this.menuDevotionsDailyHomily.Visible = false;
            this.menuDevotionsDailyHomily.Click += new System.EventHandler(this.DailyHomilyToolStripMenuItem_Click);
            // 
            // menuDevotionsDailySaint
            // 
            this.menuDevotionsDailySaint.Image = BookViewer.Properties.Resources.user;
            this.menuDevotionsDailySaint.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuDevotionsDailySaint.Name = "menuDevotionsDailySaint";
            this.menuDevotionsDailySaint.Size = new System.Drawing.Size(201, 22);
            this.menuDevotionsDailySaint.Text = "&Saint of the Day";
            this.menuDevotionsDailySaint.Visible = false;
            this.menuDevotionsDailySaint.Click += new System.EventHandler(this.SaintOfTheDayToolStripMenuItem_Click);
            // 
            // menuDevotionsOrdinaryReadings
            // 
            this.menuDevotionsOrdinaryReadings.Image = BookViewer.Properties.Resources.book_addressHS;
            this.menuDevotionsOrdinaryReadings.Name = "menuDevotionsOrdinaryReadings";
            this.menuDevotionsOrdinaryReadings.Size = new System.Drawing.Size(201, 22);
            this.menuDevotionsOrdinaryReadings.Text = "Ordinary Readings";
            this.menuDevotionsOrdinaryReadings.Visible = false;
            this.menuDevotionsOrdinaryReadings.Click += new System.EventHandler(this.ordinaryCalendarToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(198, 6);
            // 
            // menuDevotionsCalendar
            // 
            this.menuDevotionsCalendar.Image = BookViewer.Properties.Resources.Calendar_scheduleHS;
            this.menuDevotionsCalendar.Name = "menuDevotionsCalendar";
            this.menuDevotionsCalendar.Size = new System.Drawing.Size(201, 22);
            this.menuDevotionsCalendar.Text = "Traditional &Calendar";
            this.menuDevotionsCalendar.Click += new System.EventHandler(this.TraditionalCalendarToolStripMenuItem_Click);
            // 
            // menuTools
            // 
            this.menuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolsOpenOptions,
            this.menuToolsReportBug,
            this.menuToolsUpdateProduct,
            this.menuToolsRegisterProduct,
            this.menuToolsLanguage});
            this.menuTools.Name = "menuTools";
            this.menuTools.Size = new System.Drawing.Size(48, 19);
            this.menuTools.Text = "&Tools";
            // 
            // menuToolsOpenOptions
            // 
            this.menuToolsOpenOptions.Image = BookViewer.Properties.Resources.gear_2;
            this.menuToolsOpenOptions.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuToolsOpenOptions.Name = "menuToolsOpenOptions";
            this.menuToolsOpenOptions.Size = new System.Drawing.Size(161, 22);
            this.menuToolsOpenOptions.Text = "&Options";
            this.menuToolsOpenOptions.Click += new System.EventHandler(this.BookOptionsToolStripMenuItem_Click);
            // 
            // menuToolsReportBug
            // 
            this.menuToolsReportBug.Image = BookViewer.Properties.Resources.EnvelopeHS;
            this.menuToolsReportBug.Name = "menuToolsReportBug";
            this.menuToolsReportBug.Size = new System.Drawing.Size(161, 22);
            this.menuToolsReportBug.Text = "&Report Bug";
            this.menuToolsReportBug.Click += new System.EventHandler(this.ReportBugToolStripMenuItem_Click);
            // 
            // menuToolsUpdateProduct
            // 
            this.menuToolsUpdateProduct.Image = BookViewer.Properties.Resources.mynetworkplaces;
            this.menuToolsUpdateProduct.Name = "menuToolsUpdateProduct";
            this.menuToolsUpdateProduct.Size = new System.Drawing.Size(161, 22);
            this.menuToolsUpdateProduct.Text = "&Update Product";
            this.menuToolsUpdateProduct.Click += new System.EventHandler(this.UpdateProductToolStripMenuItem_Click);
            // 
            // menuToolsRegisterProduct
            // 
            this.menuToolsRegisterProduct.Image = BookViewer.Properties.Resources.BarCodeHS;
            this.menuToolsRegisterProduct.Name = "menuToolsRegisterProduct";
            this.menuToolsRegisterProduct.Size = new System.Drawing.Size(161, 22);
            this.menuToolsRegisterProduct.Text = "R&egister Product";
            this.menuToolsRegisterProduct.Visible = false;
            this.menuToolsRegisterProduct.Click += new System.EventHandler(this.RegisterProductToolStripMenuItem_Click);
            // 
            // menuToolsLanguage
            // 
            this.menuToolsLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.spanishToolStripMenuItem,
            this.frenchToolStripMenuItem,
            this.germanToolStripMenuItem,
            this.portugueseToolStripMenuItem,
            this.italianToolStripMenuItem,
            this.polishToolStripMenuItem,
            this.chineseToolStripMenuItem,
            this.arabicToolStripMenuItem});
            this.menuToolsLanguage.Image = BookViewer.Properties.Resources.Web;
            this.menuToolsLanguage.Name = "menuToolsLanguage";
            this.menuToolsLanguage.Size = new System.Drawing.Size(161, 22);
            this.menuToolsLanguage.Text = "Language";
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.CheckOnClick = true;
            this.englishToolStripMenuItem.Image = BookViewer.Properties.Resources.en;
            this.englishToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.EnglishToolStripMenuItem_Click);
            // 
            // spanishToolStripMenuItem
            // 
            this.spanishToolStripMenuItem.CheckOnClick = true;
            this.spanishToolStripMenuItem.Image = BookViewer.Properties.Resources.es;
            this.spanishToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.spanishToolStripMenuItem.Name = "spanishToolStripMenuItem";
            this.spanishToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.spanishToolStripMenuItem.Text = "Español";
            this.spanishToolStripMenuItem.Click += new System.EventHandler(this.SpanishToolStripMenuItem_Click);
            // 
            // frenchToolStripMenuItem
            // 
            this.frenchToolStripMenuItem.CheckOnClick = true;
            this.frenchToolStripMenuItem.Image = BookViewer.Properties.Resources.fr;
            this.frenchToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.frenchToolStripMenuItem.Name = "frenchToolStripMenuItem";
            this.frenchToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.frenchToolStripMenuItem.Text = "Français";
            this.frenchToolStripMenuItem.Click += new System.EventHandler(this.FrenchToolStripMenuItem_Click);
            // 
            // germanToolStripMenuItem
            // 
            this.germanToolStripMenuItem.CheckOnClick = true;
            this.germanToolStripMenuItem.Image = BookViewer.Properties.Resources.de;
            this.germanToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
            this.germanToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.germanToolStripMenuItem.Text = "Deutsch";
            this.germanToolStripMenuItem.Click += new System.EventHandler(this.GermanToolStripMenuItem_Click);
            // 
            // portugueseToolStripMenuItem
            // 
            this.portugueseToolStripMenuItem.CheckOnClick = true;
            this.portugueseToolStripMenuItem.Image = BookViewer.Properties.Resources.pt;
            this.portugueseToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.portugueseToolStripMenuItem.Name = "portugueseToolStripMenuItem";
            this.portugueseToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.portugueseToolStripMenuItem.Text = "Português";
            this.portugueseToolStripMenuItem.Click += new System.EventHandler(this.PortugueseToolStripMenuItem_Click);
            // 
            // italianToolStripMenuItem
            // 
            this.italianToolStripMenuItem.Image = BookViewer.Properties.Resources.it;
            this.italianToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.italianToolStripMenuItem.Name = "italianToolStripMenuItem";
            this.italianToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.italianToolStripMenuItem.Text = "Italiano";
            this.italianToolStripMenuItem.Click += new System.EventHandler(this.italianToolStripMenuItem_Click);
            // 
            // polishToolStripMenuItem
            // 
            this.polishToolStripMenuItem.Image = BookViewer.Properties.Resources.pl;
            this.polishToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.polishToolStripMenuItem.Name = "polishToolStripMenuItem";
            this.polishToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.polishToolStripMenuItem.Text = "Polski";
            this.polishToolStripMenuItem.Click += new System.EventHandler(this.polishToolStripMenuItem_Click);
            // 
            // chineseToolStripMenuItem
            // 
            this.chineseToolStripMenuItem.Image = BookViewer.Properties.Resources.zh;
            this.chineseToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.chineseToolStripMenuItem.Name = "chineseToolStripMenuItem";
            this.chineseToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.chineseToolStripMenuItem.Text = "中文";
            this.chineseToolStripMenuItem.Click += new System.EventHandler(this.chineseToolStripMenuItem_Click);
            // 
            // arabicToolStripMenuItem
            // 
            this.arabicToolStripMenuItem.Image = BookViewer.Properties.Resources.ar;
            this.arabicToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.arabicToolStripMenuItem.Name = "arabicToolStripMenuItem";
            this.arabicToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.arabicToolStripMenuItem.Text = "العربية";
            this.arabicToolStripMenuItem.Click += new System.EventHandler(this.arabicToolStripMenuItem_Click);
            // 
            // menuWindows
            // 
            this.menuWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuWindowsSaveLayout,
            this.menuWindowsLoadLayout,
            this.menuWindowsCloseAll});
            this.menuWindows.Name = "menuWindows";
            this.menuWindows.Size = new System.Drawing.Size(68, 19);
            this.menuWindows.Text = "&Windows";
            // 
            // menuWindowsSaveLayout
            // 
            this.menuWindowsSaveLayout.Image = BookViewer.Properties.Resources.SaveAsWebPageHS;
            this.menuWindowsSaveLayout.Name = "menuWindowsSaveLayout";
            this.menuWindowsSaveLayout.Size = new System.Drawing.Size(139, 22);
            this.menuWindowsSaveLayout.Text = "&Save Layout";
            this.menuWindowsSaveLayout.Click += new System.EventHandler(this.SaveDockingTemplateToolStripMenuItem_Click);
            // 
            // menuWindowsLoadLayout
            // 
            this.menuWindowsLoadLayout.Image = BookViewer.Properties.Resources.AlignToGridHS;
            this.menuWindowsLoadLayout.Name = "menuWindowsLoadLayout";
            this.menuWindowsLoadLayout.Size = new System.Drawing.Size(139, 22);
            this.menuWindowsLoadLayout.Text = "&Load Layout";
            this.menuWindowsLoadLayout.Click += new System.EventHandler(this.LoadViewTemplateToolStripMenuItem_Click);
            // 
            // menuWindowsCloseAll
            // 
            this.menuWindowsCloseAll.Name = "menuWindowsCloseAll";
            this.menuWindowsCloseAll.Size = new System.Drawing.Size(139, 22);
            this.menuWindowsCloseAll.Text = "&Close All";
            this.menuWindowsCloseAll.Click += new System.EventHandler(this.CloseAllDocumentsToolStripMenuItem_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpOpenLegend,
            this.menuHelpDemoVideo,
            this.menuHelpContents,
            this.menuHelpOpenHelp,
            this.menuHelpOpenSearch,
            this.toolStripSeparator8,
            this.menuHelpAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(44, 19);
            this.menuHelp.Text = "&Help";
            // 
            // menuHelpOpenLegend
            // 
            this.menuHelpOpenLegend.Image = BookViewer.Properties.Resources.PortraitHS;
            this.menuHelpOpenLegend.Name = "menuHelpOpenLegend";
            this.menuHelpOpenLegend.Size = new System.Drawing.Size(168, 22);
            this.menuHelpOpenLegend.Text = "Abbreviations";
            this.menuHelpOpenLegend.Click += new System.EventHandler(this.AbreviationsToolStripMenuItem_Click);
            // 
            // menuHelpDemoVideo
            // 
            this.menuHelpDemoVideo.Image = BookViewer.Properties.Resources.GenVideoDoc_32x32_72;
            this.menuHelpDemoVideo.Name = "menuHelpDemoVideo";
            this.menuHelpDemoVideo.Size = new System.Drawing.Size(168, 22);
            this.menuHelpDemoVideo.Text = "&Demo Video";
            this.menuHelpDemoVideo.Click += new System.EventHandler(this.demoVideoToolStripMenuItem_Click);
            // 
            // menuHelpContents
            // 
            this.menuHelpContents.Name = "menuHelpContents";
            this.menuHelpContents.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F1 | System.Windows.Forms.Keys.Control)));
            this.menuHelpContents.Size = new System.Drawing.Size(168, 22);
            this.menuHelpContents.Text = "&Contents";
            this.menuHelpContents.Visible = false;
            this.menuHelpContents.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // menuHelpOpenHelp
            // 
            this.menuHelpOpenHelp.Image = ((System.Drawing.Image)(resources.GetObject("menuHelpOpenHelp.Image")));
            this.menuHelpOpenHelp.ImageTransparentColor = System.Drawing.Color.Black;
            this.menuHelpOpenHelp.Name = "menuHelpOpenHelp";
            this.menuHelpOpenHelp.Size = new System.Drawing.Size(168, 22);
            this.menuHelpOpenHelp.Text = "&Help";
            this.menuHelpOpenHelp.Click += new System.EventHandler(this.indexToolStripMenuItem_Click);
            // 
            // menuHelpOpenSearch
            // 
            this.menuHelpOpenSearch.Image = BookViewer.Properties.Resources.searchWeb;
            this.menuHelpOpenSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuHelpOpenSearch.Name = "menuHelpOpenSearch";
            this.menuHelpOpenSearch.Size = new System.Drawing.Size(168, 22);
            this.menuHelpOpenSearch.Text = "&Search";
            this.menuHelpOpenSearch.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(165, 6);
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Size = new System.Drawing.Size(168, 22);
            this.menuHelpAbout.Text = "&About ...";
            this.menuHelpAbout.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonOpenLibraryWindow,
            this.buttonOpenProjectWindow,
            this.buttonOpenSearchWindow,
            this.toolStripSeparator5,
            this.buttonOpenVerseWindow,
            this.buttonOpenBookMarkWindow,
            this.buttonOpenCrossReferenceWindow,
            this.buttonOpenHistoryWindow,
            this.toolStripSeparator6,
            this.buttonOpenNoteBookWindow,
            this.buttonOpenLexiconWindow,
            this.buttonOpenAtlasWindow,
            this.buttonOpenCalendarDayWindow,
            this.toolStripSeparator4,
            this.buttonOpenOptionsWindow,
            this.toolStripSeparator1,
            this.buttonOpenHelp,
            this.toolStripSeparator2});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip.Location = new System.Drawing.Point(0, 23);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(774, 38);
            this.toolStrip.TabIndex = 1;
            // 
            // buttonOpenLibraryWindow
            // 
            this.buttonOpenLibraryWindow.Image = BookViewer.Properties.Resources.cab;
            this.buttonOpenLibraryWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenLibraryWindow.Name = "buttonOpenLibraryWindow";
            this.buttonOpenLibraryWindow.Size = new System.Drawing.Size(47, 35);
            this.buttonOpenLibraryWindow.Text = "Library";
            this.buttonOpenLibraryWindow.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.buttonOpenLibraryWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenLibraryWindow.Click += new System.EventHandler(this.OpenLibraryButton_Click);
            // 
            // buttonOpenProjectWindow
            // 
            this.buttonOpenProjectWindow.Image = BookViewer.Properties.Resources.VSProject_genericproject_small;
            this.buttonOpenProjectWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenProjectWindow.Name = "buttonOpenProjectWindow";
            this.buttonOpenProjectWindow.Size = new System.Drawing.Size(48, 35);
            this.buttonOpenProjectWindow.Text = "Project";
            this.buttonOpenProjectWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenProjectWindow.Click += new System.EventHandler(this.OpenBookProjectButton_Click);
            // 
            // buttonOpenSearchWindow
            // 
            this.buttonOpenSearchWindow.Image = BookViewer.Properties.Resources.search;
            this.buttonOpenSearchWindow.ImageTransparentColor = System.Drawing.Color.Black;
            this.buttonOpenSearchWindow.Name = "buttonOpenSearchWindow";
            this.buttonOpenSearchWindow.Size = new System.Drawing.Size(46, 35);
            this.buttonOpenSearchWindow.Text = "Search";
            this.buttonOpenSearchWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenSearchWindow.Click += new System.EventHandler(this.OpenBookSearchButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 23);
            // 
            // buttonOpenVerseWindow
            // 
            this.buttonOpenVerseWindow.Image = BookViewer.Properties.Resources.Book_openHS;
            this.buttonOpenVerseWindow.ImageTransparentColor = System.Drawing.Color.Black;
            this.buttonOpenVerseWindow.Name = "buttonOpenVerseWindow";
            this.buttonOpenVerseWindow.Size = new System.Drawing.Size(58, 35);
            this.buttonOpenVerseWindow.Text = "Scripture";
            this.buttonOpenVerseWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenVerseWindow.Click += new System.EventHandler(this.OpenBookDocumentButton_Click);
            // 
            // buttonOpenBookMarkWindow
            // 
            this.buttonOpenBookMarkWindow.Image = BookViewer.Properties.Resources.bookmark;
            this.buttonOpenBookMarkWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenBookMarkWindow.Name = "buttonOpenBookMarkWindow";
            this.buttonOpenBookMarkWindow.Size = new System.Drawing.Size(65, 35);
            this.buttonOpenBookMarkWindow.Text = "Bookmark";
            this.buttonOpenBookMarkWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenBookMarkWindow.Click += new System.EventHandler(this.OpenBookmarkButton_Click);
            // 
            // buttonOpenCrossReferenceWindow
            // 
            this.buttonOpenCrossReferenceWindow.Image = BookViewer.Properties.Resources.crossreference;
            this.buttonOpenCrossReferenceWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenCrossReferenceWindow.Name = "buttonOpenCrossReferenceWindow";
            this.buttonOpenCrossReferenceWindow.Size = new System.Drawing.Size(63, 35);
            this.buttonOpenCrossReferenceWindow.Text = "Reference";
            this.buttonOpenCrossReferenceWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenCrossReferenceWindow.Click += new System.EventHandler(this.OpenBookReferenceButton_Click);
            // 
            // buttonOpenHistoryWindow
            // 
            this.buttonOpenHistoryWindow.Image = BookViewer.Properties.Resources.clipboard;
            this.buttonOpenHistoryWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenHistoryWindow.Name = "buttonOpenHistoryWindow";
            this.buttonOpenHistoryWindow.Size = new System.Drawing.Size(49, 35);
            this.buttonOpenHistoryWindow.Text = "History";
            this.buttonOpenHistoryWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenHistoryWindow.Click += new System.EventHandler(this.OpenBookHistoryButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 23);
            // 
            // buttonOpenNoteBookWindow
            // 
            this.buttonOpenNoteBookWindow.Image = BookViewer.Properties.Resources.commentary;
            this.buttonOpenNoteBookWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenNoteBookWindow.Name = "buttonOpenNoteBookWindow";
            this.buttonOpenNoteBookWindow.Size = new System.Drawing.Size(64, 35);
            this.buttonOpenNoteBookWindow.Text = "Notebook";
            this.buttonOpenNoteBookWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenNoteBookWindow.Click += new System.EventHandler(this.OpenBookCommentButton_Click);
            // 
            // buttonOpenLexiconWindow
            // 
            this.buttonOpenLexiconWindow.Image = BookViewer.Properties.Resources.TextboxHS;
            this.buttonOpenLexiconWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenLexiconWindow.Name = "buttonOpenLexiconWindow";
            this.buttonOpenLexiconWindow.Size = new System.Drawing.Size(65, 35);
            this.buttonOpenLexiconWindow.Text = "Dictionary";
            this.buttonOpenLexiconWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenLexiconWindow.Click += new System.EventHandler(this.OpenBookDictionaryButton_Click);
            // 
            // buttonOpenAtlasWindow
            // 
            this.buttonOpenAtlasWindow.Image = BookViewer.Properties.Resources.Web;
            this.buttonOpenAtlasWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenAtlasWindow.Name = "buttonOpenAtlasWindow";
            this.buttonOpenAtlasWindow.Size = new System.Drawing.Size(35, 35);
            this.buttonOpenAtlasWindow.Text = "Map";
            this.buttonOpenAtlasWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenAtlasWindow.Click += new System.EventHandler(this.btnOpenBookMap_Click);
            // 
            // buttonOpenCalendarDayWindow
            // 
            this.buttonOpenCalendarDayWindow.Image = BookViewer.Properties.Resources.Calendar_scheduleHS;
            this.buttonOpenCalendarDayWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenCalendarDayWindow.Name = "buttonOpenCalendarDayWindow";
            this.buttonOpenCalendarDayWindow.Size = new System.Drawing.Size(58, 35);
            this.buttonOpenCalendarDayWindow.Text = "Calendar";
            this.buttonOpenCalendarDayWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenCalendarDayWindow.Click += new System.EventHandler(this.btnOpenCalendarWindow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
            // 
            // buttonOpenOptionsWindow
            // 
            this.buttonOpenOptionsWindow.Image = BookViewer.Properties.Resources.gear_2;
            this.buttonOpenOptionsWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenOptionsWindow.Name = "buttonOpenOptionsWindow";
            this.buttonOpenOptionsWindow.Size = new System.Drawing.Size(53, 35);
            this.buttonOpenOptionsWindow.Text = "Options";
            this.buttonOpenOptionsWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenOptionsWindow.Click += new System.EventHandler(this.OpenBookOptionsButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // buttonOpenHelp
            // 
            this.buttonOpenHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonOpenHelp.Image")));
            this.buttonOpenHelp.ImageTransparentColor = System.Drawing.Color.Black;
            this.buttonOpenHelp.Name = "buttonOpenHelp";
            this.buttonOpenHelp.Size = new System.Drawing.Size(36, 35);
            this.buttonOpenHelp.Text = "Help";
            this.buttonOpenHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenHelp.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // evveliaHelpProvider
            // 
            this.evveliaHelpProvider.HelpNamespace = "";
            // 
            // labelParentWindowStatus
            // 
            this.labelParentWindowStatus.Name = "labelParentWindowStatus";
            this.labelParentWindowStatus.Size = new System.Drawing.Size(39, 17);
            this.labelParentWindowStatus.Text = "Status";
            // 
            // BookViewerStatusBar
            // 
            this.BookViewerStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelParentWindowStatus,
            this.progressParentWindowStatus});
            this.BookViewerStatusBar.Location = new System.Drawing.Point(0, 365);
            this.BookViewerStatusBar.Name = "BookViewerStatusBar";
            this.BookViewerStatusBar.Size = new System.Drawing.Size(774, 22);
            this.BookViewerStatusBar.TabIndex = 2;
            this.BookViewerStatusBar.Text = "StatusStrip";
            // 
            // progressParentWindowStatus
            // 
            this.progressParentWindowStatus.ForeColor = System.Drawing.Color.DodgerBlue;
            this.progressParentWindowStatus.Maximum = 120;
            this.progressParentWindowStatus.Name = "progressParentWindowStatus";
            this.progressParentWindowStatus.Size = new System.Drawing.Size(200, 16);
            this.progressParentWindowStatus.Step = 1;
            this.progressParentWindowStatus.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressParentWindowStatus.ToolTipText = "Installing indexes for searching.";
            // 
            // backgroundWork
            // 
            this.backgroundWork.WorkerReportsProgress = true;
            this.backgroundWork.WorkerSupportsCancellation = true;
            this.backgroundWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWork_DoWork);
            this.backgroundWork.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWork_ProgressChanged);
            this.backgroundWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWork_RunWorkerCompleted);
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanel.Location = new System.Drawing.Point(0, 61);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(774, 304);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel.Theme = new WeifenLuo.WinFormsUI.Docking.PlainTheme(dockPanelSkin1);
            this.dockPanel.TabIndex = 4;
            // 
            // ParentWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 387);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.BookViewerStatusBar);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "ParentWindow";
            this.Text = "Evvelia Bible Study";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ParentWindow_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParentWindow_FormClosing);
            this.Load += new System.EventHandler(this.ParentWindow_Load);
            this.Shown += new System.EventHandler(this.ParentWindow_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.BookViewerStatusBar.ResumeLayout(false);
            this.BookViewerStatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
