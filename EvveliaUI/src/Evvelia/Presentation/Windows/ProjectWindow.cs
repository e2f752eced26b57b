namespace Evvelia.Presentation.Windows
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    using Evvelia.Common.Configuration;
    using Evvelia.Common.Diagnostics;
    using Evvelia.Common.Localize;
    using Evvelia.Common.Types;
    using Evvelia.Common.Utility;
    using Evvelia.Backend.DataAccess;
    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Presentation.UI;
    using WeifenLuo.WinFormsUI.Docking;
    using System.Globalization;
    #region  ProjectWindow class

    /// <summary>
    /// Summary description for ProjectWindow.
    /// </summary>
    public partial class ProjectWindow : DockContent
    {
        #region Private Member Variables

        /// <summary>
        /// The selected node
        /// </summary>
        private TreeNode selectedNode;

        /// <summary>
        /// The application settings
        /// </summary>
        private AppSettings appSettings = AppSettings.Instance;

        /// <summary>
        /// The resource manager
        /// </summary>
        private ResourceHelper resourceManager = ResourceHelper.Instance;

        /// <summary>
        /// The dal
        /// </summary>
        private DataAccess dal = null;

        /// <summary>
        /// The log
        /// </summary>
        private Log log = Log.Instance;

        /// <summary>
        /// The dock panel
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;

        /// <summary>
        /// The parent application window
        /// </summary>
        private ParentWindow parentApp;

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectWindow" /> class.
        /// </summary>
        public ProjectWindow()
        {
            InitializeComponent();
            // The data access object must exist before the culture refresh below, because that
            // refresh also loads the project tree.
            dal = new DataAccess();
            // This applies localized texts and fills the tree at construction, using the culture
            // current at that moment.
            OnCultureRefreshCallback(System.Globalization.CultureInfo.CurrentUICulture.Name);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds the record to project and adds it to the database.
        /// </summary>
        /// <param name="project">The project.</param>
        public void AddRecordToProject(Project project)
        {
            // With this overload the root and the record are always written to the data layer.
            AddRecordToProject(project, true);
        }

        /// <summary>
        /// Adds the record to project and checks if it should add it to the database.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="addToDatabase">if set to <c>true</c> [add to database].</param>
        public void AddRecordToProject(Project project, bool addToDatabase)
        {
            // create leaf tree node to be added
            TreeNode recordTreeNode = new TreeNode();

            // Root nodes are keyed by the project id string. Whichever call first sees a given id
            // creates the root and takes that call's project.Name as the label. During a reload,
            // this is whichever row of that project comes first from the data layer.
            if (!ProjectTreeView.Nodes.ContainsKey(project.ProjectId.ToString()))
            {
                // Create root node
                TreeNode projectTreeNode = new TreeNode();
                // Every node built here is checked. The same holds for the branch and record nodes
                // below.
                projectTreeNode.Checked = true;
                projectTreeNode.ContextMenuStrip = contextWorkspaceMenuStrip;
                // Image indices are positions in WorkspacePaneImageList as set in the designer.
                // Reordering or inserting images there changes which icon each node shows.
                projectTreeNode.ImageIndex = 0;
                projectTreeNode.SelectedImageIndex = 1;
                projectTreeNode.Text = project.Name;
                projectTreeNode.Tag = project;
                projectTreeNode.Name = project.ProjectId.ToString();
                projectTreeNode.ToolTipText = string.Empty;

                // Create booktree nodes
                TreeNode bookMarkTreeNode = new TreeNode();
                bookMarkTreeNode.Checked = true;
                bookMarkTreeNode.ImageIndex = 3;
                bookMarkTreeNode.SelectedImageIndex = 3;
                bookMarkTreeNode.Text = resourceManager.GetString("ProjectTypeBookMark");
                // The branch Tag holds the ProjectType rather than a Project. Double-click reads
                // it back to choose the go-to action for the records beneath it.
                bookMarkTreeNode.Tag = ProjectType.BookMark;
                bookMarkTreeNode.Name = project.ProjectId.ToString() + bookMarkTreeNode.Tag.ToString();
                bookMarkTreeNode.ToolTipText = string.Empty;

                TreeNode crossReferenceTreeNode = new TreeNode();
                crossReferenceTreeNode.Checked = true;
                crossReferenceTreeNode.ImageIndex = 4;
                crossReferenceTreeNode.SelectedImageIndex = 4;
                crossReferenceTreeNode.Text = resourceManager.GetString("ProjectTypeCrossReference");
                crossReferenceTreeNode.Tag = ProjectType.CrossReference;
                crossReferenceTreeNode.Name = project.ProjectId.ToString() + crossReferenceTreeNode.Tag.ToString();
                crossReferenceTreeNode.ToolTipText = string.Empty;

                TreeNode noteBookTreeNode = new TreeNode();
                noteBookTreeNode.Checked = true;
                noteBookTreeNode.ImageIndex = 5;
                noteBookTreeNode.SelectedImageIndex = 5;
                noteBookTreeNode.Text = resourceManager.GetString("ProjectTypeNoteBook");
                noteBookTreeNode.Tag = ProjectType.NoteBook;
                noteBookTreeNode.Name = project.ProjectId.ToString() + noteBookTreeNode.Tag.ToString();
                noteBookTreeNode.ToolTipText = string.Empty;

                TreeNode searchTreeNode = new TreeNode();
                searchTreeNode.Checked = true;
                searchTreeNode.ImageIndex = 22;
                searchTreeNode.SelectedImageIndex = 22;
                searchTreeNode.Text = resourceManager.GetString("ProjectTypeSearchData");
                searchTreeNode.Tag = ProjectType.Search;
                searchTreeNode.Name = project.ProjectId.ToString() + searchTreeNode.Tag.ToString();
                searchTreeNode.ToolTipText = string.Empty;

                TreeNode atlasTreeNode = new TreeNode();
                atlasTreeNode.Checked = true;
                atlasTreeNode.ImageIndex = 25;
                atlasTreeNode.SelectedImageIndex = 25;
                atlasTreeNode.Text = resourceManager.GetString("ProjectTypeAtlas");
                atlasTreeNode.Tag = ProjectType.Atlas;
                atlasTreeNode.Name = project.ProjectId.ToString() + atlasTreeNode.Tag.ToString();
                atlasTreeNode.ToolTipText = string.Empty;

                // Add the sub nodes onto the root node
                projectTreeNode.Nodes.Add(bookMarkTreeNode);
                projectTreeNode.Nodes.Add(crossReferenceTreeNode);
                projectTreeNode.Nodes.Add(noteBookTreeNode);
                projectTreeNode.Nodes.Add(searchTreeNode);
                projectTreeNode.Nodes.Add(atlasTreeNode);

                // Add the root node onto the tree
                if (addToDatabase)
                {
                    // The root row is stored with an empty guid and a zero. The root node only
                    // joins the tree if the insert reports at least one row. If it does not, the
                    // lookup below finds no root and the leaf is dropped as well.
                    int result = dal.InsertProject(project.ProjectId, Guid.Empty, (byte)ProjectType.Project, project.Name);
                    if (result > 0)
                    {
                        ProjectTreeView.Nodes.Add(projectTreeNode);
                    }
                }
                else
                {
                    ProjectTreeView.Nodes.Add(projectTreeNode);
                }
            }

            // Create appropriate leaf tree node based on the record.
            switch (project.Type)
            {
                case ProjectType.BookMark:
                    recordTreeNode.Checked = true;
                    recordTreeNode.ImageIndex = 6;
                    recordTreeNode.SelectedImageIndex = 6;
                    recordTreeNode.Text = project.ToString();
                    recordTreeNode.Tag = project;
                    // The record id is the node key. It is what the duplicate check below tests
                    // within one branch, so the same record can sit in different projects but only
                    // once per branch.
                    recordTreeNode.Name = project.RecordId.ToString();
                    recordTreeNode.ContextMenuStrip = contextBookmarkMenuStrip;
                    recordTreeNode.ToolTipText = string.Empty;
                    break;
                case ProjectType.CrossReference:
                    recordTreeNode.Checked = true;
                    recordTreeNode.ImageIndex = 7;
                    recordTreeNode.SelectedImageIndex = 7;
                    recordTreeNode.Text = project.ToString();
                    recordTreeNode.Tag = project;
                    recordTreeNode.Name = project.RecordId.ToString();
                    recordTreeNode.ContextMenuStrip = contextCrossReferenceMenuStrip;
                    recordTreeNode.ToolTipText = string.Empty;
                    break;
                case ProjectType.NoteBook:
                    recordTreeNode.Checked = true;
                    recordTreeNode.ImageIndex = 8;
                    recordTreeNode.SelectedImageIndex = 8;
                    recordTreeNode.Text = project.ToString();
                    recordTreeNode.Tag = project;
                    recordTreeNode.Name = project.RecordId.ToString();
                    recordTreeNode.ContextMenuStrip = contextBookCommentMenuStrip;
                    recordTreeNode.ToolTipText = string.Empty;
                    break;
                case ProjectType.Search:
                    recordTreeNode.Checked = true;
                    recordTreeNode.ImageIndex = 23;
                    recordTreeNode.SelectedImageIndex = 23;
                    // Search records are labelled with the stored name, which holds the quoted
                    // query. The other types use the project's ToString.
                    recordTreeNode.Text = project.Name;
                    recordTreeNode.Tag = project;
                    recordTreeNode.Name = project.RecordId.ToString();
                    recordTreeNode.ContextMenuStrip = contextSearchMenuStrip;
                    recordTreeNode.ToolTipText = string.Empty;
                    break;
                case ProjectType.Atlas:
                    recordTreeNode.Checked = true;
                    recordTreeNode.ImageIndex = 24;
                    recordTreeNode.SelectedImageIndex = 24;
                    recordTreeNode.Text = project.ToString();
                    recordTreeNode.Tag = project;
                    recordTreeNode.Name = project.RecordId.ToString();
                    recordTreeNode.ContextMenuStrip = contextMapMenuStrip;
                    recordTreeNode.ToolTipText = string.Empty;
                    break;
                // Types without a case, such as a plain project, leave the leaf empty. No branch
                // key matches them, so the call only makes sure the root exists.
                default:
                    break;
            }

            try
            {
                int rootIndex = ProjectTreeView.Nodes.IndexOfKey(project.ProjectId.ToString());
                if (rootIndex >= 0)
                {
                    // Branch keys are the project id followed by the enum name of the type, as set
                    // on the branch nodes above. For example, a record of type CrossReferences in
                    // project id X is looked for under the key "X" + "CrossReferences". Renaming
                    // an enum member or changing how branch names are built breaks this lookup.
                    int branchIndex = ProjectTreeView.Nodes[rootIndex].Nodes.IndexOfKey(project.ProjectId.ToString() + project.Type.ToString());
                    if (branchIndex >= 0 && !ProjectTreeView.Nodes[rootIndex].Nodes[branchIndex].Nodes.ContainsKey(recordTreeNode.Name))
                    {
                        ProjectTreeView.Nodes[rootIndex].Nodes[branchIndex].Nodes.Add(recordTreeNode);
                        if (addToDatabase)
                        {
                            // The record row is stored only after its node has been added. A
                            // duplicate record therefore never reaches the data layer.
                            dal.InsertProject(project);
                        }
                    }
                    else if (project.Type > ProjectType.Project)
                    {
                        // This branch runs both when the record key is already under its branch
                        // and when no branch key matches the record's type. The Type > 0 test
                        // limits the message to types above zero.
                        MessageBox.Show("This name has already been used. Please choose another name.", "Invalid Name", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }

                // The whole tree is expanded after every add, including each record added during a
                // reload.
                ProjectTreeView.ExpandAll();
            }
            catch (Exception ex)
            {
                // Failures while placing the leaf are logged and not rethrown. The root added
                // above stays in the tree.
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the project tree.
        /// </summary>
        public void InitializeProjectTree()
        {
            Collection<Project> projects = dal.GetProjectItems();

            // When the query returns no projects, the tree is not cleared. Whatever nodes are
            // already showing stay in place.
            if (projects.Count > 0)
            {
                // Clear the project tree
                ProjectTreeView.Nodes.Clear();

                // Get the projects possibly there.
                foreach (Project project in projects)
                {
                    // Each row is rebuilt with its subject record. A row whose subject lookup
                    // returns nothing is skipped entirely, so it never appears in the tree. Search
                    // rows need no subject and are always added.
                    switch (project.Type)
                    {
                        case ProjectType.Project:
                            Project<Project> normalProject = new Project<Project>(project);
                            // A plain project is only shown when at least one item row exists for
                            // its id.
                            Collection<Project> normalRecords = dal.GetProjectItems(normalProject.ProjectId, null, (byte)ProjectType.Project);
                            if (normalRecords.Count > 0)
                            {
                                normalProject.Subject = normalRecords[0];
                                // Passing false matters because these rows are already stored.
                                // True would insert the root and the record a second time.
                                AddRecordToProject(normalProject, false);
                            }

                            break;
                        case ProjectType.BookMark:
                            Project<BookMark> bookMarkProject = new Project<BookMark>(project);
                            // The project row's RecordId is the key used to fetch the bookmark it
                            // points to.
                            Collection<BookMark> bookmarkRecords = dal.GetBookMarkExtendedItems(bookMarkProject.RecordId);
                            if (bookmarkRecords.Count > 0)
                            {
                                bookMarkProject.Subject = bookmarkRecords[0];
                                AddRecordToProject(bookMarkProject, false);
                            }

                            break;
                        case ProjectType.NoteBook:
                            Project<NoteBook> noteBookProject = new Project<NoteBook>(project);
                            Collection<NoteBook> noteBookRecords = dal.GetNoteBookItems(noteBookProject.RecordId);
                            if (noteBookRecords.Count > 0)
                            {
                                noteBookProject.Subject = noteBookRecords[0];
                                AddRecordToProject(noteBookProject, false);
                            }

                            break;
                        case ProjectType.CrossReference:
                            Project<CrossReference> xrefProject = new Project<CrossReference>(project);
                            // The true flag is passed the same way here and in the go-to handler,
                            // so both read the same cross reference set.
                            Collection<CrossReference> xrefRecords = dal.GetCrossReferenceExtendedItems(true, xrefProject.RecordId);
                            if (xrefRecords.Count > 0)
                            {
                                xrefProject.Subject = xrefRecords[0];
                                AddRecordToProject(xrefProject, false);
                            }

                            break;
                        case ProjectType.Atlas:
                            Project<Atlas> atlasProject = new Project<Atlas>(project);
                            Collection<Atlas> atlasRecords = dal.GetAtlasItems(atlasProject.RecordId);
                            if (atlasRecords.Count > 0)
                            {
                                atlasProject.Subject = atlasRecords[0];
                                AddRecordToProject(atlasProject, false);
                            }

                            break;
                        case ProjectType.Search:
                            AddRecordToProject(project, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the node.
        /// </summary>
        private void RemoveNode()
        {
            if (selectedNode != null)
            {
                // This acts on the node captured at mouse-down, not on the tree's current
                // selection. That way a right-click removes the node under the pointer. Only the
                // one record row for this project and record id is deleted.
                DialogResult result = MessageBox.Show("Are you sure you want to remove this item?", "This will remove the item from your project only.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    Project project = selectedNode.Tag as Project;
                    dal.DeleteProject(project.ProjectId, project.RecordId);

                    // remove the node
                    ProjectTreeView.SelectedNode = selectedNode;
                    ProjectTreeView.SelectedNode.Remove();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the BookRefreshButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void BookRefreshButton_Click(object sender, EventArgs e)
        {
            InitializeProjectTree();
        }

        /// <summary>
        /// Handles the Click event of the AddProjectButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void AddProjectButton_Click(object sender, EventArgs e)
        {
            Project project = new Project();

            // The number starts one above the count of roots whose label contains the default
            // name. For example, with roots "New Project #1" and "Notes", the count is 1 and the
            // new name is "New Project #2". Renamed roots no longer count.
            int projectCount = ProjectTreeView.Nodes.Cast<TreeNode>().Count(n => n.Text.Contains("New Project")) + 1;
            // The id is derived from the name, ignoring case and outer spaces, so equal names give
            // equal ids. A root keeps its id when it is renamed, so the number goes up until no
            // root has the id, or AddRecordToProject would find that root and make no new one.
            do
            {
                project.Name = string.Format("{0} #{1}", "New Project", projectCount++);
                project.ProjectId = Encryption.GetMD5HashGuid(project.Name.ToUpperInvariant().Trim());
            }
            while (ProjectTreeView.Nodes.ContainsKey(project.ProjectId.ToString()));
            project.Type = ProjectType.Project;

            AddRecordToProject(project);
        }

        /// <summary>
        /// Handles the Click event of the RemoveCommentToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void RemoveCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveNode();
        }

        /// <summary>
        /// Handles the Click event of the GoToNoteBookToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void GoToNoteBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = ProjectTreeView.SelectedNode;

            if (selectedNode == null)
            {
                return;
            }

            Project project = selectedNode.Tag as Project;
            if (project == null)
            {
                return;
            }

            Collection<NoteBook> noteBookRecords = dal.GetNoteBookItems(project.RecordId);
            if (noteBookRecords.Count > 0)
            {
                PanelManager<NoteBookWindow> panel = new PanelManager<NoteBookWindow>(this.MdiParent, dockPanel);
                NoteBookWindow prevWindow = panel.OpenChildWindow(DockState.Document, true);

                // Show in Notebook window if window is already open.
                prevWindow.Initialize(noteBookRecords[0]);
                // The window is filled with the first matching notebook before it is activated.
                prevWindow.Activate();
            }
        }

        /// <summary>
        /// Handles the Click event of the RemoveCrossReferenceToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void RemoveCrossReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveNode();
        }

        /// <summary>
        /// Handles the Click event of the GoToCrossReferenceToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void GoToCrossReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = ProjectTreeView.SelectedNode;

            if (selectedNode == null)
            {
                return;
            }

            Project project = selectedNode.Tag as Project;
            if (project == null)
            {
                return;
            }

            Collection<CrossReference> crossReferenceRecords = dal.GetCrossReferenceExtendedItems(true, project.RecordId);
            if (crossReferenceRecords.Count > 0)
            {
                PanelManager<VerseWindow> panel = new PanelManager<VerseWindow>(this.MdiParent, dockPanel);
                VerseWindow prevWindow = panel.OpenChildWindow(DockState.Document, true);

                // Only the first matching cross reference is used when there are several.
                prevWindow.GotoVerse(crossReferenceRecords[0].LibraryId, crossReferenceRecords[0].BookId, crossReferenceRecords[0].ChapterId, crossReferenceRecords[0].VerseId, crossReferenceRecords[0].Addendum);
                prevWindow.Activate();
            }
        }

        /// <summary>
        /// Handles the Click event of the GoToSearchToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void GoToSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = ProjectTreeView.SelectedNode;

            if (selectedNode == null)
            {
                return;
            }

            Project project = selectedNode.Tag as Project;
            if (project == null)
            {
                return;
            }

            // project.Name holds the search query
            string searchName = project.Name.Split(new char[] { '\'' })[1];

            PanelManager<SearchWindow> panel = new PanelManager<SearchWindow>(this.MdiParent, dockPanel);
            // The second argument is the inverse of SearchInNewWindow. The other go-to handlers
            // always pass true here.
            SearchWindow prevWindow = panel.OpenChildWindow(DockState.DockBottom, !appSettings.SearchInNewWindow);

            prevWindow.ExecuteSearch(searchName);
            prevWindow.Activate();
        }

        /// <summary>
        /// Handles the Click event of the GoToAtlasToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void GoToAtlasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = ProjectTreeView.SelectedNode;

            if (selectedNode == null)
            {
                return;
            }

            Project project = selectedNode.Tag as Project;
            if (project == null)
            {
                return;
            }

            Collection<Atlas> atlasRecords = dal.GetAtlasItems(project.RecordId);
            if (atlasRecords.Count > 0)
            {
                PanelManager<AtlasWindow> panel = new PanelManager<AtlasWindow>(this.MdiParent, dockPanel);
                AtlasWindow prevWindow = panel.OpenChildWindow(DockState.Document, true);

                prevWindow.GoToAtlas(atlasRecords[0]);
                prevWindow.Activate();
            }
        }

        /// <summary>
        /// Handles the Click event of the RemoveSearchToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void RemoveSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveNode();
        }

        /// <summary>
        /// Handles the Click event of the RemoveBookmarkToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void RemoveBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveNode();
        }

        /// <summary>
        /// Handles the Click event of the GoToBookmarkToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void GoToBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = ProjectTreeView.SelectedNode;

            if (selectedNode == null)
            {
                return;
            }

            Project project = selectedNode.Tag as Project;
            if (project == null)
            {
                return;
            }

            Collection<BookMark> bookmarkRecords = dal.GetBookMarkExtendedItems(project.RecordId);
            if (bookmarkRecords.Count > 0)
            {
                PanelManager<VerseWindow> panel = new PanelManager<VerseWindow>(this.MdiParent, dockPanel);
                VerseWindow prevWindow = panel.OpenChildWindow(DockState.Document, true);

                prevWindow.GotoVerse(bookmarkRecords[0].LibraryId, bookmarkRecords[0].BookId, bookmarkRecords[0].ChapterId, bookmarkRecords[0].VerseId, bookmarkRecords[0].Addendum);
                prevWindow.Activate();

                // After the verse view, the bookmark window is opened docked on the right and
                // moved to the same bookmark. Activating it last leaves it with focus.
                PanelManager<BookMarkWindow> bookmarkPanel = new PanelManager<BookMarkWindow>(this.MdiParent, dockPanel);
                BookMarkWindow bookMarkWindow = bookmarkPanel.OpenChildWindow(DockState.DockRight, true);
                // The bookmark is identified by its BookMarkId, not by the record id stored on the
                // project row.
                bookMarkWindow.ShowBookmark(bookmarkRecords[0].BookMarkId);
                bookMarkWindow.Activate();
            }
        }

        /// <summary>
        /// Handles the Click event of the AddProjectToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void AddProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button share one path for creating a project.
            AddProjectButton_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the Click event of the RemoveProjectButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void RemoveProjectButton_Click(object sender, EventArgs e)
        {
            // Only a project (a root node) is removed: a branch has no project, a record is removed on its own.
            if (ProjectTreeView.SelectedNode != null && ProjectTreeView.SelectedNode.Level == 0)
            {
                Project project = ProjectTreeView.SelectedNode.Tag as Project;
                DialogResult result = MessageBox.Show("Are you sure you want to remove this project?", "This will delete all project data from this folder.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (DialogResult.Yes == result)
                {
                    // A null record id deletes every row of the project, not a single record.
                    // Unlike RemoveNode, this uses the tree's current selection.
                    dal.DeleteProject(project.ProjectId, null);
                    ProjectTreeView.SelectedNode.Remove();
                    // The selection is cleared because the removed node must not remain the tree's
                    // selected node.
                    ProjectTreeView.SelectedNode = null;
                    ProjectTreeView.Refresh();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the RemoveProjectToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void RemoveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item removes the tree's current selection, the same as the toolbar button.
            RemoveProjectButton_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the Click event of the RenameProjectToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void RenameProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selectedNode != null)
            {
                ProjectTreeView.SelectedNode = selectedNode;
                // Only root nodes are projects, so only they can be renamed. Label editing is
                // switched on here and off again after the edit ends.
                if (ProjectTreeView.SelectedNode.Level == 0)
                {
                    ProjectTreeView.LabelEdit = true;
                    if (!selectedNode.IsEditing)
                    {
                        selectedNode.BeginEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the NodeMouseDoubleClick event of the ProjectTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeNodeMouseClickEventArgs" /> instance containing the event data.</param>
        private void ProjectTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The rename attempt comes first and only takes effect on root nodes. It relies on
            // MouseDown having already set the captured node for this double-click.
            RenameProjectToolStripMenuItem_Click(this, EventArgs.Empty);

            // Level 2 nodes are records, and their parent is a branch whose Tag holds the
            // ProjectType set when the tree was built. Branch nodes at level 1 do nothing on
            // double-click.
            if (e.Node.Level == 2)
            {
                ProjectType projectType = (ProjectType)(e.Node.Parent.Tag);

                if (projectType == ProjectType.BookMark)
                {
                    GoToBookmarkToolStripMenuItem_Click(this, EventArgs.Empty);
                }
                else if (projectType == ProjectType.CrossReference)
                {
                    GoToCrossReferenceToolStripMenuItem_Click(this, EventArgs.Empty);
                }
                else if (projectType == ProjectType.NoteBook)
                {
                    GoToNoteBookToolStripMenuItem_Click(this, EventArgs.Empty);
                }
                else if (projectType == ProjectType.Search)
                {
                    GoToSearchToolStripMenuItem_Click(this, EventArgs.Empty);
                }
                else if (projectType == ProjectType.Atlas)
                {
                    GoToAtlasToolStripMenuItem_Click(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the ProjectTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs" /> instance containing the event data.</param>
        private void ProjectTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // GetNodeAt returns null over empty space. A click there therefore clears the node
            // that the context actions and rename work on.
            selectedNode = ProjectTreeView.GetNodeAt(e.X, e.Y);
        }

        /// <summary>
        /// Handles the AfterLabelEdit event of the ProjectTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.NodeLabelEditEventArgs" /> instance containing the event data.</param>
        private void ProjectTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // see if name was changed.
            if (e.Label != null)
            {
                // The Label is null when the edit is cancelled or the text is left unchanged. In
                // that case nothing is saved and LabelEdit stays on.
                if (e.Label.Length > 0)
                {
                    // Validate the label. The invalid characters are: '@','.', ',', '!'
                    if (e.Label.IndexOfAny(new char[] { '@', '.', ',', '!' }) == -1)
                    {
                        // Stop editing without canceling the label change.
                        e.Node.EndEdit(false);

                        Project project = e.Node.Tag as Project;

                        // Only the name changes. The project id stays the one derived from the
                        // name at creation, so later ids are not recomputed from the new name.
                        project.Name = e.Label;
                        dal.UpdateProject(project.ProjectId, project.Type, project.Name);
                        // Roots are keyed by project id, so this indexes the root by the edited
                        // node's key. This holds because editing is only enabled on level 0 nodes.
                        ProjectTreeView.Nodes[e.Node.Name].Text = e.Label;
                    }
                    else
                    {
                        // Cancel the label edit action, inform the user, and 
                        // place the node in edit mode again. 
                        e.CancelEdit = true;
                        MessageBox.Show("Invalid tree node label.\nThe invalid characters are: '@','.', ',', '!'", "Node Label Edit", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        // Editing restarts on the same node so the user can correct the label
                        // straight away.
                        e.Node.BeginEdit();
                    }
                }
                else
                {
                    // Cancel the label edit action, inform the user, and 
                    // place the node in edit mode again. 
                    e.CancelEdit = true;
                    MessageBox.Show("Invalid tree node label.\nThe label cannot be blank", "Node Label Edit", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    e.Node.BeginEdit();
                }

                // Label editing is turned off again so that clicking a node cannot start an edit.
                // Only the rename path enables it.
                ProjectTreeView.LabelEdit = false;
                selectedNode = null;
            }
        }

        /// <summary>
        /// Handles the ParentChanged event of the BookProject control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void BookProject_ParentChanged(object sender, EventArgs e)
        {
            // The dock panel is only known once the window has a parent form. Until then dockPanel
            // is null, and that is what the go-to handlers pass to PanelManager.
            parentApp = base.DockHandler.Form.ParentForm as ParentWindow;
            if (parentApp != null)
            {
                dockPanel = parentApp.dockPanel;
                // Registering here keeps the labels in step when the parent changes the UI
                // culture.
                parentApp.AddCultureRefreshCallback(new ParentWindow.RefreshCultureCallback(OnCultureRefreshCallback));
            }
        }

        /// <summary>
        /// Handles the NodeMouseHover event of the ProjectTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeNodeMouseHoverEventArgs" /> instance containing the event data.</param>
        private void ProjectTreeView_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
        }

        /// <summary>
        /// Handles the Click event of the ExportProjectsButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ExportProjectsButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    // Both dialogs start in the Modules folder under the process's current
                    // directory, which may differ from the program's folder.
                    dialog.InitialDirectory = System.IO.Path.Combine(Environment.CurrentDirectory, "Modules");
                    dialog.Filter = "Data Files (*.dat)|*.dat|All Files (*.*)|*.*";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Export runs only when a file is chosen. Any error is logged and not
                        // shown to the user.
                        dal.ExportProjects(dialog.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the ImportProjectsButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ImportProjectsButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    // Set filter options.
                    dialog.InitialDirectory = System.IO.Path.Combine(Environment.CurrentDirectory, "Modules");
                    dialog.Filter = "Data Files (*.dat)|*.dat|All Files (*.*)|*.*";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        dal.ImportProjects(dialog.FileName);
                    }
                }

                // Refresh the project tree
                BookRefreshButton_Click(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Handles the MouseLeave event of the ProjectTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ProjectTreeView_MouseLeave(object sender, EventArgs e)
        {
            // The tooltip is switched off when the pointer leaves the tree.
            BookProjectToolTip.Active = false;
        }

        /// <summary>
        /// Handles the Click event of the RemoveAtlasToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void RemoveAtlasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RemoveNode();
        }

        /// <summary>
        /// Handles the OnCultureRefreshCallback of the ProjectWindow control.
        /// </summary>
        /// <param name="culture">The culture.</param>
        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                // Both the UI culture and the formatting culture of the current thread are
                // switched before any resource strings are read.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture);

                this.contextNewProject.Text = this.resourceManager.GetString("ProjectWindowNewProject");
                this.buttonNewProject.Text = this.resourceManager.GetString("ProjectWindowNewProject");
                this.buttonRefresh.Text = this.resourceManager.GetString("ProjectWindowRefresh");
                this.buttonRemoveProject.Text = this.resourceManager.GetString("NoteBookWindowDeleteNoteBook");
                this.contextRemoveProject.Text = this.resourceManager.GetString("ProjectWindowRemoveProject");
                this.contextRenameProject.Text = this.resourceManager.GetString("ProjectWindowRenameProject");
                this.contextGoToSearch.Text = this.resourceManager.GetString("ContextGoToSearch");
                this.contextRemoveSearch.Text = this.resourceManager.GetString("ContextRemoveSearch");
                this.contextGoToAtlasMarker.Text = this.resourceManager.GetString("ContextGoToAtlasMarker");
                this.contextRemoveAtlasMarker.Text = this.resourceManager.GetString("ContextRemoveAtlasMarker");
                this.contextGoToNoteBook.Text = this.resourceManager.GetString("ContextGoToNoteBook");
                this.contextRemoveNoteBook.Text = this.resourceManager.GetString("ContextRemoveNoteBook");
                this.contextGoToBookMark.Text = this.resourceManager.GetString("ContextGoToBookMark");
                this.contextRemoveBookMark.Text = this.resourceManager.GetString("ContextRemoveBookMark");
                this.contextGoToCrossReference.Text = this.resourceManager.GetString("ContextGoToCrossReference");
                this.contextRemoveCrossReference.Text = this.resourceManager.GetString("ContextRemoveCrossReference");
                this.buttonExportProjects.Text = this.resourceManager.GetString("ProjectWindowExportProject");
                this.buttonImportProjects.Text = this.resourceManager.GetString("ProjectWindowImportProject");
                this.TabText = this.resourceManager.GetString("ProjectWindowTitle");
                this.Text = this.TabText;
                // Branch labels are read from resources only when nodes are built. A reload is
                // what relabels them in the new culture, and that happens only if there are
                // projects to reload.
                this.InitializeProjectTree();
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
        #endregion
    }

    #endregion
}
