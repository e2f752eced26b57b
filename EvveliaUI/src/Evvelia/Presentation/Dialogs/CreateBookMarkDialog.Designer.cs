namespace Evvelia.Presentation.Dialogs
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class CreateBookMarkDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelFootnote;
        private System.Windows.Forms.TextBox textFootnote;
        private Evvelia.Presentation.Controls.BookIndexControl bookIndexControl;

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
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelFootnote = new System.Windows.Forms.Label();
            this.textFootnote = new System.Windows.Forms.TextBox();
            this.bookIndexControl = new Evvelia.Presentation.Controls.BookIndexControl();
            this.SuspendLayout();
            // 
            // bookIndexControl
            // 
            this.bookIndexControl.GroupTitle = "Verse";
            this.bookIndexControl.Location = new System.Drawing.Point(3, 2);
            this.bookIndexControl.Name = "bookIndexControl";
            this.bookIndexControl.Size = new System.Drawing.Size(296, 194);
            this.bookIndexControl.TabIndex = 0;
            // 
            // labelFootnote
            // 
            this.labelFootnote.AutoSize = true;
            this.labelFootnote.Location = new System.Drawing.Point(6, 200);
            this.labelFootnote.Name = "labelFootnote";
            this.labelFootnote.TabIndex = 1;
            this.labelFootnote.Text = "Footnote";
            // 
            // textFootnote
            // 
            this.textFootnote.Location = new System.Drawing.Point(6, 218);
            this.textFootnote.Multiline = true;
            this.textFootnote.Name = "textFootnote";
            this.textFootnote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textFootnote.Size = new System.Drawing.Size(290, 80);
            this.textFootnote.TabIndex = 2;
            // 
            // buttonAdd
            // 
            this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAdd.Location = new System.Drawing.Point(143, 306);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(220, 306);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // CreateBookMarkDialog
            // 
            this.AcceptButton = this.buttonAdd;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 338);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.textFootnote);
            this.Controls.Add(this.labelFootnote);
            this.Controls.Add(this.bookIndexControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CreateBookMarkDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Bookmark";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
