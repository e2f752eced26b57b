using Evvelia.Presentation.Controls;
using BookViewer.Properties;
using System.Windows.Forms;

namespace Evvelia.Presentation.Windows
{
    partial class LexiconWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripTextBox queryBoxText;
        private ToolStripButton btnSearchForWord;
        private ToolStripSeparator toolStripSeparator1;
        private HypertextBox BookDictionaryHypertextBox;
        private System.Windows.Forms.ToolStripButton LookUpOptionsButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LexiconWindow));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.queryBoxText = new System.Windows.Forms.ToolStripTextBox();
            this.btnSearchForWord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.LookUpOptionsButton = new System.Windows.Forms.ToolStripButton();
            this.BookDictionaryHypertextBox = new Evvelia.Presentation.Controls.HypertextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.queryBoxText,
            this.btnSearchForWord,
            this.toolStripSeparator1,
            this.LookUpOptionsButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(646, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // queryBoxText
            // 
            this.queryBoxText.Name = "queryBoxText";
            this.queryBoxText.Size = new System.Drawing.Size(170, 25);
            // 
            // btnSearchForWord
            // 
            this.btnSearchForWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSearchForWord.Image = ((System.Drawing.Image)(resources.GetObject("btnSearchForWord.Image")));
            this.btnSearchForWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearchForWord.Name = "btnSearchForWord";
            this.btnSearchForWord.Size = new System.Drawing.Size(23, 22);
            this.btnSearchForWord.Text = "Search";
            this.btnSearchForWord.Click += new System.EventHandler(this.LookUpWordButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // LookUpOptionsButton
            // 
            this.LookUpOptionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LookUpOptionsButton.Image = BookViewer.Properties.Resources.gear_2;
            this.LookUpOptionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LookUpOptionsButton.Name = "LookUpOptionsButton";
            this.LookUpOptionsButton.Size = new System.Drawing.Size(23, 22);
            this.LookUpOptionsButton.Text = "Advanced Options";
            this.LookUpOptionsButton.Click += new System.EventHandler(this.LookUpOptionsButton_Click);
            // 
            // BookDictionaryHypertextBox
            // 
            this.BookDictionaryHypertextBox.AllowNavigation = true;
            this.BookDictionaryHypertextBox.AutoScroll = true;
            this.BookDictionaryHypertextBox.BodyHtml = null;
            this.BookDictionaryHypertextBox.BodyText = null;
            this.BookDictionaryHypertextBox.CustomContextMenu = null;
            this.BookDictionaryHypertextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BookDictionaryHypertextBox.DocumentText = "<HTML><HEAD></HEAD>\r\n<BODY></BODY></HTML>";
            this.BookDictionaryHypertextBox.DrawRightToLeft = false;
            this.BookDictionaryHypertextBox.EditMode = false;
            this.BookDictionaryHypertextBox.EditorBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.BookDictionaryHypertextBox.EditorForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.BookDictionaryHypertextBox.FontName = null;
            this.BookDictionaryHypertextBox.FontSize = Evvelia.Presentation.Controls.FontSize.NA;
            this.BookDictionaryHypertextBox.HyperScrollEnabled = true;
            this.BookDictionaryHypertextBox.Location = new System.Drawing.Point(0, 25);
            this.BookDictionaryHypertextBox.Name = "BookDictionaryHypertextBox";
            this.BookDictionaryHypertextBox.Size = new System.Drawing.Size(646, 392);
            this.BookDictionaryHypertextBox.TabIndex = 3;
            this.BookDictionaryHypertextBox.WordWrap = false;
            // 
            // BookLexicon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 417);
            this.Controls.Add(this.BookDictionaryHypertextBox);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BookLexicon";
            this.TabText = "Dictionary ";
            this.Text = "Dictionary";
            this.ParentChanged += new System.EventHandler(this.LexiconWindow_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
