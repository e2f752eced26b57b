/*
 * Shows a modal dialog for proxy settings and keeps them as values under a subkey of the local
 * machine registry. The constructor builds the controls and then reads any stored values into
 * them. OK writes them back and closes the dialog. Cancel closes it and writes nothing. The
 * password is encrypted and decrypted with a key derived from the user name, so loading and saving
 * must both derive that key the same way.
 */
using System;
using System.Windows.Forms;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Utility;
using Microsoft.Win32;

namespace RendaVio
{
    /// <summary>
    /// The proxy settings of the updater, kept in the program's registry key.
    /// </summary>
    public class EvveliaProxy : System.Windows.Forms.Form
    {
        #region Constructor
        /// <summary>
        /// Prepares the dialog and fills it from the registry.
        /// </summary>
        public EvveliaProxy()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because setting the checkbox here raises
            // CheckedChanged, which the designer code wires to enable the group box.
            this.LoadSettings();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the proxy values into the dialog.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                // Opened read-only; a missing key leaves every control at its designer default,
                // such as port 80 and proxy off.
                using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(RegistrySubKey, false))
                {
                    if (subKey == null)
                    {
                        return;
                    }

                    // A stored DWord of 1 converts to true and 0 to false. Reads run in order, so
                    // an exception from any step, such as a stored port outside 1 to 65535, leaves
                    // the later controls unfilled and is only logged.
                    this.chkProxyEnabled.Checked = Convert.ToBoolean(subKey.GetValue("ProxyEnabled", 0));
                    this.txtProxyAddress.Text = subKey.GetValue("ProxyAddress", "").ToString();
                    this.numProxyPort.Value = Convert.ToInt32(subKey.GetValue("ProxyPort", 80));
                    this.txtProxyUserName.Text = subKey.GetValue("ProxyUserName", "").ToString();

                    string password = subKey.GetValue("ProxyPassword", "").ToString();
                    if (password.Length != 0)
                    {
                        // The key comes from the stored user name, which SaveSettings trimmed, so
                        // it matches the key used to encrypt.
                        this.txtProxyPassword.Text = Encryption.DecryptString(password, UserPart(this.txtProxyUserName.Text) + "...");
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Exception, "We were unable to read the proxy settings.", ex);
            }
        }

        /// <summary>
        /// Writes the proxy values of the dialog; the password is kept encrypted with the user name.
        /// </summary>
        private void SaveSettings()
        {
            // CreateSubKey opens or creates the key for writing. Exceptions, such as denied
            // access, propagate to btnOK_Click, which keeps the dialog open.
            using (RegistryKey subKey = Registry.LocalMachine.CreateSubKey(RegistrySubKey))
            {
                subKey.SetValue("ProxyEnabled", this.chkProxyEnabled.Checked ? 1 : 0, RegistryValueKind.DWord);
                subKey.SetValue("ProxyAddress", this.txtProxyAddress.Text.Trim());
                subKey.SetValue("ProxyPort", Convert.ToInt32(this.numProxyPort.Value), RegistryValueKind.DWord);
                subKey.SetValue("ProxyUserName", this.txtProxyUserName.Text.Trim());
                subKey.SetValue("ProxyPassword",
                                Encryption.EncryptString(this.txtProxyPassword.Text, UserPart(this.txtProxyUserName.Text.Trim()) + "..."));
            }
        }

        /// <summary>
        /// The user name without its domain, as the updater splits "DOMAIN\user".
        /// </summary>
        /// <param name="userName">The user name as entered.</param>
        /// <returns>The part after the domain.</returns>
        private static string UserPart(string userName)
        {
            if (userName.Contains(@"\"))
            {
                char[] delimiterChars = { ' ', '\\' };
                return userName.Split(delimiterChars, 2, StringSplitOptions.RemoveEmptyEntries)[1];
            }

            return userName;
        }
        #endregion

        #region Event handlers
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog closes with OK only after every value is written.
                this.SaveSettings();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Exception, "We were unable to save the proxy settings.", ex);
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkProxyEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The group starts disabled in the designer, so its fields are editable only while the
            // box is checked.
            this.grpProxy.Enabled = this.chkProxyEnabled.Checked;
        }
        #endregion

        #region Designer Created Code

        private const string RegistrySubKey = @"Software\Meldeza Corporation\Evvelia Bible Study";
        /// <summary>
        /// One shared log instance serves every dialog instance.
        /// </summary>
        private static Log log = Log.Instance;
        private CheckBox chkProxyEnabled;
        private GroupBox grpProxy;
        private Label lblProxyAddress;
        private TextBox txtProxyAddress;
        private Label lblProxyPort;
        private NumericUpDown numProxyPort;
        private Label lblProxyUserName;
        private TextBox txtProxyUserName;
        private Label lblProxyPassword;
        private TextBox txtProxyPassword;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkProxyEnabled = new System.Windows.Forms.CheckBox();
            this.grpProxy = new System.Windows.Forms.GroupBox();
            this.lblProxyAddress = new System.Windows.Forms.Label();
            this.txtProxyAddress = new System.Windows.Forms.TextBox();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.numProxyPort = new System.Windows.Forms.NumericUpDown();
            this.lblProxyUserName = new System.Windows.Forms.Label();
            this.txtProxyUserName = new System.Windows.Forms.TextBox();
            this.lblProxyPassword = new System.Windows.Forms.Label();
            this.txtProxyPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).BeginInit();
            this.SuspendLayout();
            // 
            // chkProxyEnabled
            // 
            this.chkProxyEnabled.Location = new System.Drawing.Point(12, 12);
            this.chkProxyEnabled.Name = "chkProxyEnabled";
            this.chkProxyEnabled.Size = new System.Drawing.Size(300, 20);
            this.chkProxyEnabled.TabIndex = 0;
            this.chkProxyEnabled.Text = "Use a proxy server";
            this.chkProxyEnabled.CheckedChanged += new System.EventHandler(this.chkProxyEnabled_CheckedChanged);
            // 
            // grpProxy
            // 
            this.grpProxy.Controls.Add(this.lblProxyAddress);
            this.grpProxy.Controls.Add(this.txtProxyAddress);
            this.grpProxy.Controls.Add(this.lblProxyPort);
            this.grpProxy.Controls.Add(this.numProxyPort);
            this.grpProxy.Controls.Add(this.lblProxyUserName);
            this.grpProxy.Controls.Add(this.txtProxyUserName);
            this.grpProxy.Controls.Add(this.lblProxyPassword);
            this.grpProxy.Controls.Add(this.txtProxyPassword);
            this.grpProxy.Enabled = false;
            this.grpProxy.Location = new System.Drawing.Point(12, 38);
            this.grpProxy.Name = "grpProxy";
            this.grpProxy.Size = new System.Drawing.Size(300, 130);
            this.grpProxy.TabIndex = 1;
            this.grpProxy.TabStop = false;
            this.grpProxy.Text = "Proxy Server";
            // 
            // lblProxyAddress
            // 
            this.lblProxyAddress.Location = new System.Drawing.Point(6, 22);
            this.lblProxyAddress.Name = "lblProxyAddress";
            this.lblProxyAddress.Size = new System.Drawing.Size(80, 20);
            this.lblProxyAddress.Text = "Address:";
            // 
            // txtProxyAddress
            // 
            this.txtProxyAddress.Location = new System.Drawing.Point(92, 19);
            this.txtProxyAddress.Name = "txtProxyAddress";
            this.txtProxyAddress.Size = new System.Drawing.Size(200, 20);
            this.txtProxyAddress.TabIndex = 0;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.Location = new System.Drawing.Point(6, 48);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(80, 20);
            this.lblProxyPort.Text = "Port:";
            // 
            // numProxyPort
            // 
            this.numProxyPort.Location = new System.Drawing.Point(92, 45);
            this.numProxyPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numProxyPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numProxyPort.Name = "numProxyPort";
            this.numProxyPort.Size = new System.Drawing.Size(80, 20);
            this.numProxyPort.TabIndex = 1;
            this.numProxyPort.Value = new decimal(new int[] { 80, 0, 0, 0 });
            // 
            // lblProxyUserName
            // 
            this.lblProxyUserName.Location = new System.Drawing.Point(6, 74);
            this.lblProxyUserName.Name = "lblProxyUserName";
            this.lblProxyUserName.Size = new System.Drawing.Size(80, 20);
            this.lblProxyUserName.Text = "User name:";
            // 
            // txtProxyUserName
            // 
            this.txtProxyUserName.Location = new System.Drawing.Point(92, 71);
            this.txtProxyUserName.Name = "txtProxyUserName";
            this.txtProxyUserName.Size = new System.Drawing.Size(200, 20);
            this.txtProxyUserName.TabIndex = 2;
            // 
            // lblProxyPassword
            // 
            this.lblProxyPassword.Location = new System.Drawing.Point(6, 100);
            this.lblProxyPassword.Name = "lblProxyPassword";
            this.lblProxyPassword.Size = new System.Drawing.Size(80, 20);
            this.lblProxyPassword.Text = "Password:";
            // 
            // txtProxyPassword
            // 
            this.txtProxyPassword.Location = new System.Drawing.Point(92, 97);
            this.txtProxyPassword.Name = "txtProxyPassword";
            this.txtProxyPassword.Size = new System.Drawing.Size(200, 20);
            this.txtProxyPassword.TabIndex = 3;
            this.txtProxyPassword.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(156, 178);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // EvveliaProxy
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 213);
            this.Controls.Add(this.chkProxyEnabled);
            this.Controls.Add(this.grpProxy);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvveliaProxy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proxy Settings";
            this.grpProxy.ResumeLayout(false);
            this.grpProxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
