using System;
using System.Collections;
using System.Collections.Generic;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// The child nodes of a TreeGridView or of one TreeGridNode, in display order.
    /// </summary>
    public class TreeGridNodeCollection : IEnumerable<TreeGridNode>
    {
        #region Variables

        private List<TreeGridNode> list = new List<TreeGridNode>();
        private TreeGridView ownerGrid;
        private TreeGridNode ownerNode;

        #endregion

        #region Constructors

        /// <summary>
        /// The top level collection of a grid.
        /// </summary>
        internal TreeGridNodeCollection(TreeGridView ownerGrid)
        {
            this.ownerGrid = ownerGrid;
        }

        /// <summary>
        /// The children of a node.
        /// </summary>
        internal TreeGridNodeCollection(TreeGridNode ownerNode)
        {
            this.ownerNode = ownerNode;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the node at index.
        /// </summary>
        public TreeGridNode this[int index]
        {
            get { return this.list[index]; }
        }

        /// <summary>
        /// Gets the number of nodes.
        /// </summary>
        public int Count
        {
            get { return this.list.Count; }
        }

        /// <summary>
        /// Gets the node that holds this collection, or null for the top level.
        /// </summary>
        internal TreeGridNode OwnerNode
        {
            get { return this.ownerNode; }
        }

        /// <summary>
        /// Gets the grid the collection belongs to.
        /// </summary>
        internal TreeGridView Grid
        {
            get { return this.ownerGrid ?? this.ownerNode.Grid; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a node holding the given cell values at the end, and shows it in the grid.
        /// </summary>
        public TreeGridNode Add(params object[] values)
        {
            TreeGridNode node = new TreeGridNode();
            TreeGridView grid = this.Grid;
            if (grid != null)
            {
                node.CreateCells(grid, values);
            }

            this.Insert(this.list.Count, node);
            return node;
        }

        /// <summary>
        /// Removes the node and its children from the collection and the grid.
        /// </summary>
        public bool Remove(TreeGridNode node)
        {
            if (!this.list.Remove(node))
            {
                return false;
            }

            node.Parent = null;
            if (this.Grid != null)
            {
                this.Grid.RefreshRows();
            }

            return true;
        }

        /// <summary>
        /// Gets the position of the node in this collection, or -1.
        /// </summary>
        public int IndexOf(TreeGridNode node)
        {
            return this.list.IndexOf(node);
        }

        /// <summary>
        /// Inserts the node at index and shows it in the grid.
        /// </summary>
        internal void Insert(int index, TreeGridNode node)
        {
            this.list.Insert(index, node);
            node.Parent = this;
            if (this.Grid != null)
            {
                this.Grid.RefreshRows();
            }
        }

        /// <summary>
        /// Takes the node out of the collection without refreshing the grid.
        /// </summary>
        internal void Detach(TreeGridNode node)
        {
            this.list.Remove(node);
            node.Parent = null;
        }

        public IEnumerator<TreeGridNode> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        #endregion
    }
}
