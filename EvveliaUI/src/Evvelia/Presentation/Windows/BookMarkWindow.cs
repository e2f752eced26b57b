/*
 * Hosts a dockable bookmark list with an editable HTML footnote pane for the selected bookmark.
 * The window loads the bookmarks for the current library, book and chapter through an
 * IView<BookMark>, and reloads them when the application refresh callback or the location callback
 * reports a change. The toolbar buttons act on checked rows, while the context menu and
 * double-click act on the selected row. Checking a row makes its footnote editable, and selecting
 * a row makes it read-only and unchecks every other row. Goto, cross-reference, project and option
 * actions open or reuse other docked windows through PanelManager and the dock panel taken from
 * the parent window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Presentation.UI;
using Evvelia.BusinessLogic.ServiceController.Models;
using Evvelia.BusinessLogic.ServiceController.Controllers;
using Evvelia.Common.Types;
using Evvelia.Backend.DataAccess;
using Evvelia.Common.Configuration;
using Evvelia.Common.Resources;
using BookViewer;
using Evvelia.Common.Localize;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Utility;
using Evvelia.Presentation.Controls;
using Evvelia.Presentation.Views;
using Evvelia.Presentation.Dialogs;
using Evvelia.Common.Interfaces.Views;
using WeifenLuo.WinFormsUI.Docking;


namespace Evvelia.Presentation.Windows
{
    public partial class BookMarkWindow : DockContent
    {
        #region Evvelia Application Variables

        /// <summary>
        /// Shared singletons: settings and location raise the refresh and location callbacks
        /// registered in the constructor, and the log records errors caught in the export, import
        /// and culture handlers.
        /// </summary>
        private EvveliaDefinitions evveliaDefinitions = EvveliaDefinitions.Instance;
        private AppSettings appSettings = AppSettings.Instance;
        private CurrentBookLocation locationUpdate = CurrentBookLocation.Instance;

        private ResourceHelper resourceManager = ResourceHelper.Instance;
        private Log log = Log.Instance;

        #endregion

        #region Private Variables

        /// <summary>
        /// Control fields built by InitializeComponent, and the undo/redo items that
        /// InitializeComponentAdditions adds to the footnote edit bar.
        /// </summary>
        private IContainer components;
        private CheckedListBox BookmarkListBox;
        private ToolStrip BookmarkToolBar;
        private ToolStripButton buttonAddBookMark;
        private ImageList BookmarkImageList;
        private ToolStripButton buttonRemoveBookMark;
        private ToolStripButton buttonGoToBookMark;
        private ContextMenuStrip BookmarkContextMenuStrip;
        private ToolStripMenuItem contextRemoveBookMark;
        private ToolStripMenuItem contextGotoBookMark;
        private ToolStripMenuItem contextAddCrossReference;
        private ToolStripButton buttonAddProject;
        private ToolStripComboBox comboProject;
        private ToolStripMenuItem contextAddProject;
        private ToolStripMenuItem contextAddBookMark;
        private SplitContainer splitContainer1;
        private Panel panel1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton buttonOpenBookMarkOptions;
        private ToolStripButton buttonExportBookMarks;
        private ToolStripButton buttonImportBookMarks;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private HypertextBox BookmarkFootnote;
        private ToolStripButton buttonSaveFootnote;
        /// <summary>
        /// The view is handed to the controller together with the model; this window only talks to
        /// the view, through ViewState, Entities and the On... entity calls.
        /// </summary>
        private Evvelia.Common.Interfaces.Views.IView<BookMark> view;
        private BookMarkViewModel model;
        private BookMarkController controller;
        private DataAccess dal;
        /// <summary>
        /// Location of the loaded list. It starts as an empty ViewState and is later replaced by
        /// the object passed to UpdateLocation or built from a bookmark.
        /// </summary>
        private IViewState state;
        /// <summary>
        /// Null until Bookmark_ParentChanged finds a ParentWindow; every PanelManager created here
        /// is given this value.
        /// </summary>
        private DockPanel dockPanel;
        private ToolStripButton undoToolStripButton;
        private ToolStripButton redoToolStripButton;
        private ToolStripSeparator toolStripSeparator;

        /// <summary>
        /// Index last handled by BookmarkListBox_SelectedIndexChanged; -1 means none, so the first
        /// real selection is never taken for a repeat.
        /// </summary>
        private int lastSelectedBookmarkIndex = -1;

        private ParentWindow parentApp;

        #endregion

        #region Constructor and Overridden Methods
        /// <summary>
        /// Constructor for BookMarkWindow
        /// </summary>
        public BookMarkWindow()
        {
            // Order matters: the designer controls must exist before the edit bar is extended and
            // before culture texts are set, and the view, model, controller, data access and state
            // must exist before the first load.
            InitializeComponent();
            InitializeComponentAdditions();

            // Rebind the Resource Culture Callback in case the region has changed
            OnCultureRefreshCallback(System.Globalization.CultureInfo.CurrentUICulture.Name);

            // The controller holds both the model and the view; the first load below runs with the
            // empty initial state.
            view = new BookMarkView();
            model = new BookMarkViewModel();
            controller = new BookMarkController(model, view);
            dal = new DataAccess();
            state = new ViewState();

            // Both callbacks are removed again in Bookmark_FormClosing, so each window registers
            // and unregisters the same pair.
            appSettings.AddRefreshCallback(RefreshData);
            locationUpdate.AddUpdateLocationCallback(UpdateLocation);

            // InitializeProject runs after the culture refresh, so when any project exists its
            // first name replaces the localized default text in the project combo.
            InitializeBookMark();
            InitializeProject();
        }

        /// <summary>
        /// Application-wide refresh callback; any refresh type other than Bookmark is ignored.
        /// </summary>
        public void RefreshData(RefreshWindowType refreshType)
        {
            if (refreshType == RefreshWindowType.Bookmark)
            {
                InitializeBookMark();
                InitializeProject();
            }

            return;
        }

        /// <summary>
        /// Location callback. Only library, book and chapter are compared, so a change of verse
        /// alone leaves the list as it is.
        /// </summary>
        public void UpdateLocation(Evvelia.Common.Interfaces.Views.IViewState viewState)
        {
            // Refresh the Bookmark if the location changed
            if ((state.LibraryId != viewState.LibraryId) ||
                (state.BookId != viewState.BookId) ||
                (state.ChapterId != viewState.ChapterId))
            {
                // The incoming object itself becomes the current state, so later comparisons and
                // new bookmarks use it.
                state = viewState;

                InitializeBookMark();
            }
        }

        /// <summary>
        /// Loads the chapter that holds the given bookmark, then selects its row. If the data
        /// access returns no record, nothing changes.
        /// </summary>
        public void ShowBookmark(Guid bookMarkId)
        {
            Collection<BookMark> bookmarks = dal.GetBookMarkExtendedItems(bookMarkId);
            if (bookmarks.Count <= 0)
                return;

            // Only the first returned record is used to find the location.
            BookMark bookmark = bookmarks[0];

            // A state built only from library, book and chapter; UpdateLocation reloads the list
            // only when one of them differs from the current state.
            IViewState viewState = new ViewState();
            viewState.LibraryId = bookmark.LibraryId;
            viewState.BookId = bookmark.BookId;
            viewState.ChapterId = bookmark.ChapterId;

            // Refresh the Bookmark to the highlight location
            UpdateLocation(viewState);

            // Rows are compared by BookMarkId, and a matching row becomes the selection, which
            // normally loads its footnote through SelectedIndexChanged.
            for (int i = 0; i < BookmarkListBox.Items.Count; i++)
            {
                BookMark curBookmark = BookmarkListBox.Items[i] as BookMark;
                if (curBookmark.BookMarkId == bookMarkId)
                {
                    BookmarkListBox.SelectedIndex = i;

                    // Set Index to 0 will not trigger SelectedIndexChanged event.
                    // Make sure the bookmark footnote is always updated.
                    if (i == 0)
                    {
                        BookMark bm = BookmarkListBox.Items[i] as BookMark;
                        if (bm != null)
                            BookmarkFootnote.DocumentText = bm.Footnote;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the new bookmark to the view first, then shows its footnote and appends it to the
        /// list without reloading from the view.
        /// </summary>
        public void AddBookmark(BookMark bookMark)
        {
            view.OnAddEntity(bookMark);

            BookmarkFootnote.DocumentText = bookMark.Footnote;
            BookmarkListBox.Items.Add(bookMark);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the list for the current state; clearing the items also drops the selection and
        /// the footnote text.
        /// </summary>
        private void InitializeBookMark()
        {
            BookmarkListBox.Items.Clear();
            BookmarkFootnote.Clear();

            // The state is assigned to the view before its entities are read.
            view.ViewState = state;

            // Selecting row 0 raises SelectedIndexChanged, which shows that bookmark's footnote in
            // read-only mode.
            BookmarkListBox.Items.AddRange(view.Entities.ToArray());
            if (BookmarkListBox.Items.Count > 0)
                BookmarkListBox.SelectedIndex = 0;
        }
        /// <summary>
        /// Fills the project combo with the distinct names of records of type Project.
        /// </summary>
        private void InitializeProject()
        {
            List<string> items = dal.GetProjectItems(null, null, (byte)ProjectType.Project)
                               .Select(n => n.Name).Distinct().ToList();

            // With no projects the combo keeps its previous items and text.
            if (items.Count <= 0)
            {
                return;
            }
           
            comboProject.Items.Clear();
            comboProject.Items.AddRange(items.ToArray());

            // Example: names "Alpha", "Beta", "Alpha" give items Alpha and Beta, and the combo
            // text becomes "Alpha".
            comboProject.Text = items[0];
        }
        /// <summary>
        /// Extends the footnote editor's edit bar with undo and redo buttons. The images are read
        /// from NoteBookWindow's resources, so those resource keys must exist there.
        /// </summary>
        private void InitializeComponentAdditions()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NoteBookWindow));

            // Attach to the editor's tick event, indicating whether the undo funtionality is available
            this.BookmarkFootnote.Tick += Editor_Tick;

            // Enable the editbar
            this.BookmarkFootnote.EditBar.Enabled = true;
            // The edit bar is enabled here only while it is changed; the last line disables it
            // again until a row is checked.
            this.BookmarkFootnote.EditBar.Visible = true;
            this.BookmarkFootnote.EditMode = true;

            // Add the undo/redo buttons to the edit bar
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();

            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // Both images come from the NoteBookWindow resource set created above, not from this
            // window's resources.
            this.undoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("undoToolStripButton.Image")));
            this.undoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.undoToolStripButton.Text = "Undo";
            this.undoToolStripButton.Click += new System.EventHandler(this.UndoToolStripMenuItem_Click);
            // 
            // redoToolStripButton
            // 
            this.redoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("redoToolStripButton.Image")));
            this.redoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.redoToolStripButton.Text = "Redo";
            this.redoToolStripButton.Click += new System.EventHandler(this.RedoToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);

            // Hide some unneeded toolbar items
            this.BookmarkFootnote.EditBar.Items[0].Visible = false;
            this.BookmarkFootnote.EditBar.Items[1].Visible = false;

            // Insert the undo/redo buttons into toolbar
            this.BookmarkFootnote.EditBar.Items.Insert(10, this.undoToolStripButton);
            this.BookmarkFootnote.EditBar.Items.Insert(11, this.redoToolStripButton);
            this.BookmarkFootnote.EditBar.Items.Insert(12, this.toolStripSeparator);

            // Editing stays off until BookmarkListBox_ItemCheck enables it for a checked row.
            this.BookmarkFootnote.EditBar.Enabled = false;
        }
        /// <summary>
        /// Undo and redo act on the footnote editor; Editor_Tick keeps their Enabled state in step
        /// with the editor.
        /// </summary>
        private void UndoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BookmarkFootnote.Undo();
        }
        private void RedoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BookmarkFootnote.Redo();
        }

        #endregion

        #region Editor Code

        /// <summary>
        /// Runs on each editor tick and recomputes which buttons are available from the editor's
        /// undo history and the checked rows.
        /// </summary>
        private void Editor_Tick(object sender, EventArgs e)
        {
            // Handle the Undo/Redo functionality
            undoToolStripButton.Enabled = BookmarkFootnote.CanUndo();
            redoToolStripButton.Enabled = BookmarkFootnote.CanRedo();
            // Save follows CanUndo, so a footnote counts as changed only while it has an undo
            // step.
            buttonSaveFootnote.Enabled = BookmarkFootnote.CanUndo();

            // Remove, goto and project actions on the toolbar all need at least one checked row.
            buttonRemoveBookMark.Enabled = BookmarkListBox.CheckedItems.Count > 0;
            buttonGoToBookMark.Enabled = BookmarkListBox.CheckedItems.Count > 0;
            buttonAddProject.Enabled = BookmarkListBox.CheckedItems.Count > 0;
            comboProject.Enabled = BookmarkListBox.CheckedItems.Count > 0;
        }

        #endregion

        #region Events
        /// <summary>
        /// Supplies the list text through BookMark.ToString instead of the default conversion.
        /// </summary>
        private void BookmarkListBox_Format(object sender, ListControlConvertEventArgs e)
        {
            // Format the list box to show only the data we want
            BookMark bookMark = e.ListItem as BookMark;
            e.Value = bookMark.ToString();
        }
        /// <summary>
        /// Removes every checked bookmark through the view and from the list.
        /// </summary>
        private void BookmarkRemove_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedItemCollection checkedItems = BookmarkListBox.CheckedItems;

            if (checkedItems.Count > 0)
            {
                // CheckedItems is a live view of the list, so removing the first checked item from
                // Items shrinks it and the loop ends after each checked row is gone.
                while (checkedItems.Count > 0)
                {
                    BookMark bookMark = checkedItems[0] as BookMark;
                    view.OnRemoveEntity(bookMark);
                    BookmarkListBox.Items.Remove(checkedItems[0]);
                }
            }
            else
            {
                MessageBox.Show("You must first check a row in order to delete.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Opens or brings forward a VerseWindow as a document and jumps to the first checked
        /// bookmark's verse and addendum.
        /// </summary>
        private void BookmarkGoto_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedItemCollection checkedItems = BookmarkListBox.CheckedItems;

            if (checkedItems.Count > 0)
            {
                BookMark bookMark = checkedItems[0] as BookMark;

                PanelManager<VerseWindow> panel = new PanelManager<VerseWindow>(this.MdiParent, dockPanel);
                VerseWindow window = panel.OpenChildWindow(DockState.Document, toFront: true);
                window.GotoVerse(bookMark.LibraryId, bookMark.BookId, bookMark.ChapterId, bookMark.VerseId, bookMark.Addendum);

                window.Activate();
            }
            else
            {
                MessageBox.Show("You must first check a row in order to go to a bookmark.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Context menu removal works on the selected row rather than on checked rows; with no
        /// selection the loop does nothing.
        /// </summary>
        private void ContextRemoveBookmark_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = BookmarkListBox.SelectedItems;

            // SelectedItems also shrinks as items are removed, so index 0 is taken on each pass.
            while (selectedItems.Count > 0)
            {
                BookMark bookMark = selectedItems[0] as BookMark;
                view.OnRemoveEntity(bookMark);
                BookmarkListBox.Items.Remove(selectedItems[0]);
            }
        }
        /// <summary>
        /// Shared by the context menu and list double-click; like the toolbar goto, but driven by
        /// the selection and silent when nothing is selected.
        /// </summary>
        private void ContextGotoBookmark_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = BookmarkListBox.SelectedItems;

            if (selectedItems.Count > 0)
            {
                BookMark bookMark = selectedItems[0] as BookMark;

                PanelManager<VerseWindow> panel = new PanelManager<VerseWindow>(this.MdiParent, dockPanel);
                VerseWindow window = panel.OpenChildWindow(DockState.Document, toFront: true);
                window.GotoVerse(bookMark.LibraryId, bookMark.BookId, bookMark.ChapterId, bookMark.VerseId, bookMark.Addendum);

                window.Activate();
            }
        }
        /// <summary>
        /// Opens the cross-reference dialog seeded with the selected bookmark's full location,
        /// including verse, addendum and range.
        /// </summary>
        private void AddCrossReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = BookmarkListBox.SelectedItems;

            if (selectedItems.Count <= 0)
                return;

            BookMark bookMark = selectedItems[0] as BookMark;
            if (null == bookMark)
                return;

            IViewState viewState = new ViewState();
            viewState.LibraryId = bookMark.LibraryId;
            viewState.BookId = bookMark.BookId;
            viewState.ChapterId = bookMark.ChapterId;
            viewState.VerseId = bookMark.VerseId;
            viewState.Addendum = bookMark.Addendum;
            viewState.Range = bookMark.Range;

            using (CreateCrossReferenceDialog dialog = new CreateCrossReferenceDialog(viewState))
            {
                DialogResult result = dialog.ShowDialog(this);
                // Only on OK is the CrossReferenceWindow opened, docked right, and given the
                // dialog's source and target.
                if (result == DialogResult.OK)
                {
                    PanelManager<CrossReferenceWindow> panel = new PanelManager<CrossReferenceWindow>(this.MdiParent, dockPanel);
                    CrossReferenceWindow window = panel.OpenChildWindow(DockState.DockRight, toFront: true);
                    window.AddCrossReference(dialog.Source, dialog.Target);
                    window.Activate();
                }
            }
        }
        /// <summary>
        /// Toolbar variant: adds only the first checked bookmark to the project named in the combo.
        /// </summary>
        private void AddToProject_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedItemCollection checkedItems = BookmarkListBox.CheckedItems;

            if (checkedItems.Count > 0)
            {
                BookMark bookMark = checkedItems[0] as BookMark;
                AddToProject(bookMark);
            }
            else
            {
                MessageBox.Show("You must first check a row in order to add it to a project.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Context menu variant: adds the selected bookmark, and does nothing without a selection.
        /// </summary>
        private void AddToProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = BookmarkListBox.SelectedItems;

            if (selectedItems.Count > 0)
            {
                BookMark bookMark = selectedItems[0] as BookMark;
                AddToProject(bookMark);
            }
        }
        /// <summary>
        /// Wraps a bookmark as a project record and hands it to the ProjectWindow, docked left.
        /// </summary>
        private void AddToProject(BookMark bookMark)
        {
            Project<BookMark> item = new Project<BookMark>();

            // An empty combo text falls back to "New Project", and that text is also written back
            // into the combo.
            if (comboProject.Text.Length == 0)
                comboProject.Text = "New Project";

            item.Name = comboProject.Text;
            // The project id is the MD5-derived Guid of the trimmed upper-case name, so " alpha"
            // and "ALPHA" give the same id while Name keeps the text as typed.
            item.ProjectId = Encryption.GetMD5HashGuid(comboProject.Text.ToUpperInvariant().Trim());
            item.Type = ProjectType.BookMark;
            item.RecordId = bookMark.BookMarkId;

            item.Subject = bookMark;

            PanelManager<ProjectWindow> panel = new PanelManager<ProjectWindow>(this.MdiParent, dockPanel);
            ProjectWindow window = panel.OpenChildWindow(DockState.DockLeft, toFront: true);
            window.AddRecordToProject(item);
            window.Activate();
        }
        /// <summary>
        /// Reloads the project names each time the combo drops down, so projects added elsewhere
        /// appear.
        /// </summary>
        private void ProjectComboBox_DropDown(object sender, EventArgs e)
        {
            InitializeProject();
        }
        /// <summary>
        /// Sets the window state to the selected bookmark's location, including verse and range,
        /// then runs the same dialog as the toolbar Add button.
        /// </summary>
        private void AddBookMarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = BookmarkListBox.SelectedItems;

            if (selectedItems.Count <= 0)
                return;

            BookMark lstItem = selectedItems[0] as BookMark;
            if (null == lstItem)
                return;

            IViewState viewState = new ViewState();
            viewState.LibraryId = lstItem.LibraryId;
            viewState.BookId = lstItem.BookId;
            viewState.ChapterId = lstItem.ChapterId;
            viewState.VerseId = lstItem.VerseId;
            viewState.Addendum = lstItem.Addendum;
            viewState.Range = lstItem.Range;

            // This replaces the current state; UpdateLocation later compares against this object.
            this.state = viewState;

            this.BookMarkAdd_Click(this, EventArgs.Empty);
        }
        /// <summary>
        /// Opens the bookmark dialog for the current state and adds its bookmark only when the
        /// dialog returns OK.
        /// </summary>
        private void BookMarkAdd_Click(object sender, EventArgs e)
        {
            using (CreateBookMarkDialog dialog = new CreateBookMarkDialog(this.state))
            {
                DialogResult result = dialog.ShowDialog(this);
                if (result == DialogResult.OK)
                    this.AddBookmark(dialog.SelectedBookMark);
            }
        }
        /// <summary>
        /// Runs when the window is docked; the parent form supplies the dock panel and the culture
        /// callback.
        /// </summary>
        private void Bookmark_ParentChanged(object sender, EventArgs e)
        {
            this.parentApp = DockHandler.Form.ParentForm as ParentWindow;
            if (null != this.parentApp)
            {
                this.dockPanel = this.parentApp.dockPanel;
                // Removed again in Bookmark_FormClosing when a parent was found.
                this.parentApp.AddCultureRefreshCallback(this.OnCultureRefreshCallback);
            }
        }
        /// <summary>
        /// Saves the editor's HTML into the first checked bookmark through the view, then reloads
        /// the editor from that bookmark.
        /// </summary>
        private void UpdateFootnoteButton_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedItemCollection checkedItems = BookmarkListBox.CheckedItems;

            if (checkedItems.Count > 0)
            {
                // The break ends the loop after one item; the selection handler normally leaves at
                // most one row checked.
                foreach (var item in checkedItems)
                {
                    BookMark bookMark = item as BookMark;
                    bookMark.Footnote = BookmarkFootnote.DocumentText;

                    view.OnUpdateEntity(bookMark);

                    // Clearing and reloading the editor also resets its undo history, so
                    // Editor_Tick sees no pending change.
                    BookmarkFootnote.Clear();
                    BookmarkFootnote.DocumentText = bookMark.Footnote;

                    break;
                }

                buttonSaveFootnote.Enabled = false;
            }
            else
            {
                MessageBox.Show("You must first check a row in order to save.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Shows the newly selected bookmark's footnote read-only, offering to save pending edits
        /// first.
        /// </summary>
        private void BookmarkListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIdx = BookmarkListBox.SelectedIndex;
            if (this.lastSelectedBookmarkIndex != selectedIdx)
                this.lastSelectedBookmarkIndex = selectedIdx;
            else
                return; // This is the second firing of the SelectIndexChanged event, which can be ignored

            if (selectedIdx >= 0)
            {
                // Select the document
                BookMark bookMark = BookmarkListBox.Items[selectedIdx] as BookMark;

                // Both conditions are needed: Save must be enabled and the editor must still have
                // an undo step.
                if (this.buttonSaveFootnote.Enabled && this.BookmarkFootnote.CanUndo())
                {
                    DialogResult result = MessageBox.Show("Do you want to save your changes?", string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.Yes)
                        this.UpdateFootnoteButton_Click(this, EventArgs.Empty);
                }

                // Leaving a row always drops edit mode, even when the user declined to save.
                buttonSaveFootnote.Enabled = false;
                BookmarkFootnote.EditMode = false;

                if (bookMark != null)
                {
                    this.BookmarkFootnote.DocumentText = bookMark.Footnote;
                    this.BookmarkFootnote.EditDocument = false;
                }
            }

            // Uncheck all other rows except the one the user has selected
            for (int i = BookmarkListBox.CheckedIndices.Count - 1; i >= 0; i--)
            {
                if (selectedIdx != BookmarkListBox.CheckedIndices[i])
                    BookmarkListBox.SetItemChecked(BookmarkListBox.CheckedIndices[i], false);
            }
        }
        /// <summary>
        /// Opens the option window docked right and focuses its bookmark category.
        /// </summary>
        private void AdvancedBookmarkOptionsButton_Click(object sender, EventArgs e)
        {
            PanelManager<OptionWindow> panel = new PanelManager<OptionWindow>(this.MdiParent, dockPanel);
            OptionWindow window = panel.OpenChildWindow(DockState.DockRight, toFront: true);
            window.SetFocusOnCategory(BookOptionCategory.Bookmark);
            window.Activate();
        }
        /// <summary>
        /// Unregisters every callback added by the constructor and by Bookmark_ParentChanged.
        /// </summary>
        private void Bookmark_FormClosing(object sender, FormClosingEventArgs e)
        {
            appSettings.RemoveRefreshCallback(RefreshData);
            locationUpdate.RemoveUpdateLocationCallback(this.UpdateLocation);

            if (null != this.parentApp)
                this.parentApp.RemoveCultureRefreshCallback(this.OnCultureRefreshCallback);
        }
        /// <summary>
        /// Lets the user choose a .dat file, starting in the Modules folder under the current
        /// directory, and hands the path to the view; errors are logged, not shown.
        /// </summary>
        private void ExportBookmarksButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.InitialDirectory = System.IO.Path.Combine(Environment.CurrentDirectory, "Modules");
                    dialog.Filter = "Data Files (*.dat)|*.dat|All Files (*.*)|*.*";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        view.OnExportEntities(dialog.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
        /// <summary>
        /// Imports from a chosen file through the view and then reloads the list.
        /// </summary>
        private void ImportBookmarksButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.InitialDirectory = System.IO.Path.Combine(Environment.CurrentDirectory, "Modules");
                    dialog.Filter = "Data Files (*.dat)|*.dat|All Files (*.*)|*.*";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        view.OnImportEntities(dialog.FileName);
                    }
                }
                // The reload runs even when the dialog was cancelled.
                RefreshData(RefreshWindowType.Bookmark);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
        /// <summary>
        /// ItemCheck fires before the check state changes, so CheckedItems does not yet reflect
        /// this row; Editor_Tick catches up on the next tick.
        /// </summary>
        private void BookmarkListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // A newly checked row loads its footnote into the editor in edit mode and enables the
            // edit bar; Save stays off until an edit creates an undo step.
            if (e.NewValue == CheckState.Checked)
            {
                BookMark bookMark = BookmarkListBox.Items[e.Index] as BookMark;
                this.BookmarkFootnote.EditMode = true;
                this.BookmarkFootnote.DocumentText = bookMark.Footnote;
                this.BookmarkFootnote.EditDocument = true;
                this.BookmarkFootnote.EditBar.Enabled = true;
                this.buttonSaveFootnote.Enabled = false;
            }
            else
            {
                // Unchecking disables editing and saving but leaves the editor text as it is.
                this.buttonSaveFootnote.Enabled = false;
                this.BookmarkFootnote.EditBar.Enabled = false;
            }
        }

        #endregion
        /// <summary>
        /// Sets the thread's UI and formatting culture from the given name, then reloads every
        /// menu, toolbar and title text from the resource helper.
        /// </summary>
        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                // An unknown culture name throws here, so the catch logs it and no text is
                // changed.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture);

                // Menu
                contextAddBookMark.Text = resourceManager.GetString("ContextAddBookMark");
                contextAddCrossReference.Text = resourceManager.GetString("ContextAddCrossReference");
                contextAddProject.Text = resourceManager.GetString("ContextAddToProject");
                contextGotoBookMark.Text = resourceManager.GetString("ContextGoToBookMark");
                contextRemoveBookMark.Text = resourceManager.GetString("ContextRemoveBookMark");

                // Tool Bar
                buttonAddBookMark.Text = resourceManager.GetString("BookMarkWindowAddBookMark");
                buttonRemoveBookMark.Text = resourceManager.GetString("BookMarkWindowRemoveBookMark");
                buttonSaveFootnote.Text = resourceManager.GetString("BookMarkWindowUpdateFootnote");
                buttonGoToBookMark.Text = resourceManager.GetString("BookMarkWindowGoToBookMark");
                buttonExportBookMarks.Text = resourceManager.GetString("BookMarkWindowExportBookMarks");
                buttonImportBookMarks.Text = resourceManager.GetString("BookMarkWindowImportBookMarks");
                buttonAddProject.Text = resourceManager.GetString("ButtonAddToProject");
                buttonOpenBookMarkOptions.Text = resourceManager.GetString("ButtonAdvancedOptions");
                // This resets the project combo to its localized default, replacing any project
                // name shown before.
                comboProject.Text = resourceManager.GetString("ComboProjectNewProject");

                this.TabText = resourceManager.GetString("BookMarkWindowTitle");
                // The window caption and the dock tab both show the localized title.
                this.Text = this.TabText;
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
    }
}
