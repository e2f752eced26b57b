/*
 * Provides a small always-on-top tool window with no control box, holding a status label and a
 * progress bar docked at the bottom that runs from 0 to 100. Callers update it through the status
 * property, the step method, or by setting the value directly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EvveliaCustomAction
{
    public class InstallProgressBar : System.Windows.Forms.Form
	{
        #region Constructor and Destructor

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblStatus;

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 63);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(333, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Location = new System.Drawing.Point(76, 9);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(60, 13);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Installing ...";
            // 
            // InstallProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 86);
            this.ControlBox = false;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InstallProgressBar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "  Configuring application...";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

		public InstallProgressBar()
		{
            InitializeComponent ();
			// Set up the progress bar.
            progressBar1.Step = 10;
            // With Step 10 and range 0–100, ten StepForward calls fill the bar, and PerformStep
            // stops at Maximum.
            progressBar1.Maximum = 100;
            progressBar1.Minimum = 0;
            progressBar1.Visible = true;
		}

		public string SetStatus
		{
            get 
            {
                return this.lblStatus.Text;
            }
			set
			{
                this.lblStatus.Text = value;
            }
		}

		public void StepForward()
		{
			this.progressBar1.PerformStep();
		}

        public int Progress {
            get {
                return progressBar1.Value;
            }
            set {
                // Setting a value outside 0–100 makes ProgressBar throw
                // ArgumentOutOfRangeException.
                progressBar1.Value = value;
            }
        }

    }
}
