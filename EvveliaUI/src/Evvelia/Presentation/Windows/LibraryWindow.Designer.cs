namespace Evvelia.Presentation.Windows
{
    partial class LibraryWindow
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibraryWindow));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Scripture", 0, 1);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Liturgy", 0, 1);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Catechism", 0, 1);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Apologetics", 0, 1);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Councils", 0, 1);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Encyclicals", 0, 1);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Church Fathers", 0, 1);
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Prayers", 0, 1);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Daily Homily", 22, 22);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Traditional Calendar", 22, 22);
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Devotions", 0, 1, new System.Windows.Forms.TreeNode[] {
            treeNode9,
            treeNode10});
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Sacred Music", 0, 1);
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Interactive Atlas", 25, 25);
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Maps", 0, 1, new System.Windows.Forms.TreeNode[] {
            treeNode13});
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Videos", 0, 1);
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Images", 0, 1);
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Canon Law", 0, 1);
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Spirituality", 0, 1);
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Sacred Architecture", 0, 1);
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("Encyclopedia", 0, 1);
            this.contextVideoFavorites = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextOpenFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.contextDeleteVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.contextVideoRssMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextAddFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.contextOpenVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRefreshFeed = new System.Windows.Forms.ToolStripMenuItem();
            this.WorkspacePaneImageList = new System.Windows.Forms.ImageList(this.components);
            this.treeDocumentLibrary = new System.Windows.Forms.TreeView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonLibraryRefresh = new System.Windows.Forms.ToolStripButton();
            this.playToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextVideoFavorites.SuspendLayout();
            this.contextVideoRssMenu.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextVideoFavorites
            // 
            this.contextVideoFavorites.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextOpenFavorite,
            this.contextDeleteVideo});
            this.contextVideoFavorites.Name = "contextVideoFavorites";
            this.contextVideoFavorites.Size = new System.Drawing.Size(153, 70);
            // 
            // contextOpenFavorite
            // 
            this.contextOpenFavorite.Image = global::BookViewer.Properties.Resources.PublishToWebHS;
            this.contextOpenFavorite.Name = "contextOpenFavorite";
            this.contextOpenFavorite.Size = new System.Drawing.Size(152, 22);
            this.contextOpenFavorite.Text = "&Open Video";
            this.contextOpenFavorite.Click += new System.EventHandler(this.openToolStripMenuItem1_Click);
            // 
            // contextDeleteVideo
            // 
            this.contextDeleteVideo.Image = global::BookViewer.Properties.Resources.delete;
            this.contextDeleteVideo.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextDeleteVideo.Name = "contextDeleteVideo";
            this.contextDeleteVideo.Size = new System.Drawing.Size(152, 22);
            this.contextDeleteVideo.Text = "&Delete Video";
            this.contextDeleteVideo.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // contextVideoRssMenu
            // 
            this.contextVideoRssMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextAddFavorite,
            this.contextOpenVideo,
            this.contextRefreshFeed});
            this.contextVideoRssMenu.Name = "contextVideoRssMenu";
            this.contextVideoRssMenu.Size = new System.Drawing.Size(161, 70);
            // 
            // contextAddFavorite
            // 
            this.contextAddFavorite.Image = global::BookViewer.Properties.Resources.AddToFavoritesHS;
            this.contextAddFavorite.Name = "contextAddFavorite";
            this.contextAddFavorite.Size = new System.Drawing.Size(160, 22);
            this.contextAddFavorite.Text = "&Add to Favorites";
            this.contextAddFavorite.Click += new System.EventHandler(this.addFavoriteMenuItem_Click);
            // 
            // contextOpenVideo
            // 
            this.contextOpenVideo.Image = global::BookViewer.Properties.Resources.PublishToWebHS;
            this.contextOpenVideo.Name = "contextOpenVideo";
            this.contextOpenVideo.Size = new System.Drawing.Size(160, 22);
            this.contextOpenVideo.Text = "&Open Video";
            this.contextOpenVideo.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // contextRefreshFeed
            // 
            this.contextRefreshFeed.Image = ((System.Drawing.Image)(resources.GetObject("contextRefreshFeed.Image")));
            this.contextRefreshFeed.Name = "contextRefreshFeed";
            this.contextRefreshFeed.Size = new System.Drawing.Size(160, 22);
            this.contextRefreshFeed.Text = "&Refresh RSS";
            this.contextRefreshFeed.Click += new System.EventHandler(this.refreshMenuItem_Click);
            // 
            // WorkspacePaneImageList
            // 
            this.WorkspacePaneImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("WorkspacePaneImageList.ImageStream")));
            this.WorkspacePaneImageList.TransparentColor = System.Drawing.Color.Magenta;
            this.WorkspacePaneImageList.Images.SetKeyName(0, "CLSDFOLD.ICO");
            this.WorkspacePaneImageList.Images.SetKeyName(1, "OPENFOLD.ICO");
            this.WorkspacePaneImageList.Images.SetKeyName(2, "sound.ico");
            this.WorkspacePaneImageList.Images.SetKeyName(3, "InsertPage.bmp");
            this.WorkspacePaneImageList.Images.SetKeyName(4, "VSProject_xsl.bmp");
            this.WorkspacePaneImageList.Images.SetKeyName(5, "Webcontrol_Appearanceeditorpart.bmp");
            this.WorkspacePaneImageList.Images.SetKeyName(6, "Flag_blueHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(7, "Flag_greenHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(8, "Flag_redHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(9, "Book_angleHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(10, "sacredmusicicon.png");
            this.WorkspacePaneImageList.Images.SetKeyName(11, "sound.ico");
            this.WorkspacePaneImageList.Images.SetKeyName(12, "CommentHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(13, "Utility_VBScript.ico");
            this.WorkspacePaneImageList.Images.SetKeyName(14, "imagesicon.png");
            this.WorkspacePaneImageList.Images.SetKeyName(15, "VSProject_report.bmp");
            this.WorkspacePaneImageList.Images.SetKeyName(16, "Webcontrol_Advancededitorpart.bmp");
            this.WorkspacePaneImageList.Images.SetKeyName(17, "book_addressHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(18, "EnvelopeHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(19, "EditInformationHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(20, "Liturgy.ico");
            this.WorkspacePaneImageList.Images.SetKeyName(21, "videosicon.png");
            this.WorkspacePaneImageList.Images.SetKeyName(22, "book_active_directory.bmp");
            this.WorkspacePaneImageList.Images.SetKeyName(23, "OrganizerHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(24, "mapsicon.png");
            this.WorkspacePaneImageList.Images.SetKeyName(25, "Web.png");
            this.WorkspacePaneImageList.Images.SetKeyName(26, "rss.png");
            this.WorkspacePaneImageList.Images.SetKeyName(27, "Annotation_New.png");
            // 
            // treeDocumentLibrary
            // 
            this.treeDocumentLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeDocumentLibrary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeDocumentLibrary.ImageIndex = 0;
            this.treeDocumentLibrary.ImageList = this.WorkspacePaneImageList;
            this.treeDocumentLibrary.Location = new System.Drawing.Point(-1, 28);
            this.treeDocumentLibrary.Name = "treeDocumentLibrary";
            treeNode1.ImageIndex = 0;
            treeNode1.Name = "ScriptureNode";
            treeNode1.SelectedImageIndex = 1;
            treeNode1.Tag = "Scripture";
            treeNode1.Text = "Scripture";
            treeNode2.ImageIndex = 0;
            treeNode2.Name = "LiturgyNode";
            treeNode2.SelectedImageIndex = 1;
            treeNode2.Text = "Liturgy";
            treeNode3.ImageIndex = 0;
            treeNode3.Name = "CatechismNode";
            treeNode3.SelectedImageIndex = 1;
            treeNode3.Tag = "";
            treeNode3.Text = "Catechism";
            treeNode4.ImageIndex = 0;
            treeNode4.Name = "ApologeticsNode";
            treeNode4.SelectedImageIndex = 1;
            treeNode4.Text = "Apologetics";
            treeNode5.ImageIndex = 0;
            treeNode5.Name = "CouncilsNode";
            treeNode5.SelectedImageIndex = 1;
            treeNode5.Text = "Councils";
            treeNode6.ImageIndex = 0;
            treeNode6.Name = "EncyclicalsNode";
            treeNode6.SelectedImageIndex = 1;
            treeNode6.Text = "Encyclicals";
            treeNode7.ImageIndex = 0;
            treeNode7.Name = "ChurchFathersNode";
            treeNode7.SelectedImageIndex = 1;
            treeNode7.Text = "Church Fathers";
            treeNode8.ImageIndex = 0;
            treeNode8.Name = "PrayersNode";
            treeNode8.SelectedImageIndex = 1;
            treeNode8.Text = "Prayers";
            treeNode9.ImageIndex = 22;
            treeNode9.Name = "DailyHomilyNode";
            treeNode9.SelectedImageIndex = 22;
            treeNode9.Tag = "http://www.olamshrine.com/Mass_homilies.html";
            treeNode9.Text = "Daily Homily";
            treeNode10.ImageIndex = 22;
            treeNode10.Name = "CalendarNode";
            treeNode10.SelectedImageIndex = 22;
            treeNode10.Tag = "CalendarObject";
            treeNode10.Text = "Traditional Calendar";
            treeNode11.ImageIndex = 0;
            treeNode11.Name = "DailyDevotionsNode";
            treeNode11.SelectedImageIndex = 1;
            treeNode11.Text = "Devotions";
            treeNode12.ImageIndex = 0;
            treeNode12.Name = "SacredMusicNode";
            treeNode12.SelectedImageIndex = 1;
            treeNode12.Text = "Sacred Music";
            treeNode13.ImageIndex = 25;
            treeNode13.Name = "AtlasWindowNode";
            treeNode13.SelectedImageIndex = 25;
            treeNode13.Text = "Interactive Atlas";
            treeNode14.ImageIndex = 0;
            treeNode14.Name = "MapsNode";
            treeNode14.SelectedImageIndex = 1;
            treeNode14.Text = "Maps";
            treeNode15.ImageIndex = 0;
            treeNode15.Name = "VideosNode";
            treeNode15.SelectedImageIndex = 1;
            treeNode15.Text = "Videos";
            treeNode16.ImageIndex = 0;
            treeNode16.Name = "ImagesNode";
            treeNode16.SelectedImageIndex = 1;
            treeNode16.Text = "Images";
            treeNode17.ImageIndex = 0;
            treeNode17.Name = "CanonLawNode";
            treeNode17.SelectedImageIndex = 1;
            treeNode17.Text = "Canon Law";
            treeNode18.ImageIndex = 0;
            treeNode18.Name = "SpiritualityNode";
            treeNode18.SelectedImageIndex = 1;
            treeNode18.Text = "Spirituality";
            treeNode19.ImageIndex = 0;
            treeNode19.Name = "SacredArchitectureNode";
            treeNode19.SelectedImageIndex = 1;
            treeNode19.Text = "Sacred Architecture";
            treeNode20.ImageIndex = 0;
            treeNode20.Name = "EncyclopediaNode";
            treeNode20.SelectedImageIndex = 1;
            treeNode20.Text = "Encyclopedia";
            this.treeDocumentLibrary.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode11,
            treeNode12,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode20});
            this.treeDocumentLibrary.SelectedImageIndex = 1;
            this.treeDocumentLibrary.Size = new System.Drawing.Size(233, 357);
            this.treeDocumentLibrary.TabIndex = 1;
            this.treeDocumentLibrary.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.DocumentLibraryTreeView_NodeMouseDoubleClick);
            this.treeDocumentLibrary.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DocumentLibraryTreeView_MouseDown);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonLibraryRefresh});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(229, 25);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "ToolStrip";
            // 
            // buttonLibraryRefresh
            // 
            this.buttonLibraryRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonLibraryRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonLibraryRefresh.Image")));
            this.buttonLibraryRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonLibraryRefresh.Name = "buttonLibraryRefresh";
            this.buttonLibraryRefresh.Size = new System.Drawing.Size(23, 22);
            this.buttonLibraryRefresh.Text = "Refresh";
            this.buttonLibraryRefresh.Click += new System.EventHandler(this.BookRefreshButton_Click);
            // 
            // playToolStripMenuItem
            // 
            this.playToolStripMenuItem.Name = "playToolStripMenuItem";
            this.playToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // LibraryWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(229, 383);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.treeDocumentLibrary);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LibraryWindow";
            this.TabText = "Library";
            this.Text = "Library";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BookLibrary_FormClosing);
            this.ParentChanged += new System.EventHandler(this.BookLibrary_ParentChanged);
            this.contextVideoFavorites.ResumeLayout(false);
            this.contextVideoRssMenu.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList WorkspacePaneImageList;
        private System.Windows.Forms.TreeView treeDocumentLibrary;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton buttonLibraryRefresh;
        private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextVideoRssMenu;
        private System.Windows.Forms.ToolStripMenuItem contextAddFavorite;
        private System.Windows.Forms.ToolStripMenuItem contextRefreshFeed;
        private System.Windows.Forms.ToolStripMenuItem contextOpenVideo;
        private System.Windows.Forms.ContextMenuStrip contextVideoFavorites;
        private System.Windows.Forms.ToolStripMenuItem contextOpenFavorite;
        private System.Windows.Forms.ToolStripMenuItem contextDeleteVideo;
    }
}
