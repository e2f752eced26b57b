/*
 * Hosts a dockable notebook editor, with an HTML editing control in the upper pane and a checkbox
 * list of notebooks read through DataAccess in the lower pane. Checking or selecting a row reads
 * that notebook by id into noteBookContext and loads its Document into the editor. Save copies the
 * editor text back into noteBookContext, updates or inserts it, then rebuilds the list.
 * noteBookContext is the state all handlers share: New, Initialize, the list handlers and the
 * reference dialog replace or amend it, and the status bar is redrawn from it. The editor's Tick
 * event keeps the toolbar in step with the editor and the checked row, and the window joins the
 * settings refresh and parent culture callbacks, then leaves both when it closes.
 */
namespace Evvelia.Presentation.Windows
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
    using Evvelia.Backend.DataAccess;
    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Common.Configuration;
    using Evvelia.Common.Diagnostics;
    using Evvelia.Common.Interfaces;
    using Evvelia.Common.Interfaces.Views;
    using Evvelia.Common.Localize;
    using Evvelia.Common.Resources;
    using Evvelia.Common.Types;
    using Evvelia.Common.Utility;
    using Evvelia.Presentation.Controls;
    using Evvelia.Presentation.Dialogs;
    using Evvelia.Presentation.UI;
    using Evvelia.Presentation.Views;
    using WeifenLuo.WinFormsUI.Docking;

    /// <summary>
    /// The window is driven by designer-wired events. The options and project panels are docked on
    /// dockPanel, which only NoteBook_ParentChanged supplies.
    /// </summary>
    public class NoteBookWindow : DockContent
	{
        /// <summary>
        /// Created once in the constructor and used by the list, save, delete, import and export
        /// calls. Nothing reassigns it.
        /// </summary>
        private DataAccess dal;
        private DockPanel dockPanel;
        /// <summary>
        /// Backing value for EditMode, written only by its setter.
        /// </summary>
        private bool editMode;
        /// <summary>
        /// Set in NoteBook_ParentChanged when the dock host's parent form is a ParentWindow.
        /// FormClosing uses it to leave the culture callback.
        /// </summary>
        private ParentWindow parentApp;
        private IContainer components;
		private ToolStrip toolStripMainMenu;
		private HypertextBox noteBookEditor;
        private ToolStripButton newToolStripButton;
        private ToolStripButton printToolStripButton;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton cutToolStripButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton pasteToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton undoToolStripButton;
        private ToolStripButton redoToolStripButton;
        private ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Each row's Name is the notebook id and its Tag is the NoteBook it was built from.
        /// Columns are addressed by index 0 to 6 in Columns order, and AllowColumnReorder only
        /// changes the display order, not these indexes.
        /// </summary>
        private ListView NotebookListView;
        private ColumnHeader AuthorName;
        private ColumnHeader NotebookName;
        private ColumnHeader CollectionName;
        private ColumnHeader BookName;
        private ColumnHeader Chapter;
        private ColumnHeader Verse;
        private ToolStripButton AddHardRule;
        private ToolStripButton findToolStripButton;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton selectallToolStripButton;
        /// <summary>
        /// Shared settings instance. It supplies the editor font and the pane setting, and holds
        /// the refresh callback registered in the constructor.
        /// </summary>
        private AppSettings appSettings = AppSettings.Instance;
        private Log log = Log.Instance;
        private ToolStripButton NotebookSaveButton;
        private ToolStripButton NotebookDeleteButton;
        private ToolStripSeparator toolStripSeparator6;
		/// <summary>
		/// The notebook the editor is working on. It starts as an empty NoteBook and is replaced by
		/// Initialize, New, or a checked or selected row. Save and the reference dialog write the
		/// editor text into it before storing it.
		/// </summary>
		private NoteBook noteBookContext = new NoteBook();
        private ToolStripButton AddToWorkspace;
        /// <summary>
        /// Editable project name box. In AddToProject_Click its text becomes the project name and
        /// the source of the project id.
        /// </summary>
        private ToolStripComboBox comboProject;
        /// <summary>
        /// Source of every localized text. The mode label is compared against its strings to decide
        /// which way the mode toggle goes.
        /// </summary>
        private ResourceHelper resourceManager = ResourceHelper.Instance;
        /// <summary>
        /// Maps LibraryId and BookId to the long names shown in the list and the short names shown
        /// in the status bar.
        /// </summary>
        private EvveliaDefinitions evveliaDefinitions = EvveliaDefinitions.Instance;
        /// <summary>
        /// Horizontal split: Panel1 holds the editor and the status strip, and Panel2 holds the
        /// notebook list.
        /// </summary>
        private SplitContainer splitContainer2;
        private ColumnHeader Comment;
        private ToolStripButton ToggleNotebookReferencePane;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton advancedNotebookOptionsButton;
        private StatusStrip editingStatusStrip;
        private ToolStripStatusLabel modeStatusLabel;
        private ToolStripStatusLabel referenceStatusLabel;
        private ToolStripStatusLabel authorStatusLabel;
        private ToolStripStatusLabel titleStatusLabel;
        private ToolStripButton exportNotebookButton;
        private ToolStripButton importNotebookButton;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton AddBookReferenceButton;

		/// <summary>
		/// Builds the controls, wires the editor and sizes the panes, then loads notebooks and
		/// project names and applies the current UI culture.
		/// </summary>
		public NoteBookWindow()
		{
			this.InitializeComponent();
            
            // Column 6 is Preview, the last column added. A width of -2 sizes it to its header
            // and, as the last column, stretches it over the remaining width. Resize and
            // AdjustColumnSize reapply this after every size change.
            this.NotebookListView.Columns[6].Width = -2;

			// The editor's Tick event is what enables and disables the toolbar. Without it, the
			// buttons keep their designer states: Save, Delete, the project box and Add To Project
			// stay disabled.
			this.noteBookEditor.Tick += new TickCallbackEventHandler(this.EditorMonitoringTimer_Tick);
			this.noteBookEditor.EditBar.Enabled = true;
			this.noteBookEditor.EditBar.Visible = true;
			this.noteBookEditor.EditMode = true;
			// The editor font follows the settings font rather than the designer font.
			this.noteBookEditor.Font = this.appSettings.WindowFont;
            // The editor pane is given half the list pane's height on top of its own. With the
            // designer sizes, Panel1 is 163 and Panel2 is 409 - 163 - 4 = 242, so the distance
            // becomes 163 + 121 = 284. The heights are taken from the container, because Mono
            // sizes the panels only once the window is shown.
            this.splitContainer2.SplitterDistance = this.splitContainer2.SplitterDistance + ((this.splitContainer2.Height - this.splitContainer2.SplitterDistance - this.splitContainer2.SplitterWidth) / 2);
            // Panel2 holds the notebook list, and this setting decides whether it starts
            // collapsed.
            this.splitContainer2.Panel2Collapsed = !this.appSettings.ShowScriptureReferenceViewPane;

            // Matches the designer's EditMode = true on the editor. The editMode field is not set
            // here, so the EditMode getter reports false until the setter first runs.
            this.modeStatusLabel.Text = this.resourceManager.GetString("NoteBookWindowStatusEditMode");

            // The data access object must exist before InitializeProject and
            // InitializeDocumentList, which both query it. The culture callback runs last so its
            // localized texts replace the designer texts.
            this.dal = new DataAccess();
			// FormClosing unregisters with a new delegate for the same target and method, and
			// delegates with equal target and method compare equal.
			this.appSettings.AddRefreshCallback(new RefreshCallback(this.RefreshData));
            this.InitializeProject();
            this.InitializeDocumentList();
            OnCultureRefreshCallback(CultureInfo.CurrentUICulture.Name);
        }

        /// <summary>
        /// Reading returns the last value given to the setter. Writing rebuilds the editor content
        /// in the new mode and waits for it to load, so each set blocks the UI thread until the
        /// editor is ready.
        /// </summary>
        public bool EditMode
        {
            get
            {
                return this.editMode;
            }

            set
            {
                // The text is read before the mode switch and written back after Clear, so the
                // open notebook survives the switch. The wait sits between reloading the text and
                // setting EditDocument, so EditDocument is applied only once the reloaded document
                // reports Interactive or Complete.
                string documentText = this.noteBookEditor.DocumentText;
                this.noteBookEditor.EditMode = value;
                this.noteBookEditor.Clear();
                this.noteBookEditor.DocumentText = documentText;
                this.WaitOnWebPageCompletion();
                this.noteBookEditor.EditDocument = value;
                this.noteBookEditor.EditBar.Enabled = value;
                this.editMode = value;
                this.modeStatusLabel.Text = value ? this.resourceManager.GetString("NoteBookWindowStatusEditMode") : this.resourceManager.GetString("NoteBookWindowStatusViewMode");
            }
        }

        /// <summary>
        /// Registered with AppSettings in the constructor, and also called directly after an
        /// import.
        /// </summary>
        public void RefreshData(RefreshWindowType refreshType)
		{
            // Refresh types other than NoteBooks are ignored.
            if (RefreshWindowType.Notebook == refreshType)
            {
                // The pane setting may have changed elsewhere, so it is reapplied before the list
                // and the project names are rebuilt.
                this.splitContainer2.Panel2Collapsed = !this.appSettings.ShowScriptureReferenceViewPane;
                this.InitializeDocumentList();
                this.InitializeProject();
            }
		}

        /// <summary>
        /// Opens the notebook read-only, the same as Initialize(noteBook, false).
        /// </summary>
        public void Initialize(NoteBook noteBook)
        {
            this.Initialize(noteBook, false);
        }

		/// <summary>
		/// Replaces noteBookContext with the given notebook without touching the database. A null
		/// noteBook throws at the Document read, after noteBookContext has already been set.
		/// </summary>
		public void Initialize(NoteBook noteBook, bool writable)
		{
			// The notebook's text is loaded, then the mode and status bar are set from it.
			this.noteBookContext = noteBook;

			this.noteBookEditor.DocumentText = noteBook.Document;
			// EditMode is set after the text, so the setter reloads this text in the requested
			// mode.
			this.EditMode = writable;
			this.SetStatusBar(noteBook);
		}

        /// <summary>
        /// Rebuilds the notebook list from the database and resizes the columns. It is called by
        /// the constructor, RefreshData, Save, Delete and the reference dialog.
        /// </summary>
        private void InitializeDocumentList()
        {
            // Queried with a null id. The other calls in this window pass one id to fetch a single
            // notebook.
            Collection<NoteBook> noteBooks = this.dal.GetNoteBookItems(null);

            // When the query returns no notebooks, the list is left untouched. For this reason the
            // delete handler removes its row itself before refreshing.
            if (noteBooks.Count > 0)
            {
                this.NotebookListView.Items.Clear();

                // Select is lazy, so the lambda, including the PathName assignment, runs only when
                // ToArray enumerates it below.
                var view = noteBooks.Select(n =>
                    {
                        // PathName is rebuilt for every listed notebook as "<current
                        // directory>\NoteBook\<NoteBookId>.htm". The delete handler checks this
                        // path for a file to remove.
                        n.PathName = string.Format("{0}\\NoteBook\\{1}.htm", Environment.CurrentDirectory, n.NoteBookId);
                        // Formatting.RemoveHtml turns the stored HTML into the plain text used for
                        // the preview column.
                        string preview = Formatting.RemoveHtml(n.Document);

                        // The subitem order must match the column order: Title, Library, Book,
                        // Chapter, Verse, Author, Preview. The preview is at most 32 characters of
                        // the HTML-stripped text, and "..." is appended even when the text is
                        // shorter. For example, a 10-character note shows 10 characters plus
                        // "...".
                        return new ListViewItem(new[]
                            {
                                n.Title,
                                n.LibraryId != null ? this.evveliaDefinitions.GetLibraryInformationById((byte)n.LibraryId).LibraryLongName : string.Empty,
                                n.BookId != null ? this.evveliaDefinitions.GetBookInformationById((byte)n.BookId).BookLongName : string.Empty,
                                n.ChapterId != null ? n.ChapterId.Value.ToString(CultureInfo.InvariantCulture) : string.Empty,
                                n.VerseId != null ? n.VerseId.Value.ToString(CultureInfo.InvariantCulture) : string.Empty,
                                n.Author,
                                preview.Substring(0, Math.Min(32, preview.Length)) + "..."
                            }, 0)
                        {
                            // Tag carries the NoteBook for AddToProject_Click. Name carries the id
                            // string that the handlers read back with Guid.Parse.
                            Tag = n,
                            Name = n.NoteBookId.ToString()
                        };
                    });

                // The list's Sorting is Ascending, so rows appear ordered by their first column,
                // the title, rather than in query order.
                this.NotebookListView.Items.AddRange(view.ToArray());
                
                this.AdjustColumnSize();
            }
        }

        /// <summary>
        /// The title and author labels are always overwritten from the notebook, whatever their
        /// values.
        /// </summary>
        private void SetStatusBar(NoteBook noteBook)
        {
            this.authorStatusLabel.Text = noteBook.Author;
            this.titleStatusLabel.Text = noteBook.Title;

            // The reference is shown only when all six fields are set; otherwise the label keeps
            // its previous text. An example of the shown format is "(<library short name>) <book
            // short name> - 3:16".
            if (noteBook.LibraryId != null && noteBook.BookId != null && noteBook.ChapterId != null && noteBook.VerseId != null && noteBook.Addendum != null && noteBook.Range != null)
            {
                // The nullable ids are cast to byte for the lookups; the null checks above make
                // the casts possible.
                var libraryName = this.evveliaDefinitions.GetLibraryInformationById((byte)noteBook.LibraryId).LibraryShortName;
                var bookName = this.evveliaDefinitions.GetBookInformationById((byte)noteBook.BookId).BookShortName;

                this.referenceStatusLabel.Text = string.Format("({0}) {1} - {2}:{3}", libraryName, bookName, noteBook.ChapterId, noteBook.VerseId);
            }
        }

        /// <summary>
        /// Called after each list rebuild, so the widths follow the current rows.
        /// </summary>
        private void AdjustColumnSize()
        {
            // With rows present, Title, Author and Preview fit their content while the other
            // columns fit their headers. With no rows, every column fits its header.
            if (this.NotebookListView.Items.Count > 0)
            {
                this.NotebookListView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                this.NotebookListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                this.NotebookListView.Columns[2].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                this.NotebookListView.Columns[3].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                this.NotebookListView.Columns[4].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                this.NotebookListView.Columns[5].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                this.NotebookListView.Columns[6].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            else
            {
                this.NotebookListView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                this.NotebookListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                this.NotebookListView.Columns[2].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                this.NotebookListView.Columns[3].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                this.NotebookListView.Columns[4].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                this.NotebookListView.Columns[5].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                this.NotebookListView.Columns[6].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }

            // AutoResize above replaced the fill width, so the last column is set back to -2 to
            // take the remaining space.
            this.NotebookListView.Columns[6].Width = -2;
        }

        /// <summary>
        /// Fills the project box from the data layer. It runs at startup, on refresh, after a
        /// delete and whenever the box drops down.
        /// </summary>
        private void InitializeProject()
        {
            // Project names are de-duplicated. When none exist, the combo keeps its current items
            // and text; otherwise it shows the first name.
            List<string> projectItems = (from n in this.dal.GetProjectItems(null, null, (byte)ProjectType.Project)
                                         select n.Name).Distinct().ToList();

            if (projectItems.Count <= 0)
            {
                return;
            }

            this.comboProject.Items.Clear();
            this.comboProject.Items.AddRange(projectItems.ToArray());
            // Choosing the first name replaces whatever the user had typed in the box.
            this.comboProject.Text = projectItems[0];
        }

        /// <summary>
        /// Used only by the EditMode setter.
        /// </summary>
        private void WaitOnWebPageCompletion()
        {
            // This loop has no timeout. It returns only when the editor reaches Interactive or
            // Complete, polling every 100 ms. Application.DoEvents keeps the UI thread pumping so
            // the editor can finish loading, which also means other handlers of this window can
            // run inside this loop.
            while (this.noteBookEditor.ReadyState != ReadyState.Complete && this.noteBookEditor.ReadyState != ReadyState.Interactive)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        private void EditorMonitoringTimer_Tick(object sender, EventArgs e)
		{
            // The editor's Tick drives the toolbar state. Save is enabled exactly when the editor
            // can undo, so an unchanged document cannot be saved from the toolbar. The delete,
            // project and edit buttons need a checked row.
            this.undoToolStripButton.Enabled = this.noteBookEditor.CanUndo();
            this.redoToolStripButton.Enabled = this.noteBookEditor.CanRedo();
            this.cutToolStripButton.Enabled = this.noteBookEditor.CanCut();
            this.copyToolStripButton.Enabled = this.noteBookEditor.CanCopy();
            this.pasteToolStripButton.Enabled = this.noteBookEditor.CanPaste();
            this.NotebookSaveButton.Enabled = this.noteBookEditor.CanUndo();
            // The four checked-row controls share one condition, so they are enabled and disabled
            // together.
            this.NotebookDeleteButton.Enabled = this.NotebookListView.CheckedItems.Count > 0;
            this.AddToWorkspace.Enabled = this.NotebookListView.CheckedItems.Count > 0;
            this.comboProject.Enabled = this.NotebookListView.CheckedItems.Count > 0;
            this.AddBookReferenceButton.Enabled = this.NotebookListView.CheckedItems.Count > 0;
		}

        /// <summary>
        /// Opens a modal search dialog bound to the editor and disposes it when it closes.
        /// </summary>
        private void FindToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SearchPageDialog searchPageDialog = new SearchPageDialog(this.noteBookEditor))
            {
                searchPageDialog.ShowDialog(this);
            }
        }

        private void SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noteBookEditor.SelectAll();
        }

        /// <summary>
        /// The clipboard, select, undo and redo buttons pass straight to the editor. Their enabled
        /// state comes from the Tick handler.
        /// </summary>
        private void CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noteBookEditor.Cut();
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noteBookEditor.Copy();
        }

        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noteBookEditor.Paste();
        }

        private void UndoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noteBookEditor.Undo();
        }

        private void RedoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noteBookEditor.Redo();
        }

        private void PrintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noteBookEditor.Print();
        }

        private void BreakToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noteBookEditor.InsertBreak();
        }

        private void ParagraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noteBookEditor.InsertParagraph();
        }

        /// <summary>
        /// Deletes the checked notebook from the database and removes its .htm file, then rebuilds
        /// the list and the project names.
        /// </summary>
        private void NoteBookDeleteButton_Click(object sender, EventArgs e)
        {
            // Only the first checked row is used; ItemCheck keeps at most one row checked.
            var checkedItems = this.NotebookListView.CheckedItems;

            if (checkedItems.Count > 0)
            {
                // Name holds the id string set in InitializeDocumentList, and Guid.Parse turns it
                // back into the id.
                Guid noteBookId = Guid.Parse(checkedItems[0].Name);
                // The notebook is re-read by id. Deletion needs both a Yes answer and a row still
                // present in the database.
                Collection<NoteBook> noteBooks = this.dal.GetNoteBookItems(noteBookId);

                // Answering No leaves the database, the file and the list as they are.
                DialogResult result = MessageBox.Show("This will permanently remove the notebook from the database.", "Are you sure you want to remove this checked item?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes && noteBooks.Count > 0)
                {
                    if (this.dal.DeleteNoteBook(noteBooks[0].NoteBookId) >= 1)
                    {
                        // The .htm file is removed only after the database reports at least one
                        // deleted row.
                        if (File.Exists(noteBooks[0].PathName))
                        {
                            File.Delete(noteBooks[0].PathName);
                        }

                        this.NotebookListView.Items.Remove(checkedItems[0]);

                        this.InitializeDocumentList();
                        this.InitializeProject();
                    }
                }
            }
            else
            {
                // Shown only when no row is checked. The Tick handler normally keeps the button
                // disabled in that state.
                MessageBox.Show("You must first check a row in order to delete.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Stores the editor text as the current notebook. It runs from the toolbar and from the
        /// unsaved-changes prompt in the row selection handler.
        /// </summary>
        private void NoteBookSaveButton_Click(object sender, EventArgs e)
        {
            // Missing id, author, title and path get defaults before saving: the Windows user
            // name, "Notebook yyyy-MM-dd HH:mm:ss", and "<current directory>\NoteBook\<id>.htm".
            this.noteBookContext.Document = this.noteBookEditor.DocumentText;

            if (Guid.Empty == this.noteBookContext.NoteBookId)
            {
                // A missing id becomes the MD5-based Guid of the current time's text, formatted in
                // the current culture.
                this.noteBookContext.NoteBookId = Encryption.GetMD5HashGuid(DateTime.Now.ToString());
            }

            if (string.IsNullOrEmpty(this.noteBookContext.Author))
            {
                this.noteBookContext.Author = Environment.UserName;
            }

            if (string.IsNullOrEmpty(this.noteBookContext.Title))
            {
                this.noteBookContext.Title = "Notebook " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            if (string.IsNullOrEmpty(this.noteBookContext.PathName))
            {
                this.noteBookContext.PathName = string.Format("{0}\\NoteBook\\{1}.htm", Environment.CurrentDirectory, this.noteBookContext.NoteBookId);
            }

            // Every notebook saved from this window is marked user-created.
            this.noteBookContext.UserCreated = true;

            this.noteBookContext.Document = this.noteBookEditor.DocumentText;
            // Only the folder for PathName is created here; this method writes no file into it.
            Directory.CreateDirectory(Path.GetDirectoryName(this.noteBookContext.PathName));

            // The database is checked by id, so the same button updates an existing notebook or
            // inserts a new one.
            Collection<NoteBook> noteBooks = this.dal.GetNoteBookItems(this.noteBookContext.NoteBookId);

            if (noteBooks.Count > 0)
            {
                this.dal.UpdateNoteBook(this.noteBookContext);
            }
            else
            {
                this.dal.InsertNoteBook(this.noteBookContext);
            }

            this.InitializeDocumentList();
            // After saving, the window switches to view mode.
            this.EditMode = false;
            // The status bar is refreshed last, from the notebook as saved with its defaults
            // filled in.
            this.SetStatusBar(this.noteBookContext);
        }
        
        /// <summary>
        /// Clears both the editor body and its document text, then builds a fresh notebook context.
        /// </summary>
        private void NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.noteBookEditor.BodyHtml = string.Empty;
            this.noteBookEditor.DocumentText = string.Empty;

            // The new notebook gets the same defaults as a save but exists only in memory until it
            // is saved.
            this.noteBookContext = new NoteBook();

            if (Guid.Empty == this.noteBookContext.NoteBookId)
            {
                this.noteBookContext.NoteBookId = Encryption.GetMD5HashGuid(DateTime.Now.ToString());
            }

            if (string.IsNullOrEmpty(this.noteBookContext.Author))
            {
                this.noteBookContext.Author = Environment.UserName;
            }

            if (string.IsNullOrEmpty(this.noteBookContext.Title))
            {
                this.noteBookContext.Title = "Notebook " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            if (string.IsNullOrEmpty(this.noteBookContext.PathName))
            {
                this.noteBookContext.PathName = string.Format("{0}\\NoteBook\\{1}.htm", Environment.CurrentDirectory, this.noteBookContext.NoteBookId);
            }

            this.SetStatusBar(this.noteBookContext);
            // Edit mode is set last, so the setter reloads the now empty document before editing
            // starts.
            this.EditMode = true;
        }

        /// <summary>
        /// Writes the notebooks through the data layer to a file chosen by the user.
        /// </summary>
        private void ExportNoteBookButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    // Export and import both start in "Modules" under the current directory.
                    // Errors are logged, not shown.
                    dlg.InitialDirectory = Path.Combine(Environment.CurrentDirectory, "Modules");
                    // The filter offers .dat files first, with all files as the fallback.
                    dlg.Filter = "Data Files (*.dat)|*.dat|All Files (*.*)|*.*";

                    // Cancelling the dialog exports nothing.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        this.dal.ExportNoteBooks(dlg.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads notebooks from a chosen file through the data layer, then rebuilds the list and
        /// the project names.
        /// </summary>
        private void ImportNoteBookButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.InitialDirectory = Path.Combine(Environment.CurrentDirectory, "Modules");
                    dlg.Filter = "Data Files (*.dat)|*.dat|All Files (*.*)|*.*";

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        this.dal.ImportNoteBooks(dlg.FileName);
                    }
                }

                // The refresh runs even when the dialog was cancelled.
                this.RefreshData(RefreshWindowType.Notebook);
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Keeps a single row checked and opens the checked notebook for editing. Unchecking a row
        /// returns the window to view mode.
        /// </summary>
        private void NoteBookListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                // ItemCheck fires before the new state is applied, so the clicked row is not yet
                // in CheckedIndices and only the other rows are cleared. The loop walks backwards
                // because each uncheck removes an entry from CheckedIndices. Each uncheck raises
                // ItemCheck again with Unchecked, which runs the else branch below.
                for (int i = this.NotebookListView.CheckedIndices.Count - 1; i >= 0; i--)
                {
                    int index = this.NotebookListView.CheckedIndices[i];
                    this.NotebookListView.Items[index].Checked = false;
                }

                // e.Index is the row being checked, and its Name holds the notebook id.
                Guid noteBookId = Guid.Parse(this.NotebookListView.Items[e.Index].Name);

                Collection<NoteBook> noteBooks = this.dal.GetNoteBookItems(noteBookId);

                // Selecting the row raises SelectedIndexChanged, which loads the document text.
                // The lines after it then switch that document to edit mode.
                this.NotebookListView.Items[e.Index].Selected = true;

                // If the id is gone from the database, the row stays checked but the window stays
                // in the view mode the selection handler left.
                if (noteBooks.Count > 0)
                {
                    this.noteBookContext = noteBooks[0];
                    this.EditMode = true;

                    this.SetStatusBar(this.noteBookContext);
                }
            }
            else
            {
                // The context is kept, so the status bar still shows the notebook that was open.
                this.EditMode = false;
                this.SetStatusBar(this.noteBookContext);
            }
        }

        /// <summary>
        /// Loads the selected notebook into the editor and keeps only the selected row checked.
        /// </summary>
        private void BookNoteBookListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.NotebookListView.SelectedIndices.Count > 0)
            {
                // The save prompt runs before noteBookContext is replaced, so answering Yes saves
                // the notebook that was open, not the one just selected. The prompt only appears
                // while the edit bar is enabled and the editor has something to undo.
                var index = this.NotebookListView.SelectedIndices[0];

                if (index >= 0)
                {
                    Guid noteBookId = Guid.Parse(this.NotebookListView.Items[index].Name);

                    Collection<NoteBook> noteBooks = this.dal.GetNoteBookItems(noteBookId);

                    if (this.noteBookEditor.EditBar.Enabled && this.noteBookEditor.CanUndo())
                    {
                        DialogResult dialogResult = MessageBox.Show("Do you want to save your changes?", string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                        if (dialogResult == DialogResult.Yes)
                        {
                            this.NoteBookSaveButton_Click(this, EventArgs.Empty);
                        }
                    }

                    if (noteBooks.Count > 0)
                    {
                        this.noteBookContext = noteBooks[0];
                        // This set switches the editor to edit mode before the stored text is
                        // assigned. The view-mode set below then reloads that text once more.
                        this.EditMode = true;
                        this.noteBookEditor.DocumentText = this.noteBookContext.Document;
                    }

                    // Whatever was loaded, the window ends in view mode.
                    this.EditMode = false;
                    this.SetStatusBar(this.noteBookContext);
                }

                // Clears every check except the one on the selected row, keeping at most one
                // checked notebook.
                for (var i = this.NotebookListView.CheckedIndices.Count - 1; i >= 0; i--)
                {
                    // index is the selected row. Every other checked row is unchecked, and each
                    // uncheck raises ItemCheck with Unchecked for that row.
                    if (index != this.NotebookListView.CheckedIndices[i])
                    {
                        this.NotebookListView.Items[this.NotebookListView.CheckedIndices[i]].Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the reference dialog, prefilled with the current title, then stores the chosen
        /// reference and title together with the editor text.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            IViewState viewState;
            viewState = new ViewState();
            viewState.Title = this.noteBookContext.Title;

            using (CreateNoteBookDialog dlg = new CreateNoteBookDialog(viewState))
            {
                DialogResult result = dlg.ShowDialog(this);

                // Reference fields and title come from the dialog, and the current editor text is
                // stored with them. Only UpdateNoteBook is called here.
                if (DialogResult.OK == result)
                {
                    // Library, book, chapter, verse, addendum and range come from the dialog's
                    // notebook. SetStatusBar shows the reference only when all six are set.
                    this.noteBookContext.LibraryId = dlg.SelectedNoteBook.LibraryId;
                    this.noteBookContext.BookId = dlg.SelectedNoteBook.BookId;
                    this.noteBookContext.ChapterId = dlg.SelectedNoteBook.ChapterId;
                    this.noteBookContext.VerseId = dlg.SelectedNoteBook.VerseId;
                    this.noteBookContext.Addendum = dlg.SelectedNoteBook.Addendum;
                    this.noteBookContext.Range = dlg.SelectedNoteBook.Range;
                    this.noteBookContext.Title = dlg.SelectedNoteBook.Title;
                    this.noteBookContext.Document = this.noteBookEditor.DocumentText;

                    this.dal.UpdateNoteBook(this.noteBookContext);
                    // The window returns to edit mode after storing, whereas Save ends in view
                    // mode.
                    this.EditMode = true;
                    this.SetStatusBar(this.noteBookContext);
                    this.InitializeDocumentList();
                }
            }
        }

        /// <summary>
        /// Clicking the mode label in the status strip runs this toggle.
        /// </summary>
        private void EditDocumentToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // The mode is read from the status label text, so anything that rewrites this label
            // also decides which branch runs. This toggle changes the editor only and leaves the
            // editMode field as it is.
            if (this.modeStatusLabel.Text == this.resourceManager.GetString("NoteBookWindowStatusViewMode"))
            {
                // Unlike the EditMode setter, this path does not clear the editor and does not
                // wait for loading before EditDocument is set.
                var document = this.noteBookEditor.DocumentText;
                this.noteBookEditor.EditMode = true;
                this.noteBookEditor.DocumentText = document;
                this.noteBookEditor.EditBar.Enabled = true;
                this.noteBookEditor.EditDocument = true;
                this.modeStatusLabel.Text = this.resourceManager.GetString("NoteBookWindowStatusEditMode");
            }
            else
            {
                var document = this.noteBookEditor.DocumentText;
                this.noteBookEditor.EditMode = false;
                this.noteBookEditor.DocumentText = document;
                this.noteBookEditor.EditBar.Enabled = false;
                this.noteBookEditor.EditDocument = false;
                this.modeStatusLabel.Text = this.resourceManager.GetString("NoteBookWindowStatusViewMode");
            }
		}

        /// <summary>
        /// Rebuilds the project names each time the list opens, so names added elsewhere appear.
        /// When any names are found, the box text jumps to the first one.
        /// </summary>
        private void ProjectComboBox_DropDown(object sender, EventArgs e)
        {
            this.InitializeProject();
        }

        private void NoteBook_ParentChanged(object sender, EventArgs e)
        {
            // parentApp and dockPanel stay null until the window is hosted in a ParentWindow. The
            // option and project panels are opened on dockPanel.
            this.parentApp = this.DockHandler.Form.ParentForm as ParentWindow;

            if (this.parentApp != null)
            {
                this.dockPanel = this.parentApp.dockPanel;
                // Registered here because the parent window is known only once the window is
                // hosted. FormClosing removes it.
                this.parentApp.AddCultureRefreshCallback(new ParentWindow.RefreshCultureCallback(this.OnCultureRefreshCallback));
            }
        }

        /// <summary>
        /// Flips the list pane and stores the choice in the shared settings. With the pane
        /// collapsed, the setting becomes true and the pane is shown; with the pane shown, the
        /// setting becomes false and the pane collapses.
        /// </summary>
        private void ToggleNoteBookViewPane_Click(object sender, EventArgs e)
        {
            this.appSettings.ShowScriptureReferenceViewPane = this.splitContainer2.Panel2Collapsed;
            this.splitContainer2.Panel2Collapsed = !this.appSettings.ShowScriptureReferenceViewPane;
        }

        /// <summary>
        /// Opens the option window docked right through PanelManager and focuses its notebook
        /// category. dockPanel stays null until NoteBook_ParentChanged has found a ParentWindow.
        /// </summary>
        private void AdvancedNoteBookOptionsButton_Click(object sender, EventArgs e)
        {
            PanelManager<OptionWindow> panelManager = new PanelManager<OptionWindow>(this.MdiParent, this.dockPanel);

            var window = panelManager.OpenChildWindow(DockState.DockRight, true);
            window.SetFocusOnCategory(BookOptionCategory.Notebook);
            window.Activate();
        }

        /// <summary>
        /// Undoes both registrations, so the settings object and the parent window stop calling
        /// into this closed window.
        /// </summary>
        private void NoteBook_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.appSettings.RemoveRefreshCallback(new RefreshCallback(this.RefreshData));

            if (this.parentApp != null)
            {
                this.parentApp.RemoveCultureRefreshCallback(new ParentWindow.RefreshCultureCallback(this.OnCultureRefreshCallback));
            }
        }

        /// <summary>
        /// Adds the checked notebook to the named project in the project window. Nothing happens
        /// when no row is checked.
        /// </summary>
        private void AddToProject_Click(object sender, EventArgs e)
        {
            var checkedItems = this.NotebookListView.CheckedItems;

            if (checkedItems.Count <= 0)
            {
                return;
            }

            // Tag holds the NoteBook attached in InitializeDocumentList. The else branch runs only
            // when the tag is not a NoteBook.
            var noteBook = checkedItems[0].Tag as NoteBook;

            if (noteBook != null)
            {
                Project<NoteBook> projectItem = new Project<NoteBook>();
                // An empty project name becomes "New Project".
                if (this.comboProject.Text.Length == 0)
                {
                    this.comboProject.Text = "New Project";
                }

                projectItem.Name = this.comboProject.Text;
                // The project id is the MD5 of the upper-cased, trimmed name, so " Study " and
                // "STUDY" give the same ProjectId while Name keeps the typed text.
                projectItem.ProjectId = Encryption.GetMD5HashGuid(this.comboProject.Text.ToUpperInvariant().Trim());
                projectItem.Type = ProjectType.NoteBook;
                // The project record points back to the notebook by its id and also carries the
                // notebook object as Subject.
                projectItem.RecordId = noteBook.NoteBookId;
                projectItem.Subject = noteBook;

                PanelManager<ProjectWindow> panelManager = new PanelManager<ProjectWindow>(this.MdiParent, this.dockPanel);

                // The project window is opened docked left and then given the new record.
                ProjectWindow window = panelManager.OpenChildWindow(DockState.DockLeft, true);
                window.AddRecordToProject(projectItem);
                window.Activate();
            }
            else
            {
                MessageBox.Show("You must first check a row in order to add it to a project.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reapplies the fill width so the preview column follows the window width.
        /// </summary>
        private void NoteBookWindow_Resize(object sender, EventArgs e)
        {
            this.NotebookListView.Columns[6].Width = -2;
        }

        /// <summary>
        /// Applies the named culture to this thread and relabels each toolbar button, column header
        /// and status label, plus the tab. It is called by the constructor with the current UI
        /// culture, and by the parent window once ParentChanged has registered it.
        /// </summary>
        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                // Both UI and formatting culture are set to the given name. An unknown name throws
                // here, before any label changes, and the error is only logged.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                // CreateSpecificCulture turns a neutral name into a specific culture, so number
                // and date formatting gets a region.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture);

                this.newToolStripButton.Text = this.resourceManager.GetString("NoteBookWindowNewNoteBook");
                this.NotebookDeleteButton.Text = this.resourceManager.GetString("NoteBookWindowDeleteNoteBook");
                this.NotebookSaveButton.Text = this.resourceManager.GetString("NoteBookWindowSaveNoteBook");
                this.AddBookReferenceButton.Text = this.resourceManager.GetString("NoteBookWindowEditNoteBook");
                this.ToggleNotebookReferencePane.Text = this.resourceManager.GetString("NoteBookWindowToggleDetailPane");
                this.AddHardRule.Text = this.resourceManager.GetString("NoteBookWindowAddHardRule");
                this.selectallToolStripButton.Text = this.resourceManager.GetString("NoteBookWindowSelectAll");
                this.findToolStripButton.Text = this.resourceManager.GetString("VerseWindowSearchOnPage");
                this.printToolStripButton.Text = this.resourceManager.GetString("VerseWindowPrint");
                this.undoToolStripButton.Text = this.resourceManager.GetString("NoteBookWindowUndo");
                this.redoToolStripButton.Text = this.resourceManager.GetString("NoteBookWindowRedo");
                this.cutToolStripButton.Text = this.resourceManager.GetString("NoteBookWindowCut");
                this.copyToolStripButton.Text = this.resourceManager.GetString("NoteBookWindowCopy");
                this.pasteToolStripButton.Text = this.resourceManager.GetString("NoteBookWindowPaste");
                this.exportNotebookButton.Text = this.resourceManager.GetString("NoteBookWindowExportNotebooks");
                this.importNotebookButton.Text = this.resourceManager.GetString("NoteBookWindowImportNotebooks");
                // The project box is reset to the localized new-project text, which drops any
                // project name that had been chosen.
                this.comboProject.Text = this.resourceManager.GetString("ComboProjectNewProject");
                this.AddToWorkspace.Text = this.resourceManager.GetString("ButtonAddToProject");
                this.advancedNotebookOptionsButton.Text = this.resourceManager.GetString("ButtonAdvancedOptions");
                this.CollectionName.Text = this.resourceManager.GetString("ColumnHeaderLibrary");
                this.BookName.Text = this.resourceManager.GetString("ColumnHeaderBook");
                this.Chapter.Text = this.resourceManager.GetString("ColumnHeaderChapter");
                this.Verse.Text = this.resourceManager.GetString("ColumnHeaderVerse");
                this.NotebookName.Text = this.resourceManager.GetString("ColumnHeaderTitle");
                this.AuthorName.Text = this.resourceManager.GetString("ColumnHeaderAuthor");
                this.Comment.Text = this.resourceManager.GetString("ColumnHeaderPReview");

                // The status labels are reset to edit-mode and header texts, replacing any title,
                // author or reference shown.
                this.modeStatusLabel.Text = this.resourceManager.GetString("NoteBookWindowStatusEditMode");
                this.titleStatusLabel.Text = this.resourceManager.GetString("ColumnHeaderTitle");
                this.authorStatusLabel.Text = this.resourceManager.GetString("ColumnHeaderAuthor");
                this.referenceStatusLabel.Text = this.resourceManager.GetString("ColumnHeaderReference");

                this.TabText = this.resourceManager.GetString("NoteBookWindowTitle");
                this.Text = this.TabText;
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

		/// <summary>
		/// Disposes the designer container when present, then lets the base dock content dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			
            base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout and event wiring. It sets the toolbar order, gives the list
		/// checkboxes, single selection and ascending sort, builds the two split panes, and wires
		/// the Click, ItemCheck, SelectedIndexChanged, FormClosing, Resize and ParentChanged
		/// handlers, including the mode label's Click that runs the edit toggle.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoteBookWindow));
            this.toolStripMainMenu = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.NotebookDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.NotebookSaveButton = new System.Windows.Forms.ToolStripButton();
            this.AddBookReferenceButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.comboProject = new System.Windows.Forms.ToolStripComboBox();
            this.AddToWorkspace = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToggleNotebookReferencePane = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.AddHardRule = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.selectallToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.findToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportNotebookButton = new System.Windows.Forms.ToolStripButton();
            this.importNotebookButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.advancedNotebookOptionsButton = new System.Windows.Forms.ToolStripButton();
            this.NotebookListView = new System.Windows.Forms.ListView();
            this.NotebookName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.CollectionName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.BookName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Chapter = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Verse = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.AuthorName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Comment = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.editingStatusStrip = new System.Windows.Forms.StatusStrip();
            this.modeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.titleStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.authorStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.referenceStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.noteBookEditor = new Evvelia.Presentation.Controls.HypertextBox();
            this.toolStripMainMenu.SuspendLayout();
            this.editingStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMainMenu
            // 
            this.toolStripMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.NotebookDeleteButton,
            this.NotebookSaveButton,
            this.AddBookReferenceButton,
            this.toolStripSeparator2,
            this.comboProject,
            this.AddToWorkspace,
            this.toolStripSeparator3,
            this.ToggleNotebookReferencePane,
            this.toolStripSeparator7,
            this.AddHardRule,
            this.toolStripSeparator4,
            this.selectallToolStripButton,
            this.findToolStripButton,
            this.printToolStripButton,
            this.toolStripSeparator,
            this.undoToolStripButton,
            this.redoToolStripButton,
            this.toolStripSeparator8,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripSeparator1,
            this.exportNotebookButton,
            this.importNotebookButton,
            this.toolStripSeparator6,
            this.advancedNotebookOptionsButton});
            this.toolStripMainMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMainMenu.Name = "toolStripMainMenu";
            this.toolStripMainMenu.Size = new System.Drawing.Size(768, 25);
            this.toolStripMainMenu.TabIndex = 9;
            this.toolStripMainMenu.Text = "toolStrip1";
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newToolStripButton.Image = global::BookViewer.Properties.Resources.NewDocumentHS;
            this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.newToolStripButton.Text = "&New";
            this.newToolStripButton.Click += new System.EventHandler(this.NewToolStripMenuItem_Click);
            // 
            // NotebookDeleteButton
            // 
            this.NotebookDeleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NotebookDeleteButton.Enabled = false;
            this.NotebookDeleteButton.Image = global::BookViewer.Properties.Resources.delete;
            this.NotebookDeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NotebookDeleteButton.Name = "NotebookDeleteButton";
            this.NotebookDeleteButton.Size = new System.Drawing.Size(23, 22);
            this.NotebookDeleteButton.Text = "Delete Notebook";
            this.NotebookDeleteButton.Click += new System.EventHandler(this.NoteBookDeleteButton_Click);
            // 
            // NotebookSaveButton
            // 
            this.NotebookSaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NotebookSaveButton.Enabled = false;
            this.NotebookSaveButton.Image = global::BookViewer.Properties.Resources.saveHS;
            this.NotebookSaveButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.NotebookSaveButton.Name = "NotebookSaveButton";
            this.NotebookSaveButton.Size = new System.Drawing.Size(23, 22);
            this.NotebookSaveButton.Text = "Save Notebook";
            this.NotebookSaveButton.Click += new System.EventHandler(this.NoteBookSaveButton_Click);
            // 
            // AddBookReferenceButton
            // 
            this.AddBookReferenceButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddBookReferenceButton.Image = global::BookViewer.Properties.Resources.crossreference;
            this.AddBookReferenceButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddBookReferenceButton.Name = "AddBookReferenceButton";
            this.AddBookReferenceButton.Size = new System.Drawing.Size(23, 22);
            this.AddBookReferenceButton.Text = "Edit";
            this.AddBookReferenceButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // comboProject
            // 
            this.comboProject.Enabled = false;
            this.comboProject.Name = "comboProject";
            this.comboProject.Size = new System.Drawing.Size(121, 25);
            this.comboProject.Text = "New Project";
            this.comboProject.DropDown += new System.EventHandler(this.ProjectComboBox_DropDown);
            // 
            // AddToWorkspace
            // 
            this.AddToWorkspace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddToWorkspace.Enabled = false;
            this.AddToWorkspace.Image = ((System.Drawing.Image)(resources.GetObject("AddToWorkspace.Image")));
            this.AddToWorkspace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddToWorkspace.Name = "AddToWorkspace";
            this.AddToWorkspace.Size = new System.Drawing.Size(23, 22);
            this.AddToWorkspace.Text = "Add To Project";
            this.AddToWorkspace.Click += new System.EventHandler(this.AddToProject_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // ToggleNotebookReferencePane
            // 
            this.ToggleNotebookReferencePane.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToggleNotebookReferencePane.Image = global::BookViewer.Properties.Resources.AlignObjectsBottomHS;
            this.ToggleNotebookReferencePane.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToggleNotebookReferencePane.Name = "ToggleNotebookReferencePane";
            this.ToggleNotebookReferencePane.Size = new System.Drawing.Size(23, 22);
            this.ToggleNotebookReferencePane.Text = "Toggle Notebook View Pane";
            this.ToggleNotebookReferencePane.Click += new System.EventHandler(this.ToggleNoteBookViewPane_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // AddHardRule
            // 
            this.AddHardRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddHardRule.Image = ((System.Drawing.Image)(resources.GetObject("AddHardRule.Image")));
            this.AddHardRule.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddHardRule.Name = "AddHardRule";
            this.AddHardRule.Size = new System.Drawing.Size(23, 22);
            this.AddHardRule.Text = "Add Hard Rule";
            this.AddHardRule.Visible = false;
            this.AddHardRule.Click += new System.EventHandler(this.BreakToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator4.Visible = false;
            // 
            // selectallToolStripButton
            // 
            this.selectallToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.selectallToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("selectallToolStripButton.Image")));
            this.selectallToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.selectallToolStripButton.Name = "selectallToolStripButton";
            this.selectallToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.selectallToolStripButton.Text = "Select All";
            this.selectallToolStripButton.Click += new System.EventHandler(this.SelectAllToolStripMenuItem_Click);
            // 
            // findToolStripButton
            // 
            this.findToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.findToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("findToolStripButton.Image")));
            this.findToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.findToolStripButton.Name = "findToolStripButton";
            this.findToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.findToolStripButton.Text = "Find";
            this.findToolStripButton.Click += new System.EventHandler(this.FindToolStripMenuItem_Click);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripButton.Image")));
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.printToolStripButton.Text = "&Print";
            this.printToolStripButton.Click += new System.EventHandler(this.PrintToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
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
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripButton.Image")));
            this.cutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.cutToolStripButton.Text = "C&ut";
            this.cutToolStripButton.Click += new System.EventHandler(this.CutToolStripMenuItem_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
            this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.copyToolStripButton.Text = "&Copy";
            this.copyToolStripButton.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripButton.Image")));
            this.pasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.pasteToolStripButton.Text = "&Paste";
            this.pasteToolStripButton.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // exportNotebookButton
            // 
            this.exportNotebookButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportNotebookButton.Image = global::BookViewer.Properties.Resources.VSProject_generatedfile;
            this.exportNotebookButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportNotebookButton.Name = "exportNotebookButton";
            this.exportNotebookButton.Size = new System.Drawing.Size(23, 22);
            this.exportNotebookButton.Text = "Export Notebook";
            this.exportNotebookButton.Click += new System.EventHandler(this.ExportNoteBookButton_Click);
            // 
            // importNotebookButton
            // 
            this.importNotebookButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importNotebookButton.Image = global::BookViewer.Properties.Resources.Webcontrol_Fileupload;
            this.importNotebookButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importNotebookButton.Name = "importNotebookButton";
            this.importNotebookButton.Size = new System.Drawing.Size(23, 22);
            this.importNotebookButton.Text = "Import Notebook";
            this.importNotebookButton.Click += new System.EventHandler(this.ImportNoteBookButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // advancedNotebookOptionsButton
            // 
            this.advancedNotebookOptionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.advancedNotebookOptionsButton.Image = global::BookViewer.Properties.Resources.gear_2;
            this.advancedNotebookOptionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.advancedNotebookOptionsButton.Name = "advancedNotebookOptionsButton";
            this.advancedNotebookOptionsButton.Size = new System.Drawing.Size(23, 22);
            this.advancedNotebookOptionsButton.Text = "Show Options";
            this.advancedNotebookOptionsButton.Click += new System.EventHandler(this.AdvancedNoteBookOptionsButton_Click);
            // 
            // NotebookListView
            // 
            this.NotebookListView.AllowColumnReorder = true;
            this.NotebookListView.CheckBoxes = true;
            this.NotebookListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NotebookName,
            this.CollectionName,
            this.BookName,
            this.Chapter,
            this.Verse,
            this.AuthorName,
            this.Comment});
            this.NotebookListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NotebookListView.FullRowSelect = true;
            this.NotebookListView.GridLines = true;
            this.NotebookListView.Location = new System.Drawing.Point(0, 0);
            this.NotebookListView.MultiSelect = false;
            this.NotebookListView.Name = "NotebookListView";
            this.NotebookListView.Size = new System.Drawing.Size(764, 242);
            this.NotebookListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.NotebookListView.TabIndex = 0;
            this.NotebookListView.UseCompatibleStateImageBehavior = false;
            this.NotebookListView.View = System.Windows.Forms.View.Details;
            this.NotebookListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.NoteBookListView_ItemCheck);
            this.NotebookListView.SelectedIndexChanged += new System.EventHandler(this.BookNoteBookListView_SelectedIndexChanged);
            // 
            // NotebookName
            // 
            this.NotebookName.Text = "Title";
            this.NotebookName.Width = 85;
            // 
            // CollectionName
            // 
            this.CollectionName.Text = "Library";
            // 
            // BookName
            // 
            this.BookName.Text = "Book";
            // 
            // Chapter
            // 
            this.Chapter.Text = "Chapter";
            // 
            // Verse
            // 
            this.Verse.Text = "Verse";
            // 
            // AuthorName
            // 
            this.AuthorName.Text = "Author";
            // 
            // Comment
            // 
            this.Comment.Text = "Preview";
            this.Comment.Width = 375;
            // 
            // editingStatusStrip
            // 
            this.editingStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modeStatusLabel,
            this.titleStatusLabel,
            this.authorStatusLabel,
            this.referenceStatusLabel});
            this.editingStatusStrip.Location = new System.Drawing.Point(0, 139);
            this.editingStatusStrip.Name = "editingStatusStrip";
            this.editingStatusStrip.Size = new System.Drawing.Size(764, 24);
            this.editingStatusStrip.SizingGrip = false;
            this.editingStatusStrip.TabIndex = 2;
            this.editingStatusStrip.Text = "reference";
            // 
            // modeStatusLabel
            // 
            this.modeStatusLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.modeStatusLabel.Name = "modeStatusLabel";
            this.modeStatusLabel.Size = new System.Drawing.Size(65, 19);
            this.modeStatusLabel.Text = "Edit Mode";
            this.modeStatusLabel.Click += new System.EventHandler(this.EditDocumentToolStripMenuItem_Click);
            // 
            // titleStatusLabel
            // 
            this.titleStatusLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.titleStatusLabel.Name = "titleStatusLabel";
            this.titleStatusLabel.Size = new System.Drawing.Size(34, 19);
            this.titleStatusLabel.Text = "Title";
            // 
            // authorStatusLabel
            // 
            this.authorStatusLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.authorStatusLabel.Name = "authorStatusLabel";
            this.authorStatusLabel.Size = new System.Drawing.Size(48, 19);
            this.authorStatusLabel.Text = "Author";
            // 
            // referenceStatusLabel
            // 
            this.referenceStatusLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.referenceStatusLabel.Name = "referenceStatusLabel";
            this.referenceStatusLabel.Size = new System.Drawing.Size(63, 19);
            this.referenceStatusLabel.Text = "Reference";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.Location = new System.Drawing.Point(4, 28);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.editingStatusStrip);
            this.splitContainer2.Panel1.Controls.Add(this.noteBookEditor);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.NotebookListView);
            this.splitContainer2.Size = new System.Drawing.Size(764, 409);
            this.splitContainer2.SplitterDistance = 163;
            this.splitContainer2.TabIndex = 12;
            // 
            // noteBookEditor
            // 
            this.noteBookEditor.AllowNavigation = true;
            this.noteBookEditor.AutoScroll = true;
            this.noteBookEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.noteBookEditor.BackColor = System.Drawing.SystemColors.Control;
            this.noteBookEditor.BodyHtml = null;
            this.noteBookEditor.BodyText = null;
            this.noteBookEditor.CustomContextMenu = null;
            this.noteBookEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noteBookEditor.DocumentText = "<HTML><HEAD>\r\n<META name=GENERATOR content=\"MSHTML 9.00.8112.16450\"></HEAD>\r\n<BODY></BO" +
    "DY></HTML>";
            this.noteBookEditor.DrawRightToLeft = false;
            this.noteBookEditor.EditMode = true;
            this.noteBookEditor.EditorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.noteBookEditor.EditorForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.noteBookEditor.FontSize = Evvelia.Presentation.Controls.FontSize.Three;
            this.noteBookEditor.HyperScrollEnabled = true;
            this.noteBookEditor.Location = new System.Drawing.Point(0, 0);
            this.noteBookEditor.Name = "noteBookEditor";
            this.noteBookEditor.Size = new System.Drawing.Size(764, 163);
            this.noteBookEditor.TabIndex = 1;
            this.noteBookEditor.WordWrap = true;
            // 
            // NoteBookWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(768, 438);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.toolStripMainMenu);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NoteBookWindow";
            this.ShowInTaskbar = false;
            this.TabText = "Notebook ";
            this.Text = "Notebook ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NoteBook_FormClosing);
            this.Resize += new System.EventHandler(this.NoteBookWindow_Resize);
            this.ParentChanged += new System.EventHandler(this.NoteBook_ParentChanged);
            this.toolStripMainMenu.ResumeLayout(false);
            this.toolStripMainMenu.PerformLayout();
            this.editingStatusStrip.ResumeLayout(false);
            this.editingStatusStrip.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
