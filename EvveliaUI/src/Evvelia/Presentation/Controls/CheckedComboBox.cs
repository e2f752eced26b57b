using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// A combo box whose drop-down is a checked list. Its text holds the names of the checked
    /// items joined by ValueSeparator.
    /// </summary>
    public class CheckedComboBox : ComboBox, IMessageFilter
    {
        #region Variables

        private CheckedListBox checkedListBox;
        private Form dropDown;
        private string valueSeparator = ", ";
        private bool closedByPress;

        #endregion

        #region Constructors

        /// <summary>
        /// The checked list is hosted in a borderless window shown below the combo box in place of
        /// the combo box's own list, which stays empty.
        /// </summary>
        public CheckedComboBox()
        {
            this.checkedListBox = new CheckedListBox();
            this.checkedListBox.BorderStyle = BorderStyle.None;
            this.checkedListBox.IntegralHeight = false;
            this.checkedListBox.ItemCheck += new ItemCheckEventHandler(this.CheckedListBox_ItemCheck);
            this.checkedListBox.KeyDown += new KeyEventHandler(this.CheckedListBox_KeyDown);

            this.checkedListBox.Dock = DockStyle.Fill;

            this.dropDown = new Form();
            this.dropDown.FormBorderStyle = FormBorderStyle.None;
            this.dropDown.ShowInTaskbar = false;
            this.dropDown.StartPosition = FormStartPosition.Manual;
            this.dropDown.TopMost = true;
            this.dropDown.Controls.Add(this.checkedListBox);
            this.dropDown.Deactivate += new EventHandler(this.DropDown_Deactivate);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised before an item's check state changes, as CheckedListBox.ItemCheck.
        /// </summary>
        public event ItemCheckEventHandler ItemCheck;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether one click checks an item.
        /// </summary>
        public bool CheckOnClick
        {
            get { return this.checkedListBox.CheckOnClick; }
            set { this.checkedListBox.CheckOnClick = value; }
        }

        /// <summary>
        /// Gets or sets the text put between the checked names.
        /// </summary>
        public string ValueSeparator
        {
            get { return this.valueSeparator; }
            set { this.valueSeparator = value; }
        }

        /// <summary>
        /// Gets the checked items of the drop-down list.
        /// </summary>
        public CheckedListBox.CheckedItemCollection CheckedItems
        {
            get { return this.checkedListBox.CheckedItems; }
        }

        /// <summary>
        /// Gets the items of the drop-down list.
        /// </summary>
        public new CheckedListBox.ObjectCollection Items
        {
            get { return this.checkedListBox.Items; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks or unchecks the item at index; the text follows.
        /// </summary>
        public void SetItemChecked(int index, bool isChecked)
        {
            this.checkedListBox.SetItemChecked(index, isChecked);
        }

        /// <summary>
        /// Shows the checked list instead of the combo box's own list.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            this.BeginInvoke(new MethodInvoker(this.ShowCheckedList));
        }

        /// <summary>
        /// The combo box's own (empty) list closes at once; DropDownClosed is raised when the
        /// checked list closes.
        /// </summary>
        protected override void OnDropDownClosed(EventArgs e)
        {
        }

        /// <summary>
        /// A click on the text part opens the list as the arrow does (Mono opens its list from the
        /// arrow alone), unless the same press closed the list.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!this.closedByPress && !this.dropDown.Visible)
            {
                this.OnDropDown(e);
            }

            this.closedByPress = false;
        }

        /// <summary>
        /// F4 and Alt+Down open the list (Mono's combo box opens only a list that has items).
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Down && e.Alt))
            {
                this.OnDropDown(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Keeps the combo box text to the checked names: typing does not change it.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = true;
            base.OnKeyPress(e);
        }

        private void ShowCheckedList()
        {
            this.DroppedDown = false;
            if (this.dropDown.Visible)
            {
                return;
            }

            int itemHeight = this.checkedListBox.ItemHeight > 0 ? this.checkedListBox.ItemHeight : this.Font.Height;
            int height = Math.Min(Math.Max(this.checkedListBox.Items.Count, 1), 12) * itemHeight + 6;
            this.dropDown.Bounds = new Rectangle(this.PointToScreen(new Point(0, this.Height)), new Size(Math.Max(this.DropDownWidth, this.Width), height));
            this.dropDown.Show(this.TopLevelControl as Form);
            this.dropDown.Activate();
            this.checkedListBox.Focus();
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// While the list is open, a mouse press outside it closes the list (the window is not
        /// always told that it lost the focus).
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            const int WM_LBUTTONDOWN = 0x0201, WM_RBUTTONDOWN = 0x0204, WM_NCLBUTTONDOWN = 0x00A1;
            if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_NCLBUTTONDOWN)
            {
                Control target = Control.FromHandle(m.HWnd);
                if (target == null || (target != this.dropDown && !this.dropDown.Contains(target)))
                {
                    this.closedByPress = target != null && (target == this || target.Parent == this);
                    this.DropDown_Deactivate(this, EventArgs.Empty);
                    return target == this;
                }
            }

            return false;
        }

        /// <summary>
        /// The checked list closes when it loses the focus, and DropDownClosed is raised.
        /// </summary>
        private void DropDown_Deactivate(object sender, EventArgs e)
        {
            Application.RemoveMessageFilter(this);
            if (this.dropDown.Visible)
            {
                this.dropDown.Hide();
                base.OnDropDownClosed(EventArgs.Empty);
            }
        }

        private void CheckedListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter)
            {
                this.Focus();
                this.DropDown_Deactivate(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ItemCheck comes before the change, so the text is made from the new value of this
        /// item and the current values of the others.
        /// </summary>
        private void CheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (this.ItemCheck != null)
            {
                this.ItemCheck(this, e);
            }

            StringBuilder text = new StringBuilder();
            for (int i = 0; i < this.checkedListBox.Items.Count; i++)
            {
                bool isChecked = (i == e.Index) ? e.NewValue == CheckState.Checked : this.checkedListBox.GetItemChecked(i);
                if (isChecked)
                {
                    if (text.Length > 0)
                    {
                        text.Append(this.valueSeparator);
                    }

                    text.Append(this.checkedListBox.GetItemText(this.checkedListBox.Items[i]));
                }
            }

            this.Text = text.ToString();
        }

        /// <summary>
        /// Disposes the drop-down with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Application.RemoveMessageFilter(this);
                this.dropDown.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
