using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// The column of a TreeGridView that shows the tree: each cell is indented by the depth of
    /// its node and joined to its parent by a line.
    /// </summary>
    public class TreeGridColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridColumn"/> class.
        /// </summary>
        public TreeGridColumn()
        {
            this.CellTemplate = new TreeGridCell();
        }

        /// <summary>
        /// Gets or sets the image drawn before each node, or null for none.
        /// </summary>
        public Image DefaultNodeImage { get; set; }

        /// <summary>
        /// Copies DefaultNodeImage into the clone the designer and the grid make.
        /// </summary>
        public override object Clone()
        {
            TreeGridColumn column = (TreeGridColumn)base.Clone();
            column.DefaultNodeImage = this.DefaultNodeImage;
            return column;
        }
    }

    /// <summary>
    /// A text cell drawn indented by the level of its TreeGridNode.
    /// </summary>
    public class TreeGridCell : DataGridViewTextBoxCell
    {
        private const int Indent = 16;

        /// <summary>
        /// Paints the text after the indent, then the lines to the parent and the node image.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            TreeGridNode node = this.OwningRow as TreeGridNode;
            int level = node == null ? 0 : node.Level;
            TreeGridColumn column = this.OwningColumn as TreeGridColumn;
            Image image = column == null ? null : column.DefaultNodeImage;
            int textOffset = (level + 1) * Indent + (image == null ? 0 : image.Width + 2);

            DataGridViewCellStyle style = new DataGridViewCellStyle(cellStyle);
            style.Padding = new Padding(cellStyle.Padding.Left + textOffset, cellStyle.Padding.Top, cellStyle.Padding.Right, cellStyle.Padding.Bottom);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, style, advancedBorderStyle, paintParts);

            if (node == null)
            {
                return;
            }

            int middle = cellBounds.Top + cellBounds.Height / 2;
            int x = cellBounds.Left + level * Indent + Indent / 2;
            using (Pen pen = new Pen(SystemColors.ControlDark))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                if (level > 0)
                {
                    graphics.DrawLine(pen, x - Indent, cellBounds.Top, x - Indent, middle);
                    graphics.DrawLine(pen, x - Indent, middle, x, middle);
                }

                if (node.HasChildren)
                {
                    graphics.DrawLine(pen, x, middle, x, cellBounds.Bottom);
                }

                graphics.FillRectangle(SystemBrushes.HotTrack, x - 2, middle - 2, 5, 5);
            }

            if (image != null)
            {
                graphics.DrawImage(image, cellBounds.Left + (level + 1) * Indent, middle - image.Height / 2);
            }
        }
    }
}
