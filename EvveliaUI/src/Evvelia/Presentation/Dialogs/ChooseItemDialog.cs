/*
 * Base form for choosing one entry from a list. A subclass passes a title and any enumerable to
 * the protected constructor, may override GetItemText to change how entries are shown, and reads
 * SelectedItem after the dialog closes with OK. Double-clicking an entry closes it with OK, as the
 * OK button does. Only the Cancel caption is localized, once at construction and again whenever
 * OnCultureRefreshCallback is called.
 */
namespace Evvelia.Presentation.Dialogs
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Windows.Forms;
    using Common.Diagnostics;
    using Common.Localize;

    /// <summary>
    /// A list to choose one entry from, with OK and Cancel. ChooseCrossReferenceDialog,
    /// ChooseBookLinkDialog and ChooseAtlasDialog show their records in it.
    /// </summary>
    public class ChooseItemDialog : Form
    {
        private Log log = Log.Instance;
        private ResourceHelper resourceManager = ResourceHelper.Instance;
        private System.Windows.Forms.ListBox listItems;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChooseItemDialog"/> class.
        /// </summary>
        /// <param name="title">Window title</param>
        /// <param name="items">Entries to choose from; the first is selected</param>
        protected ChooseItemDialog(string title, IEnumerable items)
        {
            this.InitializeComponent();
            this.Text = title;
            foreach (object item in items)
            {
                this.listItems.Items.Add(item);
            }

            // An empty list leaves nothing selected, so SelectedItem stays null even after OK.
            if (this.listItems.Items.Count > 0)
            {
                this.listItems.SelectedIndex = 0;
            }

            // Sets the Cancel caption for the current UI culture from the start.
            this.OnCultureRefreshCallback(CultureInfo.CurrentUICulture.Name);
        }

        /// <summary>
        /// Gets the chosen entry, or null.
        /// </summary>
        protected object SelectedItem
        {
            get
            {
                return this.listItems.SelectedItem;
            }
        }

        /// <summary>
        /// Gives the text an entry is listed with; by default its ToString.
        /// </summary>
        protected virtual string GetItemText(object item)
        {
            // A null entry is shown as an empty string.
            return Convert.ToString(item, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Culture Change callback
        /// </summary>
        /// <param name="culture">Culture abbreviation</param>
        public void OnCultureRefreshCallback(string culture)
        {
            // If the lookup fails, the error is logged and the button keeps its previous caption.
            try
            {
                this.buttonCancel.Text = this.resourceManager.GetString("DialogsCancel");
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void ListItems_Format(object sender, ListControlConvertEventArgs e)
        {
            // Runs because FormattingEnabled is set, so every entry is listed with GetItemText
            // rather than the ListBox's own conversion.
            e.Value = this.GetItemText(e.ListItem);
        }

        private void ListItems_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with nothing selected does nothing and leaves the dialog open.
            if (this.listItems.SelectedItem != null)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        #region Designer

        private void InitializeComponent()
        {
            this.listItems = new System.Windows.Forms.ListBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listItems
            // 
            this.listItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listItems.FormattingEnabled = true;
            this.listItems.HorizontalScrollbar = true;
            this.listItems.IntegralHeight = false;
            this.listItems.Location = new System.Drawing.Point(6, 6);
            this.listItems.Name = "listItems";
            this.listItems.Size = new System.Drawing.Size(372, 200);
            this.listItems.TabIndex = 0;
            this.listItems.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.ListItems_Format);
            this.listItems.DoubleClick += new System.EventHandler(this.ListItems_DoubleClick);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(222, 212);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(303, 212);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ChooseItemDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 241);
            this.Controls.Add(this.listItems);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "ChooseItemDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
