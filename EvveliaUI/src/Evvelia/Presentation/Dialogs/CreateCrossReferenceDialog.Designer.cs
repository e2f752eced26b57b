namespace Evvelia.Presentation.Dialogs
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class CreateCrossReferenceDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonCancel;
        private Evvelia.Presentation.Controls.BookIndexControl sourceBookIndexControl;
        private Evvelia.Presentation.Controls.BookIndexControl targetBookIndexControl;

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
            Evvelia.Presentation.Views.ViewState viewState1 = new Evvelia.Presentation.Views.ViewState();
            Evvelia.Presentation.Views.ViewState viewState2 = new Evvelia.Presentation.Views.ViewState();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.sourceBookIndexControl = new Evvelia.Presentation.Controls.BookIndexControl();
            this.targetBookIndexControl = new Evvelia.Presentation.Controls.BookIndexControl();
            this.SuspendLayout();
            // 
            // buttonAdd
            // 
            this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAdd.Location = new System.Drawing.Point(143, 379);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 5;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(220, 379);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // sourceBookIndexControl
            // 
            viewState1.Addendum = ((byte)(0));
            viewState1.BookId = ((byte)(1));
            viewState1.ChapterId = ((byte)(1));
            viewState1.LibraryId = ((byte)(1));
            viewState1.LibraryIds = null;
            viewState1.Range = ((byte)(1));
            viewState1.VerseId = ((byte)(1));
            this.sourceBookIndexControl.BookIndex = viewState1;
            this.sourceBookIndexControl.GroupTitle = "Source Verse";
            this.sourceBookIndexControl.Location = new System.Drawing.Point(3, 2);
            this.sourceBookIndexControl.Name = "sourceBookIndexControl";
            this.sourceBookIndexControl.Size = new System.Drawing.Size(296, 194);
            this.sourceBookIndexControl.TabIndex = 7;
            // 
            // targetBookIndexControl
            // 
            viewState2.Addendum = ((byte)(0));
            viewState2.BookId = ((byte)(1));
            viewState2.ChapterId = ((byte)(1));
            viewState2.LibraryId = ((byte)(1));
            viewState2.LibraryIds = null;
            viewState2.Range = ((byte)(1));
            viewState2.VerseId = ((byte)(1));
            this.targetBookIndexControl.BookIndex = viewState2;
            this.targetBookIndexControl.GroupTitle = "Linked Verse";
            this.targetBookIndexControl.Location = new System.Drawing.Point(3, 189);
            this.targetBookIndexControl.Name = "targetBookIndexControl";
            this.targetBookIndexControl.Size = new System.Drawing.Size(296, 194);
            this.targetBookIndexControl.TabIndex = 8;
            // 
            // CreateCrossReferenceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 414);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.targetBookIndexControl);
            this.Controls.Add(this.sourceBookIndexControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CreateCrossReferenceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Cross Reference";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
