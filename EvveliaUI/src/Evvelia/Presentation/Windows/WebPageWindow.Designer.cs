namespace Evvelia.Presentation.Windows
{
    partial class WebPageWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebPageWindow));
            this.BookHypertextBox = new Evvelia.Presentation.Controls.HypertextBox();
            this.BookToolStrip = new System.Windows.Forms.ToolStrip();
            this.btnBackPage = new System.Windows.Forms.ToolStripButton();
            this.btnNextPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SearchInDocumentToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.BookSaveButton = new System.Windows.Forms.ToolStripButton();
            this.BookRefreshButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.BookPrintPreviewButton = new System.Windows.Forms.ToolStripButton();
            this.BookPrintButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.BookPrintPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.BookPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.BookPageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.BookPrintDialog = new System.Windows.Forms.PrintDialog();
            this.BookToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // BookHypertextBox
            // 
            this.BookHypertextBox.AllowNavigation = true;
            this.BookHypertextBox.AutoScroll = true;
            this.BookHypertextBox.BodyHtml = null;
            this.BookHypertextBox.BodyText = null;
            this.BookHypertextBox.CustomContextMenu = null;
            this.BookHypertextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BookHypertextBox.DocumentText = "<HTML><HEAD></HEAD>\r\n<BODY></BODY></HTML>";
            this.BookHypertextBox.DrawRightToLeft = false;
            this.BookHypertextBox.EditMode = false;
            this.BookHypertextBox.EditorBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.BookHypertextBox.EditorForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.BookHypertextBox.FontName = null;
            this.BookHypertextBox.FontSize = Evvelia.Presentation.Controls.FontSize.NA;
            this.BookHypertextBox.HyperScrollEnabled = true;
            this.BookHypertextBox.Location = new System.Drawing.Point(0, 23);
            this.BookHypertextBox.Name = "BookHypertextBox";
            this.BookHypertextBox.Size = new System.Drawing.Size(887, 399);
            this.BookHypertextBox.TabIndex = 3;
            this.BookHypertextBox.WordWrap = false;
            // 
            // BookToolStrip
            // 
            this.BookToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnBackPage,
            this.btnNextPage,
            this.toolStripSeparator1,
            this.SearchInDocumentToolStripButton,
            this.BookSaveButton,
            this.BookRefreshButton,
            this.toolStripSeparator6,
            this.BookPrintPreviewButton,
            this.BookPrintButton,
            this.toolStripSeparator4});
            this.BookToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.BookToolStrip.Location = new System.Drawing.Point(0, 0);
            this.BookToolStrip.Name = "BookToolStrip";
            this.BookToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.BookToolStrip.Size = new System.Drawing.Size(887, 23);
            this.BookToolStrip.Stretch = true;
            this.BookToolStrip.TabIndex = 4;
            // 
            // btnBackPage
            // 
            this.btnBackPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBackPage.Image = BookViewer.Properties.Resources.GoToPrevious;
            this.btnBackPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBackPage.Name = "btnBackPage";
            this.btnBackPage.Size = new System.Drawing.Size(23, 20);
            this.btnBackPage.Text = "Go Back";
            this.btnBackPage.Click += new System.EventHandler(this.btnBackPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNextPage.Image = BookViewer.Properties.Resources.GoToNextHS;
            this.btnNextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(23, 20);
            this.btnNextPage.Text = "Go Forward";
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // SearchInDocumentToolStripButton
            // 
            this.SearchInDocumentToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SearchInDocumentToolStripButton.Image = BookViewer.Properties.Resources.FindHS;
            this.SearchInDocumentToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SearchInDocumentToolStripButton.Name = "SearchInDocumentToolStripButton";
            this.SearchInDocumentToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.SearchInDocumentToolStripButton.Text = "Search on Page";
            this.SearchInDocumentToolStripButton.Click += new System.EventHandler(this.SearchInDocumentToolStripButton_Click);
            // 
            // BookSaveButton
            // 
            this.BookSaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BookSaveButton.Image = BookViewer.Properties.Resources.SaveAsWebPageHS;
            this.BookSaveButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.BookSaveButton.Name = "BookSaveButton";
            this.BookSaveButton.Size = new System.Drawing.Size(23, 20);
            this.BookSaveButton.Text = "Save";
            this.BookSaveButton.Click += new System.EventHandler(this.BookSaveButton_Click);
            // 
            // BookRefreshButton
            // 
            this.BookRefreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BookRefreshButton.Image = ((System.Drawing.Image)(resources.GetObject("BookRefreshButton.Image")));
            this.BookRefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BookRefreshButton.Name = "BookRefreshButton";
            this.BookRefreshButton.Size = new System.Drawing.Size(23, 20);
            this.BookRefreshButton.Text = "Refresh";
            this.BookRefreshButton.Click += new System.EventHandler(this.BookRefreshButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 23);
            // 
            // BookPrintPreviewButton
            // 
            this.BookPrintPreviewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BookPrintPreviewButton.Image = ((System.Drawing.Image)(resources.GetObject("BookPrintPreviewButton.Image")));
            this.BookPrintPreviewButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.BookPrintPreviewButton.Name = "BookPrintPreviewButton";
            this.BookPrintPreviewButton.Size = new System.Drawing.Size(23, 20);
            this.BookPrintPreviewButton.Text = "Print Preview";
            this.BookPrintPreviewButton.Click += new System.EventHandler(this.BookPrintPreviewButton_Click);
            // 
            // BookPrintButton
            // 
            this.BookPrintButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BookPrintButton.Image = ((System.Drawing.Image)(resources.GetObject("BookPrintButton.Image")));
            this.BookPrintButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.BookPrintButton.Name = "BookPrintButton";
            this.BookPrintButton.Size = new System.Drawing.Size(23, 20);
            this.BookPrintButton.Text = "Print";
            this.BookPrintButton.Click += new System.EventHandler(this.BookPrintButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
            // 
            // BookPrintPreviewDialog
            // 
            this.BookPrintPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.BookPrintPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.BookPrintPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.BookPrintPreviewDialog.Document = this.BookPrintDocument;
            this.BookPrintPreviewDialog.Enabled = true;
            this.BookPrintPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("BookPrintPreviewDialog.Icon")));
            this.BookPrintPreviewDialog.Name = "BookPrintPreviewDialog";
            this.BookPrintPreviewDialog.Visible = false;
            // 
            // BookPageSetupDialog
            // 
            this.BookPageSetupDialog.Document = this.BookPrintDocument;
            // 
            // BookPrintDialog
            // 
            this.BookPrintDialog.Document = this.BookPrintDocument;
            this.BookPrintDialog.UseEXDialog = true;
            // 
            // WebPageWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(887, 422);
            this.Controls.Add(this.BookHypertextBox);
            this.Controls.Add(this.BookToolStrip);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WebPageWindow";
            this.Text = "Web View";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WebPageWindow_FormClosing);
            this.ParentChanged += new System.EventHandler(this.BookWebPage_ParentChanged);
            this.BookToolStrip.ResumeLayout(false);
            this.BookToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Evvelia.Presentation.Controls.HypertextBox BookHypertextBox;
        private System.Windows.Forms.ToolStrip BookToolStrip;
        private System.Windows.Forms.ToolStripButton btnBackPage;
        private System.Windows.Forms.ToolStripButton btnNextPage;
        private System.Windows.Forms.ToolStripButton BookSaveButton;
        private System.Windows.Forms.ToolStripButton BookRefreshButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton BookPrintPreviewButton;
        private System.Windows.Forms.ToolStripButton BookPrintButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.PrintPreviewDialog BookPrintPreviewDialog;
        private System.Drawing.Printing.PrintDocument BookPrintDocument;
        private System.Windows.Forms.PageSetupDialog BookPageSetupDialog;
        private System.Windows.Forms.PrintDialog BookPrintDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton SearchInDocumentToolStripButton;
    }
}
