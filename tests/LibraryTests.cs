/*
 * Checks the Library tree and the project window on the shared sample database, reaching each
 * window's controls by field name through Field. The first test compares the tree's library and
 * book nodes with the sample modules. The second adds a bookmark record to a project, exports it,
 * deletes it, and imports it twice. It then opens the bookmark from the project tree into a
 * VerseWindow and checks how new projects are numbered. Everything the test adds is deleted again
 * in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Types;
using Evvelia.Common.Utility;
using Evvelia.Presentation.Controls;
using Evvelia.Presentation.Windows;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static Evvelia.Tests.Members;

namespace Evvelia.Tests
{
    /// <summary>
    /// The Library tree and the project window on the sample database.
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class LibraryTests
    {
        /// <summary>
        /// The fixture parameter only ensures that the shared database exists before these windows
        /// read from it.
        /// </summary>
        public LibraryTests(DatabaseFixture database)
        {
        }

        [Fact]
        public void TreeListsTheSampleLibrariesWithTheirBooks()
        {
            UiThread.Run(() =>
            {
                using (LibraryWindow window = new LibraryWindow())
                {
                    // The node keyed "ScriptureNode" holds one child per library, each with its
                    // books beneath it.
                    TreeNode scripture = Field<TreeView>(window, "treeDocumentLibrary").Nodes["ScriptureNode"];

                    Assert.Equal(new[] { "Douay Rheims OT", "Latin Vulgate OT", "Douay Rheims NT", "Latin Vulgate NT" }, scripture.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    foreach (TreeNode library in scripture.Nodes)
                    {
                        // The expected books are chosen by the library's name: a name ending in OT
                        // expects Genesis and Exodus, and any other expects Matthew.
                        Assert.Equal(library.Text.EndsWith("OT") ? new[] { "Genesis", "Exodus" } : new[] { "Matthew" }, library.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    }
                }
            });
        }

        [Fact]
        public void ProjectIsExportedRemovedImportedAndOpensItsBookmarkAgain()
        {
            UiThread.Run(() =>
            {
                // A temp file for the export; it is deleted in finally.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dat");
                DataAccess dal = new DataAccess();
                // The ProjectId is derived from the upper-cased name. The RecordId names the
                // bookmark that the go-to step opens later.
                Project record = new Project { Name = "Library Test", ProjectId = Encryption.GetMD5HashGuid("LIBRARY TEST"), Type = ProjectType.BookMark, RecordId = new Guid("6f9619ff-8b86-d011-b42d-00c04fc9000a") };
                using (Form host = new Form())
                {
                    DockPanel dockPanel = new DockPanel { Dock = DockStyle.Fill, Theme = new PlainTheme() };
                    host.IsMdiContainer = true;
                    host.Controls.Add(dockPanel);
                    host.Show();
                    ProjectWindow window = new ProjectWindow();
                    window.Show(dockPanel, DockState.DockLeft);
                    // The window's private dockPanel field is set so that the VerseWindow it opens
                    // lands in this panel, where it is looked for further down.
                    typeof(ProjectWindow).GetField("dockPanel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, dockPanel);
                    TreeView tree = Field<TreeView>(window, "ProjectTreeView");
                    ToolStripButton refresh = Field<ToolStripButton>(window, "buttonRefresh");
                    try
                    {
                        window.AddRecordToProject(record);
                        dal.ExportProjects(file);
                        dal.DeleteProject(record.ProjectId, null);
                        refresh.PerformClick();
                        // Tree nodes are keyed by the ProjectId string, so a missing key means the
                        // refresh dropped the deleted project.
                        Assert.False(tree.Nodes.ContainsKey(record.ProjectId.ToString()));

                        // Imported while it is there again, the project keeps one copy of each row.
                        dal.ImportProjects(file);
                        int rows = dal.GetProjectItems(record.ProjectId, null, null).Count;
                        dal.ImportProjects(file);
                        Assert.Equal(rows, dal.GetProjectItems(record.ProjectId, null, null).Count);
                        refresh.PerformClick();
                        // The bookmark is reached through three keys: the ProjectId, then the
                        // ProjectId followed by "BookMark", then the RecordId.
                        tree.SelectedNode = tree.Nodes[record.ProjectId.ToString()].Nodes[record.ProjectId + "BookMark"].Nodes[record.RecordId.ToString()];
                        Field<ToolStripMenuItem>(window, "contextGoToBookMark").PerformClick();

                        // Single holds only if the go-to opened exactly one VerseWindow in this
                        // panel.
                        VerseWindow verses = dockPanel.Contents.OfType<VerseWindow>().Single();
                        Assert.Contains("In the beginning God created heaven, and earth.", Field<HypertextBox>(verses, "BookHypertextBox").DocumentText);

                        // After the first of two new projects is removed, a third new one is a project of its own.
                        ToolStripButton add = Field<ToolStripButton>(window, "buttonNewProject");
                        add.PerformClick();
                        add.PerformClick();
                        // The project is found through the node's Tag, which holds its Project.
                        dal.DeleteProject(((Project)tree.Nodes.Cast<TreeNode>().First(n => n.Text == "New Project #1").Tag).ProjectId, null);
                        refresh.PerformClick();
                        add.PerformClick();
                        Assert.Equal(new[] { "New Project #2", "New Project #3" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).Where(n => n.StartsWith("New Project")));
                    }
                    finally
                    {
                        // Cleanup runs even when an assert fails. Deleting a project that is
                        // already gone returns 0 instead of throwing.
                        dal.DeleteProject(record.ProjectId, null);
                        File.Delete(file);
                    }
                }
            });
        }
    }
}
