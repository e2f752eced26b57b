namespace Evvelia.Presentation.Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Splash screen shown while the main window starts; its bar moves one step per start stage.
    /// </summary>
    public class SplashScreenDialog : Form
    {
        /// <summary>
        /// Number of start stages the main window reports.
        /// </summary>
        private const int StartStages = 10;

        /// <summary>
        /// The splash screen of this run.
        /// </summary>
        private static SplashScreenDialog instance;

        private Label titleLabel;
        private ProgressBar statusProgressBar;

        /// <summary>
        /// Initializes a new instance of the SplashScreenDialog class.
        /// </summary>
        public SplashScreenDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the splash screen of this run; one not yet shown if StartSplash was not called.
        /// </summary>
        public static SplashScreenDialog Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SplashScreenDialog();
                }

                return instance;
            }
        }

        /// <summary>
        /// Shows the splash screen. It runs on the calling (UI) thread, so the main window's start
        /// stages can move its bar directly.
        /// </summary>
        public static void StartSplash()
        {
            Instance.Show();
            Instance.Refresh();
        }

        /// <summary>
        /// Closes the splash screen.
        /// </summary>
        public static void StopSplash()
        {
            if (instance != null)
            {
                instance.Close();
                instance.Dispose();
                instance = null;
            }
        }

        /// <summary>
        /// Moves the bar one start stage on.
        /// </summary>
        public void StatusIncrement()
        {
            this.statusProgressBar.PerformStep();
            if (this.Visible)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Repaints the splash screen with its title and bar at once. Mono's Refresh paints only the
        /// form's own window and leaves its child windows to the message loop, which does not run
        /// before the main window has started.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            foreach (Control control in this.Controls)
            {
                control.Update();
            }
        }

        private void InitializeComponent()
        {
            this.titleLabel = new System.Windows.Forms.Label();
            this.statusProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = "Evvelia Bible Study";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // statusProgressBar
            // 
            this.statusProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusProgressBar.Maximum = StartStages;
            this.statusProgressBar.Name = "statusProgressBar";
            this.statusProgressBar.Size = new System.Drawing.Size(400, 16);
            this.statusProgressBar.Step = 1;
            this.statusProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // SplashScreenDialog
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.statusProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreenDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Evvelia Bible Study";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
