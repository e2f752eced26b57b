namespace Evvelia.Presentation.Windows
{
    partial class BookMarkWindow
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookMarkWindow));
            this.BookmarkImageList = new System.Windows.Forms.ImageList(this.components);
            this.BookmarkListBox = new System.Windows.Forms.CheckedListBox();
            this.BookmarkContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextAddBookMark = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAddCrossReference = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAddProject = new System.Windows.Forms.ToolStripMenuItem();
            this.contextGotoBookMark = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRemoveBookMark = new System.Windows.Forms.ToolStripMenuItem();
            this.BookmarkToolBar = new System.Windows.Forms.ToolStrip();
            this.buttonAddBookMark = new System.Windows.Forms.ToolStripButton();
            this.buttonRemoveBookMark = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonSaveFootnote = new System.Windows.Forms.ToolStripButton();
            this.buttonGoToBookMark = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.comboProject = new System.Windows.Forms.ToolStripComboBox();
            this.buttonAddProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonExportBookMarks = new System.Windows.Forms.ToolStripButton();
            this.buttonImportBookMarks = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonOpenBookMarkOptions = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BookmarkFootnote = new Evvelia.Presentation.Controls.HypertextBox();
            this.BookmarkContextMenuStrip.SuspendLayout();
            this.BookmarkToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BookmarkImageList
            // 
            this.BookmarkImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("BookmarkImageList.ImageStream")));
            this.BookmarkImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.BookmarkImageList.Images.SetKeyName(0, "collection.ico");
            this.BookmarkImageList.Images.SetKeyName(1, "bookclosed.ico");
            this.BookmarkImageList.Images.SetKeyName(2, "chapter.ico");
            this.BookmarkImageList.Images.SetKeyName(3, "verse.ico");
            this.BookmarkImageList.Images.SetKeyName(4, "arrow.ico");
            this.BookmarkImageList.Images.SetKeyName(5, "root.ico");
            this.BookmarkImageList.Images.SetKeyName(6, "book.ico");
            // 
            // BookmarkListBox
            // 
            this.BookmarkListBox.ContextMenuStrip = this.BookmarkContextMenuStrip;
            this.BookmarkListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BookmarkListBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BookmarkListBox.HorizontalScrollbar = true;
            this.BookmarkListBox.Location = new System.Drawing.Point(0, 0);
            this.BookmarkListBox.Name = "BookmarkListBox";
            this.BookmarkListBox.Size = new System.Drawing.Size(495, 137);
            this.BookmarkListBox.TabIndex = 1;
            this.BookmarkListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.BookmarkListBox_ItemCheck);
            this.BookmarkListBox.SelectedIndexChanged += new System.EventHandler(this.BookmarkListBox_SelectedIndexChanged);
            this.BookmarkListBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.BookmarkListBox_Format);
            this.BookmarkListBox.DoubleClick += new System.EventHandler(this.ContextGotoBookmark_Click);
            // 
            // BookmarkContextMenuStrip
            // 
            this.BookmarkContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextAddBookMark,
            this.contextAddCrossReference,
            this.contextAddProject,
            this.contextGotoBookMark,
            this.contextRemoveBookMark});
            this.BookmarkContextMenuStrip.Name = "BookmarkContextMenuStrip";
            this.BookmarkContextMenuStrip.Size = new System.Drawing.Size(184, 136);
            // 
            // contextAddBookMark
            // 
            this.contextAddBookMark.Image = global::BookViewer.Properties.Resources.bookmark;
            this.contextAddBookMark.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextAddBookMark.Name = "contextAddBookMark";
            this.contextAddBookMark.Size = new System.Drawing.Size(183, 22);
            this.contextAddBookMark.Text = "Add Bookmark";
            this.contextAddBookMark.Click += new System.EventHandler(this.AddBookMarkToolStripMenuItem_Click);
            // 
            // contextAddCrossReference
            // 
            this.contextAddCrossReference.Image = global::BookViewer.Properties.Resources.crossreference;
            this.contextAddCrossReference.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextAddCrossReference.Name = "contextAddCrossReference";
            this.contextAddCrossReference.Size = new System.Drawing.Size(183, 22);
            this.contextAddCrossReference.Text = "&Add Cross Reference";
            this.contextAddCrossReference.Click += new System.EventHandler(this.AddCrossReferenceToolStripMenuItem_Click);
            // 
            // contextAddProject
            // 
            this.contextAddProject.Image = global::BookViewer.Properties.Resources.VSProject_genericproject_small;
            this.contextAddProject.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextAddProject.Name = "contextAddProject";
            this.contextAddProject.Size = new System.Drawing.Size(183, 22);
            this.contextAddProject.Text = "Add To Project";
            this.contextAddProject.Click += new System.EventHandler(this.AddToProjectToolStripMenuItem_Click);
            // 
            // contextGotoBookMark
            // 
            this.contextGotoBookMark.Image = global::BookViewer.Properties.Resources.PreviousPageHS;
            this.contextGotoBookMark.Name = "contextGotoBookMark";
            this.contextGotoBookMark.Size = new System.Drawing.Size(183, 22);
            this.contextGotoBookMark.Text = "&Go to Bookmark";
            this.contextGotoBookMark.Click += new System.EventHandler(this.ContextGotoBookmark_Click);
            // 
            // contextRemoveBookMark
            // 
            this.contextRemoveBookMark.Image = global::BookViewer.Properties.Resources.delete;
            this.contextRemoveBookMark.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextRemoveBookMark.Name = "contextRemoveBookMark";
            this.contextRemoveBookMark.Size = new System.Drawing.Size(183, 22);
            this.contextRemoveBookMark.Text = "&Remove Bookmark";
            this.contextRemoveBookMark.Click += new System.EventHandler(this.ContextRemoveBookmark_Click);
            // 
            // BookmarkToolBar
            // 
            this.BookmarkToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonAddBookMark,
            this.buttonRemoveBookMark,
            this.toolStripSeparator1,
            this.buttonSaveFootnote,
            this.buttonGoToBookMark,
            this.toolStripSeparator2,
            this.comboProject,
            this.buttonAddProject,
            this.toolStripSeparator3,
            this.buttonExportBookMarks,
            this.buttonImportBookMarks,
            this.toolStripSeparator4,
            this.buttonOpenBookMarkOptions});
            this.BookmarkToolBar.Location = new System.Drawing.Point(0, 0);
            this.BookmarkToolBar.Name = "BookmarkToolBar";
            this.BookmarkToolBar.Size = new System.Drawing.Size(495, 25);
            this.BookmarkToolBar.TabIndex = 2;
            this.BookmarkToolBar.Text = "toolStrip1";
            // 
            // buttonAddBookMark
            // 
            this.buttonAddBookMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAddBookMark.Image = global::BookViewer.Properties.Resources.AddBookMark;
            this.buttonAddBookMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAddBookMark.Name = "buttonAddBookMark";
            this.buttonAddBookMark.Size = new System.Drawing.Size(23, 22);
            this.buttonAddBookMark.Text = "Add Bookmark";
            this.buttonAddBookMark.Click += new System.EventHandler(this.BookMarkAdd_Click);
            // 
            // buttonRemoveBookMark
            // 
            this.buttonRemoveBookMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRemoveBookMark.Image = global::BookViewer.Properties.Resources.RemoveBookMark;
            this.buttonRemoveBookMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRemoveBookMark.Name = "buttonRemoveBookMark";
            this.buttonRemoveBookMark.Size = new System.Drawing.Size(23, 22);
            this.buttonRemoveBookMark.Text = "Remove Bookmark";
            this.buttonRemoveBookMark.Click += new System.EventHandler(this.BookmarkRemove_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonSaveFootnote
            // 
            this.buttonSaveFootnote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSaveFootnote.Enabled = false;
            this.buttonSaveFootnote.Image = global::BookViewer.Properties.Resources.saveHS;
            this.buttonSaveFootnote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSaveFootnote.Name = "buttonSaveFootnote";
            this.buttonSaveFootnote.Size = new System.Drawing.Size(23, 22);
            this.buttonSaveFootnote.Text = "Update Footnote";
            this.buttonSaveFootnote.Click += new System.EventHandler(this.UpdateFootnoteButton_Click);
            // 
            // buttonGoToBookMark
            // 
            this.buttonGoToBookMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonGoToBookMark.Enabled = false;
            this.buttonGoToBookMark.Image = global::BookViewer.Properties.Resources.GoToBookMark;
            this.buttonGoToBookMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonGoToBookMark.Name = "buttonGoToBookMark";
            this.buttonGoToBookMark.Size = new System.Drawing.Size(23, 22);
            this.buttonGoToBookMark.Text = "Goto Bookmark";
            this.buttonGoToBookMark.Click += new System.EventHandler(this.BookmarkGoto_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // comboProject
            // 
            this.comboProject.Enabled = false;
            this.comboProject.Name = "comboProject";
            this.comboProject.Size = new System.Drawing.Size(121, 25);
            this.comboProject.Text = "New Project";
            this.comboProject.DropDown += new System.EventHandler(this.ProjectComboBox_DropDown);
            // 
            // buttonAddProject
            // 
            this.buttonAddProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAddProject.Enabled = false;
            this.buttonAddProject.Image = global::BookViewer.Properties.Resources.AddToProject;
            this.buttonAddProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAddProject.Name = "buttonAddProject";
            this.buttonAddProject.Size = new System.Drawing.Size(23, 22);
            this.buttonAddProject.Text = "Add To Project";
            this.buttonAddProject.Click += new System.EventHandler(this.AddToProject_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonExportBookMarks
            // 
            this.buttonExportBookMarks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonExportBookMarks.Image = global::BookViewer.Properties.Resources.VSProject_generatedfile;
            this.buttonExportBookMarks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonExportBookMarks.Name = "buttonExportBookMarks";
            this.buttonExportBookMarks.Size = new System.Drawing.Size(23, 22);
            this.buttonExportBookMarks.Text = "Export Bookmarks";
            this.buttonExportBookMarks.Click += new System.EventHandler(this.ExportBookmarksButton_Click);
            // 
            // buttonImportBookMarks
            // 
            this.buttonImportBookMarks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonImportBookMarks.Image = global::BookViewer.Properties.Resources.Webcontrol_Fileupload;
            this.buttonImportBookMarks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonImportBookMarks.Name = "buttonImportBookMarks";
            this.buttonImportBookMarks.Size = new System.Drawing.Size(23, 22);
            this.buttonImportBookMarks.Text = "Import Bookmarks";
            this.buttonImportBookMarks.Click += new System.EventHandler(this.ImportBookmarksButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonOpenBookMarkOptions
            // 
            this.buttonOpenBookMarkOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonOpenBookMarkOptions.Image = global::BookViewer.Properties.Resources.gear_2;
            this.buttonOpenBookMarkOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenBookMarkOptions.Name = "buttonOpenBookMarkOptions";
            this.buttonOpenBookMarkOptions.Size = new System.Drawing.Size(23, 22);
            this.buttonOpenBookMarkOptions.Text = "Advanced Options";
            this.buttonOpenBookMarkOptions.Click += new System.EventHandler(this.AdvancedBookmarkOptionsButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.BookmarkListBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(495, 275);
            this.splitContainer1.SplitterDistance = 137;
            this.splitContainer1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.BookmarkFootnote);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(495, 134);
            this.panel1.TabIndex = 4;
            // 
            // BookmarkFootnote
            // 
            this.BookmarkFootnote.AllowNavigation = true;
            this.BookmarkFootnote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BookmarkFootnote.AutoScroll = true;
            this.BookmarkFootnote.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BookmarkFootnote.BodyHtml = null;
            this.BookmarkFootnote.BodyText = null;
            this.BookmarkFootnote.CustomContextMenu = null;
            this.BookmarkFootnote.DocumentText = "<HTML><HEAD>\r\n<META name=GENERATOR content=\"MSHTML 9.00.8112.16450\"></HEAD>\r\n<BO" +
    "DY></BODY></HTML>";
            this.BookmarkFootnote.DrawRightToLeft = false;
            this.BookmarkFootnote.EditMode = true;
            this.BookmarkFootnote.EditorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BookmarkFootnote.EditorForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.BookmarkFootnote.FontSize = Evvelia.Presentation.Controls.FontSize.Three;
            this.BookmarkFootnote.HyperScrollEnabled = true;
            this.BookmarkFootnote.Location = new System.Drawing.Point(0, 0);
            this.BookmarkFootnote.Name = "BookmarkFootnote";
            this.BookmarkFootnote.Size = new System.Drawing.Size(493, 133);
            this.BookmarkFootnote.TabIndex = 5;
            this.BookmarkFootnote.WordWrap = true;
            // 
            // BookMarkWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 300);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.BookmarkToolBar);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BookMarkWindow";
            this.TabText = "Bookmark + Note ";
            this.Text = "Bookmark + Note";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Bookmark_FormClosing);
            this.ParentChanged += new System.EventHandler(this.Bookmark_ParentChanged);
            this.BookmarkContextMenuStrip.ResumeLayout(false);
            this.BookmarkToolBar.ResumeLayout(false);
            this.BookmarkToolBar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
