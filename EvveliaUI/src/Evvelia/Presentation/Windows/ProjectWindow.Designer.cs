using System;

namespace Evvelia.Presentation.Windows
{
    partial class ProjectWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectWindow));
            this.WorkspacePaneImageList = new System.Windows.Forms.ImageList(this.components);
            this.ProjectTreeView = new System.Windows.Forms.TreeView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonNewProject = new System.Windows.Forms.ToolStripButton();
            this.buttonRemoveProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonExportProjects = new System.Windows.Forms.ToolStripButton();
            this.buttonImportProjects = new System.Windows.Forms.ToolStripButton();
            this.contextBookCommentMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextGoToNoteBook = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRemoveNoteBook = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCrossReferenceMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextGoToCrossReference = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRemoveCrossReference = new System.Windows.Forms.ToolStripMenuItem();
            this.contextBookmarkMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextGoToBookMark = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRemoveBookMark = new System.Windows.Forms.ToolStripMenuItem();
            this.contextWorkspaceMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRemoveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRenameProject = new System.Windows.Forms.ToolStripMenuItem();
            this.BookProjectToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.contextSearchMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextGoToSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRemoveSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMapMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextGoToAtlasMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRemoveAtlasMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip.SuspendLayout();
            this.contextBookCommentMenuStrip.SuspendLayout();
            this.contextCrossReferenceMenuStrip.SuspendLayout();
            this.contextBookmarkMenuStrip.SuspendLayout();
            this.contextWorkspaceMenuStrip.SuspendLayout();
            this.contextSearchMenuStrip.SuspendLayout();
            this.contextMapMenuStrip.SuspendLayout();
            this.SuspendLayout();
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
            this.WorkspacePaneImageList.Images.SetKeyName(6, "bookmark_blueicon.png");
            this.WorkspacePaneImageList.Images.SetKeyName(7, "crossreference_greenicon.png");
            this.WorkspacePaneImageList.Images.SetKeyName(8, "commentary_redicon.png");
            this.WorkspacePaneImageList.Images.SetKeyName(9, "Book_angleHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(10, "cdmusic.ico");
            this.WorkspacePaneImageList.Images.SetKeyName(11, "sound.ico");
            this.WorkspacePaneImageList.Images.SetKeyName(12, "CommentHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(13, "Utility_VBScript.ico");
            this.WorkspacePaneImageList.Images.SetKeyName(14, "ColorHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(15, "VSProject_report.bmp");
            this.WorkspacePaneImageList.Images.SetKeyName(16, "Webcontrol_Advancededitorpart.bmp");
            this.WorkspacePaneImageList.Images.SetKeyName(17, "book_addressHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(18, "EnvelopeHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(19, "EditInformationHS.png");
            this.WorkspacePaneImageList.Images.SetKeyName(20, "chalice.ico");
            this.WorkspacePaneImageList.Images.SetKeyName(21, "camera.bmp");
            this.WorkspacePaneImageList.Images.SetKeyName(22, "search.ico");
            this.WorkspacePaneImageList.Images.SetKeyName(23, "booksearch_purpleicon.png");
            this.WorkspacePaneImageList.Images.SetKeyName(24, "booklink_yellowicon.png");
            this.WorkspacePaneImageList.Images.SetKeyName(25, "Web.png");
            // 
            // ProjectTreeView
            // 
            this.ProjectTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProjectTreeView.ImageIndex = 0;
            this.ProjectTreeView.ImageList = this.WorkspacePaneImageList;
            this.ProjectTreeView.Location = new System.Drawing.Point(0, 28);
            this.ProjectTreeView.Name = "ProjectTreeView";
            this.ProjectTreeView.SelectedImageKey = "OPENFOLD.ICO";
            this.ProjectTreeView.Size = new System.Drawing.Size(209, 395);
            this.ProjectTreeView.TabIndex = 0;
            this.ProjectTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.ProjectTreeView_AfterLabelEdit);
            this.ProjectTreeView.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.ProjectTreeView_NodeMouseHover);
            this.ProjectTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ProjectTreeView_NodeMouseDoubleClick);
            this.ProjectTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProjectTreeView_MouseDown);
            this.ProjectTreeView.MouseLeave += new System.EventHandler(this.ProjectTreeView_MouseLeave);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonNewProject,
            this.buttonRemoveProject,
            this.toolStripSeparator1,
            this.buttonRefresh,
            this.toolStripSeparator2,
            this.buttonExportProjects,
            this.buttonImportProjects});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(209, 25);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "ToolStrip";
            // 
            // buttonNewProject
            // 
            this.buttonNewProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonNewProject.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewProject.Image")));
            this.buttonNewProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNewProject.Name = "buttonNewProject";
            this.buttonNewProject.Size = new System.Drawing.Size(23, 22);
            this.buttonNewProject.Text = "Add Project";
            this.buttonNewProject.Click += new System.EventHandler(this.AddProjectButton_Click);
            // 
            // buttonRemoveProject
            // 
            this.buttonRemoveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRemoveProject.Image = global::BookViewer.Properties.Resources.delete1;
            this.buttonRemoveProject.Name = "buttonRemoveProject";
            this.buttonRemoveProject.Size = new System.Drawing.Size(23, 22);
            this.buttonRemoveProject.Click += new System.EventHandler(this.RemoveProjectButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
            this.buttonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(23, 22);
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.Click += new System.EventHandler(this.BookRefreshButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonExportProjects
            // 
            this.buttonExportProjects.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonExportProjects.Image = global::BookViewer.Properties.Resources.VSProject_generatedfile;
            this.buttonExportProjects.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonExportProjects.Name = "buttonExportProjects";
            this.buttonExportProjects.Size = new System.Drawing.Size(23, 22);
            this.buttonExportProjects.Text = "Export Projects";
            this.buttonExportProjects.Click += new System.EventHandler(this.ExportProjectsButton_Click);
            // 
            // buttonImportProjects
            // 
            this.buttonImportProjects.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonImportProjects.Image = global::BookViewer.Properties.Resources.Webcontrol_Fileupload;
            this.buttonImportProjects.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonImportProjects.Name = "buttonImportProjects";
            this.buttonImportProjects.Size = new System.Drawing.Size(23, 22);
            this.buttonImportProjects.Text = "Import Projects";
            this.buttonImportProjects.Click += new System.EventHandler(this.ImportProjectsButton_Click);
            // 
            // contextBookCommentMenuStrip
            // 
            this.contextBookCommentMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextGoToNoteBook,
            this.contextRemoveNoteBook});
            this.contextBookCommentMenuStrip.Name = "contextBookCommentMenuStrip";
            this.contextBookCommentMenuStrip.Size = new System.Drawing.Size(160, 70);
            // 
            // contextGoToNoteBook
            // 
            this.contextGoToNoteBook.Image = global::BookViewer.Properties.Resources.PreviousPageHS;
            this.contextGoToNoteBook.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextGoToNoteBook.Name = "contextGoToNoteBook";
            this.contextGoToNoteBook.Size = new System.Drawing.Size(159, 22);
            this.contextGoToNoteBook.Text = "Go to Notebook";
            this.contextGoToNoteBook.Click += new System.EventHandler(this.GoToNoteBookToolStripMenuItem_Click);
            // 
            // contextRemoveNoteBook
            // 
            this.contextRemoveNoteBook.Image = global::BookViewer.Properties.Resources.delete;
            this.contextRemoveNoteBook.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextRemoveNoteBook.Name = "contextRemoveNoteBook";
            this.contextRemoveNoteBook.Size = new System.Drawing.Size(159, 22);
            this.contextRemoveNoteBook.Text = "Remove from Notebook";
            this.contextRemoveNoteBook.Click += new System.EventHandler(this.RemoveCommentToolStripMenuItem_Click);
            // 
            // contextCrossReferenceMenuStrip
            // 
            this.contextCrossReferenceMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextGoToCrossReference,
            this.contextRemoveCrossReference});
            this.contextCrossReferenceMenuStrip.Name = "contextCrossReferenceMenuStrip";
            this.contextCrossReferenceMenuStrip.Size = new System.Drawing.Size(205, 48);
            // 
            // contextGoToCrossReference
            // 
            this.contextGoToCrossReference.Image = global::BookViewer.Properties.Resources.PreviousPageHS;
            this.contextGoToCrossReference.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextGoToCrossReference.Name = "contextGoToCrossReference";
            this.contextGoToCrossReference.Size = new System.Drawing.Size(204, 22);
            this.contextGoToCrossReference.Text = "Go to Cross Reference";
            this.contextGoToCrossReference.Click += new System.EventHandler(this.GoToCrossReferenceToolStripMenuItem_Click);
            // 
            // contextRemoveCrossReference
            // 
            this.contextRemoveCrossReference.Image = global::BookViewer.Properties.Resources.delete;
            this.contextRemoveCrossReference.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextRemoveCrossReference.Name = "contextRemoveCrossReference";
            this.contextRemoveCrossReference.Size = new System.Drawing.Size(204, 22);
            this.contextRemoveCrossReference.Text = "Remove Cross Reference";
            this.contextRemoveCrossReference.Click += new System.EventHandler(this.RemoveCrossReferenceToolStripMenuItem_Click);
            // 
            // contextBookmarkMenuStrip
            // 
            this.contextBookmarkMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextGoToBookMark,
            this.contextRemoveBookMark});
            this.contextBookmarkMenuStrip.Name = "contextBookmarkMenuStrip";
            this.contextBookmarkMenuStrip.Size = new System.Drawing.Size(175, 48);
            // 
            // contextGoToBookMark
            // 
            this.contextGoToBookMark.Image = global::BookViewer.Properties.Resources.PreviousPageHS;
            this.contextGoToBookMark.Name = "contextGoToBookMark";
            this.contextGoToBookMark.Size = new System.Drawing.Size(174, 22);
            this.contextGoToBookMark.Text = "Go to Bookmark";
            this.contextGoToBookMark.Click += new System.EventHandler(this.GoToBookmarkToolStripMenuItem_Click);
            // 
            // contextRemoveBookMark
            // 
            this.contextRemoveBookMark.Image = global::BookViewer.Properties.Resources.delete;
            this.contextRemoveBookMark.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextRemoveBookMark.Name = "contextRemoveBookMark";
            this.contextRemoveBookMark.Size = new System.Drawing.Size(174, 22);
            this.contextRemoveBookMark.Text = "Remove Bookmark";
            this.contextRemoveBookMark.Click += new System.EventHandler(this.RemoveBookmarkToolStripMenuItem_Click);
            // 
            // contextWorkspaceMenuStrip
            // 
            this.contextWorkspaceMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextNewProject,
            this.contextRemoveProject,
            this.contextRenameProject});
            this.contextWorkspaceMenuStrip.Name = "contextWorkspaceMenuStrip";
            this.contextWorkspaceMenuStrip.Size = new System.Drawing.Size(179, 70);
            // 
            // contextNewProject
            // 
            this.contextNewProject.Image = global::BookViewer.Properties.Resources.AddTableHS;
            this.contextNewProject.Name = "contextNewProject";
            this.contextNewProject.Size = new System.Drawing.Size(178, 22);
            this.contextNewProject.Text = "Add Project";
            this.contextNewProject.Click += new System.EventHandler(this.AddProjectToolStripMenuItem_Click);
            // 
            // contextRemoveProject
            // 
            this.contextRemoveProject.Image = global::BookViewer.Properties.Resources.delete;
            this.contextRemoveProject.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextRemoveProject.Name = "contextRemoveProject";
            this.contextRemoveProject.Size = new System.Drawing.Size(178, 22);
            this.contextRemoveProject.Text = "Remove Project";
            this.contextRemoveProject.Click += new System.EventHandler(this.RemoveProjectToolStripMenuItem_Click);
            // 
            // contextRenameProject
            // 
            this.contextRenameProject.Image = global::BookViewer.Properties.Resources.RenameFolderHS;
            this.contextRenameProject.Name = "contextRenameProject";
            this.contextRenameProject.Size = new System.Drawing.Size(178, 22);
            this.contextRenameProject.Text = "Rename Project";
            this.contextRenameProject.Click += new System.EventHandler(this.RenameProjectToolStripMenuItem_Click);
            // 
            // BookProjectToolTip
            // 
            this.BookProjectToolTip.AutomaticDelay = 0;
            this.BookProjectToolTip.AutoPopDelay = 30000;
            this.BookProjectToolTip.BackColor = System.Drawing.Color.LightCyan;
            this.BookProjectToolTip.InitialDelay = 0;
            this.BookProjectToolTip.ReshowDelay = 0;
            this.BookProjectToolTip.ShowAlways = true;
            this.BookProjectToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // contextSearchMenuStrip
            // 
            this.contextSearchMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextGoToSearch,
            this.contextRemoveSearch});
            this.contextSearchMenuStrip.Name = "contextSearchMenuStrip";
            this.contextSearchMenuStrip.Size = new System.Drawing.Size(156, 48);
            // 
            // contextGoToSearch
            // 
            this.contextGoToSearch.Image = global::BookViewer.Properties.Resources.PreviousPageHS;
            this.contextGoToSearch.Name = "contextGoToSearch";
            this.contextGoToSearch.Size = new System.Drawing.Size(155, 22);
            this.contextGoToSearch.Text = "Go To Search";
            this.contextGoToSearch.Click += new System.EventHandler(this.GoToSearchToolStripMenuItem_Click);
            // 
            // contextRemoveSearch
            // 
            this.contextRemoveSearch.Image = global::BookViewer.Properties.Resources.delete;
            this.contextRemoveSearch.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextRemoveSearch.Name = "contextRemoveSearch";
            this.contextRemoveSearch.Size = new System.Drawing.Size(155, 22);
            this.contextRemoveSearch.Text = "Remove Search";
            this.contextRemoveSearch.Click += new System.EventHandler(this.RemoveSearchToolStripMenuItem_Click);
            // 
            // contextMapMenuStrip
            // 
            this.contextMapMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextGoToAtlasMarker,
            this.contextRemoveAtlasMarker});
            this.contextMapMenuStrip.Name = "contextMapMenuStrip";
            this.contextMapMenuStrip.Size = new System.Drawing.Size(145, 48);
            // 
            // contextGoToAtlasMarker
            // 
            this.contextGoToAtlasMarker.Image = global::BookViewer.Properties.Resources.Web;
            this.contextGoToAtlasMarker.Name = "contextGoToAtlasMarker";
            this.contextGoToAtlasMarker.Size = new System.Drawing.Size(144, 22);
            this.contextGoToAtlasMarker.Text = "Go to Map";
            this.contextGoToAtlasMarker.Click += new System.EventHandler(this.GoToAtlasToolStripMenuItem_Click);
            // 
            // contextRemoveAtlasMarker
            // 
            this.contextRemoveAtlasMarker.Image = global::BookViewer.Properties.Resources.delete;
            this.contextRemoveAtlasMarker.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextRemoveAtlasMarker.Name = "contextRemoveAtlasMarker";
            this.contextRemoveAtlasMarker.Size = new System.Drawing.Size(144, 22);
            this.contextRemoveAtlasMarker.Text = "Remove Map";
            this.contextRemoveAtlasMarker.Click += new System.EventHandler(this.RemoveAtlasToolStripMenuItem_Click);
            // 
            // ProjectWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(209, 422);
            this.Controls.Add(this.ProjectTreeView);
            this.Controls.Add(this.toolStrip);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProjectWindow";
            this.TabText = "Project";
            this.Text = "Project";
            this.ParentChanged += new System.EventHandler(this.BookProject_ParentChanged);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.contextBookCommentMenuStrip.ResumeLayout(false);
            this.contextCrossReferenceMenuStrip.ResumeLayout(false);
            this.contextBookmarkMenuStrip.ResumeLayout(false);
            this.contextWorkspaceMenuStrip.ResumeLayout(false);
            this.contextSearchMenuStrip.ResumeLayout(false);
            this.contextMapMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView ProjectTreeView;
        private System.Windows.Forms.ContextMenuStrip contextBookCommentMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem contextRemoveNoteBook;
        private System.Windows.Forms.ToolStripMenuItem contextGoToNoteBook;
        private System.Windows.Forms.ContextMenuStrip contextCrossReferenceMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem contextRemoveCrossReference;
        private System.Windows.Forms.ToolStripMenuItem contextGoToCrossReference;
        private System.Windows.Forms.ContextMenuStrip contextBookmarkMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem contextRemoveBookMark;
        private System.Windows.Forms.ToolStripMenuItem contextGoToBookMark;
        private System.Windows.Forms.ContextMenuStrip contextWorkspaceMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem contextNewProject;
        private System.Windows.Forms.ToolStripMenuItem contextRemoveProject;
        private System.Windows.Forms.ToolStripMenuItem contextRenameProject;
        private System.Windows.Forms.ImageList WorkspacePaneImageList;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton buttonNewProject;
        private System.Windows.Forms.ToolStripButton buttonRemoveProject;
        private System.Windows.Forms.ToolStripButton buttonRefresh;
        private System.Windows.Forms.ToolTip BookProjectToolTip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton buttonExportProjects;
        private System.Windows.Forms.ToolStripButton buttonImportProjects;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ContextMenuStrip contextSearchMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem contextGoToSearch;
        private System.Windows.Forms.ToolStripMenuItem contextRemoveSearch;
        private System.Windows.Forms.ContextMenuStrip contextMapMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem contextGoToAtlasMarker;
        private System.Windows.Forms.ToolStripMenuItem contextRemoveAtlasMarker;
    }
}
