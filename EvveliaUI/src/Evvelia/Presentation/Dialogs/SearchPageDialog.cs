/*
 * Find-on-page dialog: the user enters a text and chooses whether case must match. Each Find Next
 * press asks the HypertextBox given at construction to select the next occurrence, and shows "Not
 * found" when there is none.
 */
namespace Evvelia.Presentation.Dialogs
{
    using System;
    using System.Windows.Forms;
    using Controls;

    /// <summary>
    /// Find on page: selects each occurrence of a text in a HypertextBox in turn.
    /// </summary>
    public class SearchPageDialog : Form
    {
        private readonly HypertextBox hypertextBox;
        private TextBox findTextBox;
        private CheckBox matchCaseCheckBox;
        private Button findNextButton;
        private Button closeButton;
        private Label statusLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchPageDialog"/> class.
        /// </summary>
        /// <param name="hypertextBox">the page to search</param>
        public SearchPageDialog(HypertextBox hypertextBox)
        {
            this.hypertextBox = hypertextBox;
            this.InitializeComponent();
        }

        /// <summary>
        /// Selects the next occurrence, or says that there is none.
        /// </summary>
        private void FindNextButton_Click(object sender, EventArgs e)
        {
            // Pressing Enter also runs this, because findNextButton is the form's AcceptButton.
            // The search position is kept in the HypertextBox, not in this dialog.
            bool found = this.hypertextBox.FindNext(this.findTextBox.Text, this.matchCaseCheckBox.Checked);
            // Clearing the label after a hit removes a "Not found" left over from an earlier miss.
            this.statusLabel.Text = found ? string.Empty : "Not found";
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer generated code
        private void InitializeComponent()
        {
            this.findTextBox = new TextBox();
            this.matchCaseCheckBox = new CheckBox();
            this.findNextButton = new Button();
            this.closeButton = new Button();
            this.statusLabel = new Label();
            this.SuspendLayout();
            // 
            // findTextBox
            // 
            this.findTextBox.Location = new System.Drawing.Point(12, 12);
            this.findTextBox.Name = "findTextBox";
            this.findTextBox.Size = new System.Drawing.Size(220, 20);
            this.findTextBox.TabIndex = 0;
            // 
            // matchCaseCheckBox
            // 
            this.matchCaseCheckBox.Location = new System.Drawing.Point(12, 40);
            this.matchCaseCheckBox.Name = "matchCaseCheckBox";
            this.matchCaseCheckBox.Size = new System.Drawing.Size(120, 20);
            this.matchCaseCheckBox.TabIndex = 1;
            this.matchCaseCheckBox.Text = "Match case";
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(140, 42);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(92, 18);
            // 
            // findNextButton
            // 
            this.findNextButton.Location = new System.Drawing.Point(244, 10);
            this.findNextButton.Name = "findNextButton";
            this.findNextButton.Size = new System.Drawing.Size(80, 23);
            this.findNextButton.TabIndex = 2;
            this.findNextButton.Text = "Find Next";
            this.findNextButton.Click += new EventHandler(this.FindNextButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(244, 38);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new EventHandler(this.CloseButton_Click);
            // 
            // SearchPageDialog
            // 
            this.AcceptButton = this.findNextButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(336, 72);
            this.Controls.Add(this.findTextBox);
            this.Controls.Add(this.matchCaseCheckBox);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.findNextButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SearchPageDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Find on Page";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
