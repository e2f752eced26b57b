/*
 * Collects a first name, last name and registration key and writes them, trimmed, under the
 * program's configuration subkey in HKEY_LOCAL_MACHINE. It then asks ApplicationLicense.GetLicense
 * for the result. The dialog closes with OK only when that check passes; otherwise it stays open
 * so the entries can be corrected, and Cancel closes it.
 */
namespace Evvelia.Presentation.Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Evvelia.Common.Diagnostics;
    using Evvelia.Common.Resources;
    using Evvelia.Common.Utility;
    using Microsoft.Win32;

    /// <summary>
    /// Registers the product: stores the name and the registration key where the licence check
    /// reads them, then runs that check.
    /// </summary>
    public class RegistrationDialog : Form
    {
        private Log log = Log.Instance;

        private Label firstNameLabel;
        private TextBox firstNameTextBox;
        private Label lastNameLabel;
        private TextBox lastNameTextBox;
        private Label keyLabel;
        private TextBox keyTextBox;
        private Button registerButton;
        private Button cancelButton;

        /// <summary>
        /// Initializes a new instance of the RegistrationDialog class.
        /// </summary>
        public RegistrationDialog()
        {
            this.InitializeComponent();
        }

        private void RegisterButton_Click(object sender, EventArgs e)
        {
            // Writing under HKEY_LOCAL_MACHINE can throw, for example without the needed rights;
            // the error is only logged.
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Constants.EVVELIA_CONFIG_REGISTRY_SUBKEY))
                {
                    key.SetValue("FirstName", this.firstNameTextBox.Text.Trim());
                    key.SetValue("LastName", this.lastNameTextBox.Text.Trim());
                    key.SetValue("InstalledId", this.keyTextBox.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, "Failed to store the registration.", ex);
            }

            // The check runs whether or not the write above succeeded.
            if (ApplicationLicense.GetLicense())
            {
                MessageBox.Show(this, "Thank you for registering Evvelia Bible Study.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // registerButton has no DialogResult of its own, so Enter runs this handler
                // instead of closing the form, and only this line closes it.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, "The registration key is not valid for this name.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            this.firstNameLabel = new System.Windows.Forms.Label();
            this.firstNameTextBox = new System.Windows.Forms.TextBox();
            this.lastNameLabel = new System.Windows.Forms.Label();
            this.lastNameTextBox = new System.Windows.Forms.TextBox();
            this.keyLabel = new System.Windows.Forms.Label();
            this.keyTextBox = new System.Windows.Forms.TextBox();
            this.registerButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // firstNameLabel
            // 
            this.firstNameLabel.Location = new System.Drawing.Point(12, 15);
            this.firstNameLabel.Name = "firstNameLabel";
            this.firstNameLabel.Size = new System.Drawing.Size(110, 20);
            this.firstNameLabel.Text = "&First name:";
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.Location = new System.Drawing.Point(128, 12);
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new System.Drawing.Size(240, 20);
            // 
            // lastNameLabel
            // 
            this.lastNameLabel.Location = new System.Drawing.Point(12, 43);
            this.lastNameLabel.Name = "lastNameLabel";
            this.lastNameLabel.Size = new System.Drawing.Size(110, 20);
            this.lastNameLabel.Text = "&Last name:";
            // 
            // lastNameTextBox
            // 
            this.lastNameTextBox.Location = new System.Drawing.Point(128, 40);
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new System.Drawing.Size(240, 20);
            // 
            // keyLabel
            // 
            this.keyLabel.Location = new System.Drawing.Point(12, 71);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Size = new System.Drawing.Size(110, 20);
            this.keyLabel.Text = "Registration &key:";
            // 
            // keyTextBox
            // 
            this.keyTextBox.Location = new System.Drawing.Point(128, 68);
            this.keyTextBox.Name = "keyTextBox";
            this.keyTextBox.Size = new System.Drawing.Size(240, 20);
            // 
            // registerButton
            // 
            this.registerButton.Location = new System.Drawing.Point(212, 104);
            this.registerButton.Name = "registerButton";
            this.registerButton.Size = new System.Drawing.Size(75, 23);
            this.registerButton.Text = "&Register";
            this.registerButton.Click += new System.EventHandler(this.RegisterButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(293, 104);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            // 
            // RegistrationDialog
            // 
            this.AcceptButton = this.registerButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(380, 139);
            this.Controls.Add(this.firstNameLabel);
            this.Controls.Add(this.firstNameTextBox);
            this.Controls.Add(this.lastNameLabel);
            this.Controls.Add(this.lastNameTextBox);
            this.Controls.Add(this.keyLabel);
            this.Controls.Add(this.keyTextBox);
            this.Controls.Add(this.registerButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register Evvelia Bible Study";
            this.ResumeLayout(false);
        }
    }
}
