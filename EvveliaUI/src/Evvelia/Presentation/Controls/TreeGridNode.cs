using System;
using System.Windows.Forms;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// A row of a TreeGridView that can hold child rows. Children are always shown, indented
    /// under their parent.
    /// </summary>
    public class TreeGridNode : DataGridViewRow
    {
        #region Variables

        private TreeGridNodeCollection nodes;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridNode"/> class.
        /// </summary>
        public TreeGridNode()
        {
            this.nodes = new TreeGridNodeCollection(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the child nodes.
        /// </summary>
        public TreeGridNodeCollection Nodes
        {
            get { return this.nodes; }
        }

        /// <summary>
        /// Gets whether the node has child nodes.
        /// </summary>
        public bool HasChildren
        {
            get { return this.nodes.Count > 0; }
        }

        /// <summary>
        /// Gets the depth of the node: 0 for a top level node.
        /// </summary>
        public int Level
        {
            get
            {
                int level = 0;
                for (TreeGridNode node = this.ParentNode; node != null; node = node.ParentNode)
                {
                    level++;
                }

                return level;
            }
        }

        /// <summary>
        /// Gets the parent node, or null for a top level node.
        /// </summary>
        public TreeGridNode ParentNode
        {
            get { return this.Parent == null ? null : this.Parent.OwnerNode; }
        }

        /// <summary>
        /// Gets or sets the collection that holds the node.
        /// </summary>
        internal TreeGridNodeCollection Parent { get; set; }

        /// <summary>
        /// Gets the grid of the tree the node belongs to.
        /// </summary>
        internal TreeGridView Grid
        {
            get { return this.Parent == null ? null : this.Parent.Grid; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gives the node a cell collection whose indexer replaces the cell (see
        /// TreeGridCellCollection).
        /// </summary>
        protected override DataGridViewCellCollection CreateCellsInstance()
        {
            return new TreeGridCellCollection(this);
        }

        /// <summary>
        /// Swaps the node with the sibling above it.
        /// </summary>
        public void MoveUp()
        {
            this.MoveTo(this.Parent, this.Parent == null ? -1 : this.Parent.IndexOf(this) - 1);
        }

        /// <summary>
        /// Swaps the node with the sibling below it.
        /// </summary>
        public void MoveDown()
        {
            this.MoveTo(this.Parent, this.Parent == null ? -1 : this.Parent.IndexOf(this) + 1);
        }

        /// <summary>
        /// Makes the node the last child of the sibling above it.
        /// </summary>
        public void MakeChildOfAboveRow()
        {
            int index = this.Parent == null ? -1 : this.Parent.IndexOf(this);
            if (index > 0)
            {
                TreeGridNodeCollection target = this.Parent[index - 1].Nodes;
                this.MoveTo(target, target.Count);
            }
        }

        /// <summary>
        /// Makes the node the next sibling of its parent.
        /// </summary>
        public void MakeSiblingOfParentRow()
        {
            TreeGridNode parentNode = this.ParentNode;
            if (parentNode != null)
            {
                this.MoveTo(parentNode.Parent, parentNode.Parent.IndexOf(parentNode) + 1);
            }
        }

        /// <summary>
        /// Moves the node, with its children, to index in target. The current row stays on the node.
        /// </summary>
        private void MoveTo(TreeGridNodeCollection target, int index)
        {
            if (target == null || index < 0 || (target == this.Parent && index >= target.Count))
            {
                return;
            }

            TreeGridView grid = this.Grid;
            this.Parent.Detach(this);
            target.Insert(index, this);
            if (grid != null)
            {
                grid.CurrentNode = this;
            }
        }

        #endregion
    }

    /// <summary>
    /// The cells of a TreeGridNode. Mono's cell indexer inserts the new cell instead of replacing
    /// the old one (the row then holds more cells than the grid has columns); here a cell put at
    /// an existing position of a row in a grid replaces the cell there, as on .NET.
    /// </summary>
    public class TreeGridCellCollection : DataGridViewCellCollection
    {
        private DataGridViewRow row;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridCellCollection"/> class.
        /// </summary>
        public TreeGridCellCollection(DataGridViewRow row) : base(row)
        {
            this.row = row;
        }

        /// <summary>
        /// Replaces the cell at index when the row in a grid already has it.
        /// </summary>
        public override void Insert(int index, DataGridViewCell dataGridViewCell)
        {
            if (this.row.DataGridView != null && index < this.Count && this.Count >= this.row.DataGridView.Columns.Count)
            {
                this.RemoveAt(index);
            }

            base.Insert(index, dataGridViewCell);
        }
    }
}
