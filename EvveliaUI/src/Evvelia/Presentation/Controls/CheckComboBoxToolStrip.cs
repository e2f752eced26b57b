/*
 * Lets a checked combo box sit on a ToolStrip by hosting one instance created in the constructor.
 * Every event, property and method here forwards straight to that hosted control, so reads and
 * writes act on its state. Subscribers attach to the inner control's events, and the check-related
 * members use its list behaviour.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// Limits the designer to offering this item on ToolStrip surfaces only.
    /// </summary>
    [System.Windows.Forms.Design.ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class CheckComboBoxToolStrip : ToolStripControlHost
    {
        private CheckedComboBox checkedComboBox;

        public CheckComboBoxToolStrip() : base(new CheckedComboBox())
        {
            // Control returns the instance passed to the base constructor, so this cast keeps a
            // typed reference for the wrappers below.
            checkedComboBox = Control as CheckedComboBox;
        }

        //MARK: Wrapper Methods & Properties

        public event System.Windows.Forms.ItemCheckEventHandler ItemCheck
        {
            // Handlers are registered on the hosted control itself, which raises the event.
            add { checkedComboBox.ItemCheck += value; }
            remove { checkedComboBox.ItemCheck -= value; }
        }
        public event EventHandler DropDownClosed
        {
            add { checkedComboBox.DropDownClosed += value; }
            remove { checkedComboBox.DropDownClosed -= value; }
        }
        public bool CheckOnClick
        {
            get { return checkedComboBox.CheckOnClick; }
            set { checkedComboBox.CheckOnClick = value; }
        }
        public System.Drawing.Point Location
        {
            get { return checkedComboBox.Location; }
            set { checkedComboBox.Location = value; }
        }
        public string ValueSeparator
        {
            get { return checkedComboBox.ValueSeparator; }
            set { checkedComboBox.ValueSeparator = value; }
        }
        public bool IntegralHeight
        {
            get { return checkedComboBox.IntegralHeight; }
            set { checkedComboBox.IntegralHeight = value; }
        }
        /// <summary>
        /// Reads and sets the hosted combo box's width directly.
        /// </summary>
        public int Width
        {
            get { return checkedComboBox.Width; }
            set { checkedComboBox.Width = value; }
        }
        public int DropDownWidth
        {
            get { return checkedComboBox.DropDownWidth; }
            set { checkedComboBox.DropDownWidth = value; }
        }
        public DrawMode DrawMode
        {
            get { return checkedComboBox.DrawMode; }
            set { checkedComboBox.DrawMode = value; }
        }
        public int DropDownHeight
        {
            get { return checkedComboBox.DropDownHeight; }
            set { checkedComboBox.DropDownHeight = value; }
        }
        public int SelectedIndex
        {
            get { return checkedComboBox.SelectedIndex; }
            set { checkedComboBox.SelectedIndex = value; }
        }
        public int TabIndex
        {
            get { return checkedComboBox.TabIndex; }
            set { checkedComboBox.TabIndex = value; }
        }
        /// <summary>
        /// Changes the check state of the item at index in the hosted control's list.
        /// </summary>
        public void SetItemChecked(int index, bool isChecked)
        {
            checkedComboBox.SetItemChecked(index, isChecked);
        }

        /// <summary>
        /// The Graphics object comes from the hosted control, and the caller should dispose it.
        /// </summary>
        public System.Drawing.Graphics CreateGraphics()
        {
            return checkedComboBox.CreateGraphics();
        }
        /// <summary>
        /// Returns the hosted control's checked-item collection, typed as the CheckedListBox
        /// collection.
        /// </summary>
        public CheckedListBox.CheckedItemCollection CheckedItems
        {
            get { return checkedComboBox.CheckedItems; }
        }
        public CheckedListBox.ObjectCollection Items
        {
            get { return checkedComboBox.Items; }
        }

    }
}
