/*
 * Start-up tip dialog that picks a tip from a fixed list by the day of the year and lets the user
 * step through the rest in a loop. The show-at-startup checkbox is written straight back to the
 * shared AppSettings.
 */
namespace Evvelia.Presentation.Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Evvelia.Common.Configuration;

    /// <summary>
    /// Tip of the day, shown at start while the ShowTipOfDay option is on.
    /// </summary>
    public class TipOfDayDialog : Form
    {
        /// <summary>
        /// The tips, one a day in turn.
        /// </summary>
        private static readonly string[] Tips =
        {
            "Open several Scripture windows side by side from the toolbar to compare libraries.",
            "Right-click a verse to add a bookmark, a cross reference or to search for the selection.",
            "Windows > Save Layout keeps the arrangement of your windows; Load Layout brings it back.",
            "The History window lists the passages you visited; double-click one to go back to it.",
            "Tools > Options sets fonts, history length and more; changes apply to the open windows.",
            "The Calendar shows the feasts, fasting and abstinence days of the traditional calendar."
        };

        private AppSettings appSettings = AppSettings.Instance;

        private int tipIndex;

        private Label titleLabel;
        private Label tipLabel;
        private CheckBox showAtStartupCheckBox;
        private Button nextButton;
        private Button closeButton;

        /// <summary>
        /// Initializes a new instance of the TipOfDayDialog class.
        /// </summary>
        public TipOfDayDialog()
        {
            this.InitializeComponent();

            // InitializeComponent has already wired the CheckedChanged handler, so this assignment
            // may fire it and write the same value back to the settings.
            this.showAtStartupCheckBox.Checked = this.appSettings.ShowTipOfDay;
            // Day 45 gives 45 % 6 = 3, the fourth tip, so each day opens on a different tip and
            // the cycle repeats every six days.
            this.tipIndex = DateTime.Today.DayOfYear % Tips.Length;
            this.tipLabel.Text = Tips[this.tipIndex];
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            // Wraps from the last tip to the first, so index 5 becomes 0.
            this.tipIndex = (this.tipIndex + 1) % Tips.Length;
            this.tipLabel.Text = Tips[this.tipIndex];
        }

        private void ShowAtStartupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is saved on every toggle rather than on close, so closing with Escape
            // keeps the change.
            this.appSettings.ShowTipOfDay = this.showAtStartupCheckBox.Checked;
        }

        private void InitializeComponent()
        {
            this.titleLabel = new System.Windows.Forms.Label();
            this.tipLabel = new System.Windows.Forms.Label();
            this.showAtStartupCheckBox = new System.Windows.Forms.CheckBox();
            this.nextButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(12, 12);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(376, 24);
            this.titleLabel.Text = "Did you know...";
            // 
            // tipLabel
            // 
            this.tipLabel.BackColor = System.Drawing.SystemColors.Window;
            this.tipLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tipLabel.Location = new System.Drawing.Point(12, 44);
            this.tipLabel.Name = "tipLabel";
            this.tipLabel.Padding = new System.Windows.Forms.Padding(6);
            this.tipLabel.Size = new System.Drawing.Size(376, 96);
            // 
            // showAtStartupCheckBox
            // 
            this.showAtStartupCheckBox.Location = new System.Drawing.Point(12, 150);
            this.showAtStartupCheckBox.Name = "showAtStartupCheckBox";
            this.showAtStartupCheckBox.Size = new System.Drawing.Size(200, 24);
            this.showAtStartupCheckBox.Text = "&Show tips at startup";
            this.showAtStartupCheckBox.CheckedChanged += new System.EventHandler(this.ShowAtStartupCheckBox_CheckedChanged);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(232, 150);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.Text = "&Next Tip";
            this.nextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(313, 150);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.Text = "&Close";
            // 
            // TipOfDayDialog
            // 
            this.AcceptButton = this.closeButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(400, 186);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.tipLabel);
            this.Controls.Add(this.showAtStartupCheckBox);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipOfDayDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tip of the Day";
            this.ResumeLayout(false);
        }
    }
}
