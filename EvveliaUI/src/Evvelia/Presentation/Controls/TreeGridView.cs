using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// A grid whose rows form a tree: each TreeGridNode may hold child nodes, shown under it and
    /// indented in the TreeGridColumn.
    /// </summary>
    public class TreeGridView : DataGridView
    {
        #region Variables

        private TreeGridNodeCollection nodes;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridView"/> class.
        /// </summary>
        public TreeGridView()
        {
            this.nodes = new TreeGridNodeCollection(this);
            this.AllowUserToAddRows = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the top level nodes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeGridNodeCollection Nodes
        {
            get { return this.nodes; }
        }

        /// <summary>
        /// Gets the node of the selected row (Mono selects a row from its header without making it
        /// current), else of the current row; sets the current and selected row.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeGridNode CurrentNode
        {
            get
            {
                return (this.SelectedRows.Count > 0 ? this.SelectedRows[0] : this.CurrentRow) as TreeGridNode;
            }

            set
            {
                if (value != null && value.DataGridView == this)
                {
                    int column = this.CurrentCell != null ? this.CurrentCell.ColumnIndex : this.FirstVisibleColumnIndex();
                    if (column >= 0)
                    {
                        this.CurrentCell = value.Cells[column];
                    }

                    this.ClearSelection();
                    value.Selected = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the images the tree column may draw.
        /// </summary>
        public ImageList ImageList { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the nodes again in tree order (each node followed by its children), keeping
        /// the current node.
        /// </summary>
        internal void RefreshRows()
        {
            this.EndEdit();
            TreeGridNode current = this.CurrentNode;
            List<TreeGridNode> ordered = new List<TreeGridNode>();
            this.Flatten(this.nodes, ordered);

            this.Rows.Clear();
            foreach (TreeGridNode node in ordered)
            {
                this.Rows.Add(node);
            }

            if (current != null && current.DataGridView == this)
            {
                this.CurrentNode = current;
            }

            this.Invalidate();
        }

        private void Flatten(TreeGridNodeCollection collection, List<TreeGridNode> ordered)
        {
            foreach (TreeGridNode node in collection)
            {
                ordered.Add(node);
                this.Flatten(node.Nodes, ordered);
            }
        }

        private int FirstVisibleColumnIndex()
        {
            DataGridViewColumn column = this.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return column == null ? -1 : column.Index;
        }

        #endregion
    }
}
