/*
 * Keeps two lists in step with the reader's location. The upper list is a checked list of
 * cross-references that start in the current chapter, and the lower list shows the rows linked to
 * the selected one. The constructor builds the controls, sets the localized text and creates the
 * data access object and a fresh view state. It then registers for settings refreshes and location
 * changes and loads the source list and the project names. Each later reload goes through
 * InitSourceReferences, whose forced SelectedIndex fires the selection handler that fills the
 * target list. Toolbar buttons act on the checked source row, and context menu items act on the
 * selected row of whichever list holds focus. Navigation, project and options actions open docked
 * child windows through PanelManager, and every callback registered along the way is removed when
 * the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Configuration;
using Evvelia.Common.Interfaces.Views;
using Evvelia.Common.Localize;
using Evvelia.Common.Types;
using Evvelia.Common.Utility;
using Evvelia.Presentation.Dialogs;
using Evvelia.Presentation.UI;
using Evvelia.Presentation.Views;
using BookViewer.Properties;

namespace Evvelia.Presentation.Windows
{
    /// <summary>
    /// Docked window listing the cross-references of the current chapter (top list) and the verses
    /// linked to the selected one (bottom list).
    /// </summary>
    public class CrossReferenceWindow : DockContent
    {
        /// <summary>
        /// Created in the constructor. Every load, insert, delete, import and export in this window
        /// goes through this one instance.
        /// </summary>
        private Evvelia.Backend.DataAccess.DataAccess dal = null;
        /// <summary>
        /// Replaced by the location callback once the chapter changes. Until then it holds a fresh
        /// ViewState.
        /// </summary>
        private IViewState               state    = null;
        /// <summary>
        /// Holds the refresh callback added in the constructor and removed in
        /// BookReference_FormClosing.
        /// </summary>
        private AppSettings              appSettings = AppSettings.Instance;
        /// <summary>
        /// Source of the location changes delivered to UpdateLocation.
        /// </summary>
        private CurrentBookLocation      locationUpdate = CurrentBookLocation.Instance;
        /// <summary>
        /// Receives the exceptions caught by export, import and the culture refresh; none of those
        /// paths shows a message box.
        /// </summary>
        private Evvelia.Common.Diagnostics.Log log = Evvelia.Common.Diagnostics.Log.Instance;
        /// <summary>
        /// Supplies every localized string that OnCultureRefreshCallback writes into the labels.
        /// </summary>
        private ResourceHelper resourceManager = ResourceHelper.Instance;
        /// <summary>
        /// Assigned only in BookReference_ParentChanged, together with parentApp, and never cleared
        /// afterwards.
        /// </summary>
        private DockPanel                dockPanel = null;
        /// <summary>
        /// Kept so that the culture callback registered on the host can be removed on closing. It
        /// is null when the host form is not a ParentWindow.
        /// </summary>
        private ParentWindow             parentApp = null;

        /// <summary>
        /// The order of steps matters: controls first, then localized text, then data access and
        /// state, then callbacks, and last the two loads that need all of these.
        /// </summary>
        public CrossReferenceWindow()
        {
            // This also wires the ItemCheck, SelectedIndexChanged and DoubleClick handlers, so the
            // loads further down already fire the selection handler.
            InitializeComponent();

            // This runs after InitializeComponent so the controls exist. It sets comboProject to
            // the localized new-project text, and InitializeProject below then replaces that with
            // the first stored project if there is one.
            this.OnCultureRefreshCallback(System.Globalization.CultureInfo.CurrentUICulture.Name);

            // Both InitSourceReferences and InitializeProject query dal, so it must exist before
            // they run.
            dal   = new Evvelia.Backend.DataAccess.DataAccess();
            // state must exist before InitSourceReferences, which reads its library, book and
            // chapter.
            state = new ViewState();
    
            // Callbacks registered here are removed in BookReference_FormClosing.
            appSettings.AddRefreshCallback(new Evvelia.Common.Configuration.RefreshCallback(RefreshData));
            // Registered before the first load. From then on, any change of library, book or
            // chapter reported here replaces state and reloads the source list.
            locationUpdate.AddUpdateLocationCallback(this.UpdateLocation);
            // The first load uses whatever library, book and chapter a new ViewState starts with.
            this.InitSourceReferences();
            this.InitializeProject();
        }


        /// <summary>
        /// Only ChangeObject reloads. Other refresh kinds are ignored by this window.
        /// </summary>
        public void RefreshData(RefreshWindowType refreshType)
        {
            // This reloads both the source references and the project names.
            if (RefreshWindowType.CrossReference == refreshType)
            {
                // Reached only for RefreshWindowType.CrossReference.
                // ImportCrossReferencesButton_Click also calls this method directly to reload
                // after reading a file.
                this.InitSourceReferences();
                // When projects exist, re-reading them resets comboProject.Text to the first
                // stored name.
                this.InitializeProject();
            }
        }

        /// <summary>
        /// If a caller passes the same object it passed before, after changing its chapter, state
        /// already holds the new values. The comparison then finds no change and the lists are not
        /// reloaded.
        /// </summary>
        public void UpdateLocation(Evvelia.Common.Interfaces.Views.IViewState viewState)
        {
            // Only a change of library, book or chapter reloads the lists. A move to another verse
            // in the same chapter keeps the current rows and selection.
            if (state.LibraryId != viewState.LibraryId ||
                state.BookId    != viewState.BookId    ||
                state.ChapterId != viewState.ChapterId)
            {
                // state now refers to the caller's object, not a copy.
                state = viewState;
                // Only the source list is reloaded here; the project combo keeps its items and
                // text.
                this.InitSourceReferences();
            }
        }

        /// <summary>
        /// Both arguments must be non-null, because their fields are read directly for the two
        /// inserts.
        /// </summary>
        public void AddCrossReference(CrossReference source, CrossReference target)
        {
            // Each link is stored as two rows, source then target. The remove path deletes both.
            dal.InsertCrossReference(source.CrossReferenceId, source.ParentId, source.LibraryId, source.BookId, source.ChapterId, source.VerseId, source.Addendum, source.Range, true);
            dal.InsertCrossReference(target.CrossReferenceId, target.ParentId, target.LibraryId, target.BookId, target.ChapterId, target.VerseId, target.Addendum, target.Range, true);

            // The reload selects row 0 again, so the selection lands on the chapter's first
            // reference rather than on the link just added.
            this.InitSourceReferences();
        }

        /// <summary>
        /// Reads the names of items of type Project, with both other filters passed as null. Only
        /// the first occurrence of each name is kept. For example, names A, B, A give the list A,
        /// B, and the combo shows A.
        /// </summary>
        private void InitializeProject()
        {
            // Project entries can repeat a name, so names are de-duplicated while the stored order
            // is kept.
            List<string> projects = (from n in dal.GetProjectItems(null, null, (byte)ProjectType.Project).Select(n => n.Name) select n).Distinct().ToList();

            // With no stored projects, the combo keeps its current items and text.
            if (projects.Count > 0)
            {
                this.comboProject.Items.Clear();
                this.comboProject.Items.AddRange(projects.ToArray());
                // Any name the user had typed is replaced by the first stored name. This happens
                // on every reload, including each drop-down.
                this.comboProject.Text = projects[0];
            }
        }

        /// <summary>
        /// Loads the references that start in the current chapter into the source list. The target
        /// list is refilled by the selection handler.
        /// </summary>
        private void InitSourceReferences()
        {
            // The query reads state at call time, so UpdateLocation must assign state before
            // calling this method.
            System.Collections.ObjectModel.Collection<CrossReference> items = dal.GetCrossReferenceExtendedItems(true, this.state.LibraryId, this.state.BookId, this.state.ChapterId, null);

            // Clearing both lists drops any selection, so setting SelectedIndex to 0 below always
            // raises SelectedIndexChanged, and that handler fills the target list for the first
            // row.
            this.BookReferenceTarget.Items.Clear();
            this.BookReferenceSource.Items.Clear();
            // With no rows, both lists stay empty, no index is set and the selection handler is
            // not forced.
            if (items.Count > 0)
            {
                // The rows are the CrossReference objects themselves, so each line shows what that
                // object's ToString returns.
                this.BookReferenceSource.Items.AddRange(items.ToArray());
                this.BookReferenceSource.SelectedIndex = 0;
            }
        }

        private void AddCrossReference_Click(object sender, EventArgs e)
        {
            // Starts the dialog at the window's current location. The context menu path can start
            // it at a selected row instead.
            this.ShowAddCrossReferenceDialog(this.state);
        }

        /// <summary>
        /// Opens the add dialog at the given location and stores the pair it gives.
        /// </summary>
        private void ShowAddCrossReferenceDialog(IViewState dialogState)
        {
            // The using block disposes the dialog only after its Source and Target have been read
            // below.
            using (Evvelia.Presentation.Dialogs.CreateCrossReferenceDialog crossReferenceDialog = new CreateCrossReferenceDialog(dialogState))
            {
                DialogResult result = crossReferenceDialog.ShowDialog(this);

                if (DialogResult.OK == result)
                {
                    // Only an OK result stores anything. The dialog's Source and Target become the
                    // two rows inserted by AddCrossReference.
                    this.AddCrossReference(crossReferenceDialog.Source, crossReferenceDialog.Target);
                }
            }
        }

        /// <summary>
        /// Records the source list's latest SelectedIndex, including -1 when nothing is selected.
        /// </summary>
        private int lastSelectedBookReferenceIndex = -1;

        /// <summary>
        /// Runs on every selection change of the source list, including the one forced by
        /// InitSourceReferences. It trims the checks down to the selected row and then loads the
        /// rows linked to that row's id.
        /// </summary>
        private void SourceCrossReference_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.BookReferenceSource.SelectedIndex;
            if (this.lastSelectedBookReferenceIndex != selectedIndex)
            {
                this.lastSelectedBookReferenceIndex = selectedIndex;
            }

            // SelectedIndex is -1 when nothing is selected. That clamps to 0, meaning the first
            // row.
            selectedIndex = (selectedIndex < 0) ? 0 : selectedIndex;

            // Walk the checked indices from the end, because unchecking a row removes it from
            // CheckedIndices and would shift the positions still to be visited. Afterwards at most
            // the selected row stays checked, so the list behaves as single-check.
            for (int i = this.BookReferenceSource.CheckedIndices.Count - 1; i >= 0; i--)
            {
                // For example, with rows 1 and 3 checked and row 3 selected, CheckedIndices is [1,
                // 3]. Position 1 holds 3, which is kept, and position 0 holds 1, which is
                // unchecked.
                if (selectedIndex != this.BookReferenceSource.CheckedIndices[i])
                {
                    // SetItemChecked raises ItemCheck with NewValue Unchecked for each row cleared
                    // here.
                    this.BookReferenceSource.SetItemChecked(this.BookReferenceSource.CheckedIndices[i], false);
                }
            }


            // The guard is needed because the clamped index 0 would throw on an empty list.
            if (this.BookReferenceSource.Items.Count > 0)
            {
                CrossReference crossReference = this.BookReferenceSource.Items[selectedIndex] as CrossReference;
                // The same call with the same kind of id also lists the choices offered in
                // RemoveCrossReference.
                System.Collections.ObjectModel.Collection<CrossReference> items = dal.GetCrossReferenceExtendedItems(false, crossReference.CrossReferenceId);
                // An empty result leaves the target list unchanged.
                if (items.Count > 0)
                {
                    this.BookReferenceTarget.Items.Clear();
                    this.BookReferenceTarget.Items.AddRange(items.ToArray());
                }
            }
        }

        private void RemoveCrossReference_Click(object sender, EventArgs e)
        {
            // Uses the checked rows, not the selection. The context menu remove path uses the
            // selection instead.
            CheckedListBox.CheckedItemCollection checkedItems = this.BookReferenceSource.CheckedItems;
            if (checkedItems.Count > 0)
            {
                // Only the first checked row is removed. Normally it is the only one, given the
                // single-check rule in the selection handler.
                CrossReference bookReferenceSource = checkedItems[0] as CrossReference;
                this.RemoveCrossReference(bookReferenceSource);
            }
            else
            {
                // The message is a fixed English string and is not looked up through
                // resourceManager.
                MessageBox.Show("You must first check a row in order to delete it.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The row passed in only supplies an id. The user then picks one of its linked rows in the
        /// dialog, and the id and parent of that chosen row are what get deleted.
        /// </summary>
        private void RemoveCrossReference(CrossReference crossReference)
        {
            System.Collections.ObjectModel.Collection<CrossReference> items = dal.GetCrossReferenceExtendedItems(false, crossReference.CrossReferenceId);
            // With no linked rows, no dialog opens and both lists stay as they are.
            if (items.Count > 0)
            {
                // The dialog receives a List copy of the linked rows.
                using (Evvelia.Presentation.Dialogs.ChooseCrossReferenceDialog dialog = new Evvelia.Presentation.Dialogs.ChooseCrossReferenceDialog(items.ToList()))
                {
                    DialogResult result = dialog.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        // Both directions are deleted, (id, parent) and then (parent, id), to
                        // mirror the pair of rows inserted by AddCrossReference.
                        dal.DeleteCrossReference(dialog.SelectedCrossReference.CrossReferenceId, dialog.SelectedCrossReference.ParentId);
                        dal.DeleteCrossReference(dialog.SelectedCrossReference.ParentId, dialog.SelectedCrossReference.CrossReferenceId);
                    }
                }
                // The lists are reloaded even when the dialog was cancelled.
                this.BookReferenceTarget.Items.Clear();
                // InitSourceReferences selects row 0 again, which reloads the target list for that
                // row.
                this.InitSourceReferences();
            }
        }

        private void GotoCrossReference_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedItemCollection checkedItems = this.BookReferenceSource.CheckedItems;
            if (checkedItems.Count > 0)
            {
                // Only the first checked row is used. A null from the cast is ignored by
                // GotoCrossReference.
                CrossReference crossReference = checkedItems[0] as CrossReference;
                this.GotoCrossReference(crossReference);
            }
            else
            {
                MessageBox.Show("You must first check a row in order to traverse to it.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void GoToReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = null;
            // The context menu belongs to the whole form, so focus decides which list it acts on.
            // When the source list does not contain focus, the target list is used.
            if (this.BookReferenceSource.ContainsFocus == true)
            {
                // A CheckedListBox allows at most single selection, so this collection holds zero
                // or one item.
                selectedItems = this.BookReferenceSource.SelectedItems;
            }
            else
            {
                selectedItems = this.BookReferenceTarget.SelectedItems;
            }

            if (selectedItems.Count > 0)
            {
                // The target ListBox keeps the default single selection, so index 0 is the
                // selected row in either list.
                CrossReference crossReference = selectedItems[0] as CrossReference;
                this.GotoCrossReference(crossReference);
            }
        }

        /// <summary>
        /// A null reference, for example a row that is not a CrossReference, does nothing.
        /// </summary>
        private void GotoCrossReference(CrossReference crossReference)
        {
            if (crossReference != null)
            {
                // Each call creates a new PanelManager with the MDI parent and the captured dock
                // panel, and the VerseWindow it opens is docked as a document.
                PanelManager<VerseWindow>  panelManager = new PanelManager<VerseWindow>(this.MdiParent, dockPanel);
                VerseWindow  verse = panelManager.OpenChildWindow(DockState.Document, true);

                // Moves the verse window to the reference's library, book, chapter, verse and
                // addendum, then activates it so it becomes the active window.
                verse.GotoVerse(crossReference.LibraryId, crossReference.BookId, crossReference.ChapterId, crossReference.VerseId, crossReference.Addendum);
                verse.Activate();
            }
        }

        private void AddCrossReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = null;
            if (this.BookReferenceSource.ContainsFocus == true)
            {
                selectedItems = this.BookReferenceSource.SelectedItems;
            }
            else
            {
                selectedItems = this.BookReferenceTarget.SelectedItems;
            }

            // Without a selection, the dialog gets this.state itself. That may be the very object
            // UpdateLocation took from its caller.
            IViewState dialogState = this.state;
            if (selectedItems.Count > 0)
            {
                CrossReference crossReference = selectedItems[0] as CrossReference;
                // Copying the selected row into a separate view state makes the add dialog start at that verse.
                // With no selection, the dialog opens at the current location.
                dialogState = new ViewState();
                // Only these five fields are copied; any other ViewState members keep the values a
                // new ViewState starts with.
                dialogState.LibraryId = crossReference.LibraryId;
                dialogState.BookId    = crossReference.BookId;
                dialogState.ChapterId = crossReference.ChapterId;
                dialogState.VerseId   = crossReference.VerseId;
                dialogState.Addendum  = crossReference.Addendum;
            }

            this.ShowAddCrossReferenceDialog(dialogState);
        }

        private void RemoveReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = null;
            if (this.BookReferenceSource.ContainsFocus == true)
            {
                selectedItems = this.BookReferenceSource.SelectedItems;
            }
            else
            {
                selectedItems = this.BookReferenceTarget.SelectedItems;
            }

            if (selectedItems.Count > 0)
            {
                CrossReference crossReference = selectedItems[0] as CrossReference;
                // A row from either list can be passed here. RemoveCrossReference looks up links
                // by that row's id in both cases.
                this.RemoveCrossReference(crossReference);
            }
            else
            {
                MessageBox.Show("You must first select a row in order to delete it.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void AddToProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = null;
            if (this.BookReferenceSource.ContainsFocus == true)
            {
                selectedItems = this.BookReferenceSource.SelectedItems;
            }
            else
            {
                selectedItems = this.BookReferenceTarget.SelectedItems;
            }

            if (selectedItems.Count > 0)
            {
                CrossReference crossReference = selectedItems[0] as CrossReference;
                // The context menu path adds the selected row, whereas the toolbar path below adds
                // the checked row.
                this.AddToProject(crossReference);
            }
            else
            {
                MessageBox.Show("You must first select a row in order to add it to a project.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ButtonAddToProject_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedItemCollection checkedItems = this.BookReferenceSource.CheckedItems;
            if (checkedItems.Count > 0)
            {
                // Only the first checked row is added, which under the single-check rule is the
                // selected row.
                CrossReference crossReference = checkedItems[0] as CrossReference;
                this.AddToProject(crossReference);
            }
            else
            {
                MessageBox.Show("You must first check a row in order to add it to a project.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void AddToProject(CrossReference crossReference)
        {
            // A new record is built on each call; nothing here checks whether this reference is
            // already in the project.
            Project<CrossReference>  project = new Project<CrossReference>();
            // An empty name falls back to "New Project" before the id is derived from it.
            if (comboProject.Text.Length == 0)
            {
                // The fallback is English and is written into the combo, so the user sees it
                // afterwards.
                comboProject.Text = "New Project";
            }
            project.Name      = comboProject.Text;
            // The id is hashed from the upper-cased, trimmed name, while Name keeps the raw text.
            // So " Psalms" and "PSALMS" give the same hash input but different display names.
            project.ProjectId = Encryption.GetMD5HashGuid(comboProject.Text.ToUpperInvariant().Trim());
            project.Type      = ProjectType.CrossReference;
            project.RecordId  = crossReference.CrossReferenceId;
            project.Subject   = crossReference;

            PanelManager<ProjectWindow>  panelManager = new PanelManager<ProjectWindow>(this.MdiParent, dockPanel);
            // The project window opens docked left, and AddRecordToProject receives the finished
            // record with its name, id, type and subject set.
            ProjectWindow project_view = panelManager.OpenChildWindow(DockState.DockLeft, true);
            project_view.AddRecordToProject(project);
            project_view.Activate();
        }

        private void ProjectComboBox_DropDown(object sender, EventArgs e)
        {
            // The list reloads on every drop-down so projects created since the last load appear.
            this.InitializeProject();
        }

        /// <summary>
        /// Wired to the DoubleClick event of both the source and the target list.
        /// </summary>
        private void BookReferenceTarget_DoubleClick(object sender, EventArgs e)
        {
            CrossReference selectedCrossReference = null;
            ListBox.SelectedObjectCollection selectedItems = null;
            // Both lists share this handler. The sender is matched against the source list to
            // decide whose selection to open.
            if (sender.GetHashCode() == this.BookReferenceSource.GetHashCode())
            {
                selectedItems = this.BookReferenceSource.SelectedItems;
            }
            else
            {
                selectedItems = this.BookReferenceTarget.SelectedItems;
            }

            // A double-click with nothing selected does nothing.
            if (selectedItems != null && selectedItems.Count > 0)
            {
                selectedCrossReference = selectedItems[0] as CrossReference;

                // Follows the same steps as GotoCrossReference: a document-docked VerseWindow is
                // moved to this row's location and activated.
                PanelManager<VerseWindow> panelManager = new PanelManager<VerseWindow>(this.MdiParent, dockPanel);
                VerseWindow verse = panelManager.OpenChildWindow(DockState.Document, true);
                verse.GotoVerse(selectedCrossReference.LibraryId, selectedCrossReference.BookId, selectedCrossReference.ChapterId, selectedCrossReference.VerseId, selectedCrossReference.Addendum);
                verse.Activate();
            }
        }

        private void BookReference_ParentChanged(object sender, EventArgs e)
        {
            // dockPanel stays null until this finds a ParentWindow host. Every PanelManager
            // created in this window receives that field.
            this.parentApp = this.DockHandler.Form.ParentForm as ParentWindow;
            // When the host is not a ParentWindow, parentApp stays null and no culture callback is
            // registered.
            if (this.parentApp != null)
            {
                this.dockPanel = this.parentApp.dockPanel;
                // From here on, culture changes in the host call OnCultureRefreshCallback, which
                // rewrites the labels and the project combo text.
                this.parentApp.AddCultureRefreshCallback(this.OnCultureRefreshCallback);
            }
        }

        private void AdvancedReferencesOptionsButton_Click(object sender, EventArgs e)
        {
            // Opens the options window docked right and turns it to the cross-reference category.
            PanelManager<OptionWindow> panelManager = new PanelManager<OptionWindow>(this.MdiParent, dockPanel);
            OptionWindow optionView = panelManager.OpenChildWindow(DockState.DockRight, true);
            optionView.SetFocusOnCategory(BookOptionCategory.CrossReference);
            optionView.Activate();
        }

        private void BookReference_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A new delegate compares equal to the one added in the constructor, because delegate
            // equality goes by target and method.
            appSettings.RemoveRefreshCallback(new Evvelia.Common.Configuration.RefreshCallback(RefreshData));
            // Removal by method group relies on the same delegate equality as the line above.
            locationUpdate.RemoveUpdateLocationCallback(this.UpdateLocation);

            // Nothing was registered on the host when no ParentWindow was found, so there is
            // nothing to remove.
            if (this.parentApp != null)
            {
                this.parentApp.RemoveCultureRefreshCallback(this.OnCultureRefreshCallback);
            }
        }

        private void ExportCrossReferencesButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The save dialog is disposed on leaving the using block, whether or not a file
                // was chosen.
                using (SaveFileDialog saveDialog = new SaveFileDialog())
                {
                    // The start folder is Modules under the process working directory, not under
                    // the executable's folder.
                    saveDialog.InitialDirectory = System.IO.Path.Combine(Environment.CurrentDirectory, @"Modules");
                    // The .dat entry comes first in the filter, so it is the type offered by
                    // default.
                    saveDialog.Filter = "Data Files (*.dat)|*.dat|All Files (*.*)|*.*";
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // A cancelled dialog writes nothing. An exception from the dialog or from
                        // the export goes to the log only.
                        dal.ExportCrossReferences(saveDialog.FileName);
                    }
                }
            }
            catch (Exception exception)
            {
                log.Write(Evvelia.Common.Diagnostics.Log.MsgType.Error, exception.Message, exception);
            }
        }

        private void ImportCrossReferencesButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    fileDialog.InitialDirectory = System.IO.Path.Combine(Environment.CurrentDirectory, @"Modules");
                    fileDialog.Filter = "Data Files (*.dat)|*.dat|All Files (*.*)|*.*";
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // If the import throws, control jumps to the catch and skips the reload
                        // below, and the error is only logged.
                        dal.ImportCrossReferences(fileDialog.FileName);
                    }
                }

                // This reload runs even when the open dialog was cancelled.
                this.RefreshData(RefreshWindowType.CrossReference);
            }
            catch (Exception exception)
            {
                log.Write(Evvelia.Common.Diagnostics.Log.MsgType.Error, exception.Message, exception);
            }
        }

        private void BookReferenceSource_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so the new state must come from
            // e.NewValue, not from the list. Any uncheck disables the actions; this matches the
            // list because the selection handler keeps only one row checked.
            if (e.NewValue == CheckState.Checked)
            {
                // Checking any row enables remove, go to, add-to-project and the project combo
                // together; all four start disabled.
                this.buttonRemoveCrossReference.Enabled = true;
                this.buttonGotoCrossReference.Enabled   = true;
                this.buttonAddToProject.Enabled         = true;
                this.comboProject.Enabled               = true;
            }
            else
            {
                this.buttonRemoveCrossReference.Enabled = false;
                this.buttonGotoCrossReference.Enabled   = false;
                this.buttonAddToProject.Enabled         = false;
                this.comboProject.Enabled               = false;
            }
        }

        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                // Both the UI culture and the formatting culture of the calling thread change. An
                // unknown culture name throws here before any label changes; the error is logged
                // and the labels keep their text.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                // CreateSpecificCulture turns a neutral name into a specific culture for
                // formatting, for example fr becomes fr-FR.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(culture);

                this.buttonAddCrossReference.Text = this.resourceManager.GetString("CrossReferenceWindowAddCrossReference");
                this.buttonRemoveCrossReference.Text = this.resourceManager.GetString("CrossReferenceWindowRemoveCrossReference");
                this.buttonGotoCrossReference.Text = this.resourceManager.GetString("CrossReferenceWindowGoToCrossReference");
                this.buttonExportCrossReferences.Text = this.resourceManager.GetString("CrossReferenceWindowExportCrossReference");
                this.buttonImportCrossReferences.Text = this.resourceManager.GetString("CrossReferenceWindowImportCrossReference");

                this.contextAddCrossReference.Text = this.resourceManager.GetString("ContextAddCrossReference");
                this.contextAddToProject.Text = this.resourceManager.GetString("ContextAddToProject");
                this.contextGoToCrossReference.Text = this.resourceManager.GetString("ContextGoToCrossReference");
                this.contextRemoveCrossReference.Text = this.resourceManager.GetString("ContextRemoveCrossReference");

                this.labelSourceVerse.Text = this.resourceManager.GetString("CrossReferenceWindowSourceVerse");
                this.labelTargetVerse.Text = this.resourceManager.GetString("CrossReferenceWindowTargetVerses");

                this.buttonAddToProject.Text = this.resourceManager.GetString("ButtonAddToProject");
                this.buttonAdvancedCrossReferenceOptions.Text = this.resourceManager.GetString("ButtonAdvancedOptions");

                // This overwrites whatever project name the user had chosen or typed whenever the
                // culture changes.
                this.comboProject.Text = this.resourceManager.GetString("ComboProjectNewProject");

                // TabText is the caption the docking panel shows on this window's tab.
                this.TabText = this.resourceManager.GetString("CrossReferenceWindowTitle");
                // The caption mirrors the tab text.
                this.Text = this.TabText;
            }
            catch (Exception exception)
            {
                log.Write(Evvelia.Common.Diagnostics.Log.MsgType.Error, exception.Message, exception);
            }
        }

        /// <summary>
        /// Owns the context menu, the only component built with this container, and is disposed in
        /// Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Plain list of the rows linked to the selected source row, filled by the selection
        /// handler.
        /// </summary>
        private ListBox BookReferenceTarget;
        /// <summary>
        /// Checked list of the chapter's source rows. Checks drive the toolbar state, and the
        /// selection drives the target list.
        /// </summary>
        private CheckedListBox BookReferenceSource;
        private ToolStrip toolStrip1;
        private ToolStripButton buttonAddCrossReference;
        private ToolStripButton buttonRemoveCrossReference;
        private ToolStripButton buttonGotoCrossReference;
        private SplitContainer splitContainer1;
        private ContextMenuStrip CrossReferenceContextMenu;
        private ToolStripMenuItem contextGoToCrossReference;
        private ToolStripMenuItem contextAddCrossReference;
        private ToolStripMenuItem contextRemoveCrossReference;
        private ToolStripMenuItem contextAddToProject;
        private ToolStripButton buttonAddToProject;
        /// <summary>
        /// Starts disabled and is enabled by checking a row in the source list. Its text names the
        /// project that AddToProject builds.
        /// </summary>
        private ToolStripComboBox comboProject;
        private Panel panel1;
        private Label labelSourceVerse;
        private Panel panel2;
        private Label labelTargetVerse;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton buttonAdvancedCrossReferenceOptions;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton buttonExportCrossReferences;
        private ToolStripButton buttonImportCrossReferences;
        private ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires every control. The source list's DoubleClick uses the target list's
        /// handler, the context menu is attached to the whole form, and only the add button starts
        /// enabled among the buttons tied to a checked row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CrossReferenceWindow));
            this.BookReferenceSource = new CheckedListBox();
            this.BookReferenceTarget = new ListBox();
            this.toolStrip1 = new ToolStrip();
            this.buttonAddCrossReference = new ToolStripButton();
            this.buttonRemoveCrossReference = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.buttonGotoCrossReference = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.comboProject = new ToolStripComboBox();
            this.buttonAddToProject = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.buttonExportCrossReferences = new ToolStripButton();
            this.buttonImportCrossReferences = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.buttonAdvancedCrossReferenceOptions = new ToolStripButton();
            this.splitContainer1 = new SplitContainer();
            this.panel1 = new Panel();
            this.labelSourceVerse = new Label();
            this.panel2 = new Panel();
            this.labelTargetVerse = new Label();
            this.CrossReferenceContextMenu = new ContextMenuStrip(this.components);
            this.contextAddCrossReference = new ToolStripMenuItem();
            this.contextAddToProject = new ToolStripMenuItem();
            this.contextGoToCrossReference = new ToolStripMenuItem();
            this.contextRemoveCrossReference = new ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.CrossReferenceContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // BookReferenceSource
            // 
            this.BookReferenceSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.BookReferenceSource.FormattingEnabled = true;
            this.BookReferenceSource.Location = new Point(0, 26);
            this.BookReferenceSource.Name = "BookReferenceSource";
            this.BookReferenceSource.Size = new Size(530, 174);
            this.BookReferenceSource.TabIndex = 1;
            this.BookReferenceSource.ItemCheck += new ItemCheckEventHandler(this.BookReferenceSource_ItemCheck);
            this.BookReferenceSource.SelectedIndexChanged += new EventHandler(this.SourceCrossReference_SelectedIndexChanged);
            this.BookReferenceSource.DoubleClick += new EventHandler(this.BookReferenceTarget_DoubleClick);
            // 
            // BookReferenceTarget
            // 
            this.BookReferenceTarget.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.BookReferenceTarget.FormattingEnabled = true;
            this.BookReferenceTarget.Location = new Point(0, 24);
            this.BookReferenceTarget.Name = "BookReferenceTarget";
            this.BookReferenceTarget.Size = new Size(530, 108);
            this.BookReferenceTarget.TabIndex = 2;
            this.BookReferenceTarget.DoubleClick += new EventHandler(this.BookReferenceTarget_DoubleClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.buttonAddCrossReference,
                this.buttonRemoveCrossReference,
                this.toolStripSeparator1,
                this.buttonGotoCrossReference,
                this.toolStripSeparator2,
                this.comboProject,
                this.buttonAddToProject,
                this.toolStripSeparator4,
                this.buttonExportCrossReferences,
                this.buttonImportCrossReferences,
                this.toolStripSeparator3,
                this.buttonAdvancedCrossReferenceOptions});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(530, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // buttonAddCrossReference
            // 
            this.buttonAddCrossReference.AccessibleRole = AccessibleRole.None;
            this.buttonAddCrossReference.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonAddCrossReference.Image = (Image)resources.GetObject("buttonAddCrossReference.Image");
            this.buttonAddCrossReference.ImageTransparentColor = Color.Magenta;
            this.buttonAddCrossReference.Name = "buttonAddCrossReference";
            this.buttonAddCrossReference.Size = new Size(23, 22);
            this.buttonAddCrossReference.Text = "Add Cross Reference";
            this.buttonAddCrossReference.Click += new EventHandler(this.AddCrossReference_Click);
            // 
            // buttonRemoveCrossReference
            // 
            this.buttonRemoveCrossReference.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonRemoveCrossReference.Enabled = false;
            this.buttonRemoveCrossReference.Image = Resources.RemoveCrossReference;
            this.buttonRemoveCrossReference.ImageTransparentColor = Color.Magenta;
            this.buttonRemoveCrossReference.Name = "buttonRemoveCrossReference";
            this.buttonRemoveCrossReference.Size = new Size(23, 22);
            this.buttonRemoveCrossReference.Text = "Remove Cross Reference";
            this.buttonRemoveCrossReference.Click += new EventHandler(this.RemoveCrossReference_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // buttonGotoCrossReference
            // 
            this.buttonGotoCrossReference.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonGotoCrossReference.Enabled = false;
            this.buttonGotoCrossReference.Image = Resources.GoToCrossReference;
            this.buttonGotoCrossReference.ImageTransparentColor = Color.Magenta;
            this.buttonGotoCrossReference.Name = "buttonGotoCrossReference";
            this.buttonGotoCrossReference.Size = new Size(23, 22);
            this.buttonGotoCrossReference.Text = "Go to Cross Reference";
            this.buttonGotoCrossReference.Click += new EventHandler(this.GotoCrossReference_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // comboProject
            // 
            this.comboProject.Enabled = false;
            this.comboProject.Name = "comboProject";
            this.comboProject.Size = new Size(121, 25);
            this.comboProject.Text = "New Project";
            this.comboProject.DropDown += new EventHandler(this.ProjectComboBox_DropDown);
            // 
            // buttonAddToProject
            // 
            this.buttonAddToProject.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonAddToProject.Enabled = false;
            this.buttonAddToProject.Image = Resources.AddToProject;
            this.buttonAddToProject.ImageTransparentColor = Color.Magenta;
            this.buttonAddToProject.Name = "buttonAddToProject";
            this.buttonAddToProject.Size = new Size(23, 22);
            this.buttonAddToProject.Text = "Add Project";
            this.buttonAddToProject.Click += new EventHandler(this.ButtonAddToProject_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // buttonExportCrossReferences
            // 
            this.buttonExportCrossReferences.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonExportCrossReferences.Image = Resources.VSProject_generatedfile;
            this.buttonExportCrossReferences.ImageTransparentColor = Color.Magenta;
            this.buttonExportCrossReferences.Name = "buttonExportCrossReferences";
            this.buttonExportCrossReferences.Size = new Size(23, 22);
            this.buttonExportCrossReferences.Text = "Export Cross References";
            this.buttonExportCrossReferences.Click += new EventHandler(this.ExportCrossReferencesButton_Click);
            // 
            // buttonImportCrossReferences
            // 
            this.buttonImportCrossReferences.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonImportCrossReferences.Image = Resources.Webcontrol_Fileupload;
            this.buttonImportCrossReferences.ImageTransparentColor = Color.Magenta;
            this.buttonImportCrossReferences.Name = "buttonImportCrossReferences";
            this.buttonImportCrossReferences.Size = new Size(23, 22);
            this.buttonImportCrossReferences.Text = "Import Cross References";
            this.buttonImportCrossReferences.Click += new EventHandler(this.ImportCrossReferencesButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // buttonAdvancedCrossReferenceOptions
            // 
            this.buttonAdvancedCrossReferenceOptions.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonAdvancedCrossReferenceOptions.Image = Resources.gear_2;
            this.buttonAdvancedCrossReferenceOptions.ImageTransparentColor = Color.Magenta;
            this.buttonAdvancedCrossReferenceOptions.Name = "buttonAdvancedCrossReferenceOptions";
            this.buttonAdvancedCrossReferenceOptions.Size = new Size(23, 22);
            this.buttonAdvancedCrossReferenceOptions.Text = "Advanced Options";
            this.buttonAdvancedCrossReferenceOptions.Click += new EventHandler(this.AdvancedReferencesOptionsButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.BookReferenceSource);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.BookReferenceTarget);
            this.splitContainer1.Size = new Size(530, 336);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelSourceVerse);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(530, 24);
            this.panel1.TabIndex = 2;
            // 
            // labelSourceVerse
            // 
            this.labelSourceVerse.Anchor = AnchorStyles.None;
            this.labelSourceVerse.AutoSize = true;
            this.labelSourceVerse.Location = new Point(230, 6);
            this.labelSourceVerse.Name = "labelSourceVerse";
            this.labelSourceVerse.Size = new Size(73, 13);
            this.labelSourceVerse.TabIndex = 0;
            this.labelSourceVerse.Text = "Source Verse";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.labelTargetVerse);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(530, 24);
            this.panel2.TabIndex = 3;
            // 
            // labelTargetVerse
            // 
            this.labelTargetVerse.Anchor = AnchorStyles.None;
            this.labelTargetVerse.AutoSize = true;
            this.labelTargetVerse.Location = new Point(226, 6);
            this.labelTargetVerse.Name = "labelTargetVerse";
            this.labelTargetVerse.Size = new Size(82, 13);
            this.labelTargetVerse.TabIndex = 0;
            this.labelTargetVerse.Text = "Related Verses";
            // 
            // CrossReferenceContextMenu
            // 
            this.CrossReferenceContextMenu.Items.AddRange(new ToolStripItem[] {
                this.contextAddCrossReference,
                this.contextAddToProject,
                this.contextGoToCrossReference,
                this.contextRemoveCrossReference});
            this.CrossReferenceContextMenu.Name = "contextMenuStrip1";
            this.CrossReferenceContextMenu.Size = new Size(184, 92);
            // 
            // contextAddCrossReference
            // 
            this.contextAddCrossReference.Image = Resources.crossreference;
            this.contextAddCrossReference.ImageTransparentColor = Color.Fuchsia;
            this.contextAddCrossReference.Name = "contextAddCrossReference";
            this.contextAddCrossReference.Size = new Size(183, 22);
            this.contextAddCrossReference.Text = "&Add Cross Reference";
            this.contextAddCrossReference.Click += new EventHandler(this.AddCrossReferenceToolStripMenuItem_Click);
            // 
            // contextAddToProject
            // 
            this.contextAddToProject.Image = Resources.VSProject_genericproject_small;
            this.contextAddToProject.ImageTransparentColor = Color.Fuchsia;
            this.contextAddToProject.Name = "contextAddToProject";
            this.contextAddToProject.Size = new Size(183, 22);
            this.contextAddToProject.Text = "Add To Project";
            this.contextAddToProject.Click += new EventHandler(this.AddToProjectToolStripMenuItem_Click);
            // 
            // contextGoToCrossReference
            // 
            this.contextGoToCrossReference.Image = Resources.PreviousPageHS;
            this.contextGoToCrossReference.Name = "contextGoToCrossReference";
            this.contextGoToCrossReference.Size = new Size(183, 22);
            this.contextGoToCrossReference.Text = "&Go to Reference";
            this.contextGoToCrossReference.Click += new EventHandler(this.GoToReferenceToolStripMenuItem_Click);
            // 
            // contextRemoveCrossReference
            // 
            this.contextRemoveCrossReference.Image = Resources.delete;
            this.contextRemoveCrossReference.ImageTransparentColor = Color.Fuchsia;
            this.contextRemoveCrossReference.Name = "contextRemoveCrossReference";
            this.contextRemoveCrossReference.Size = new Size(183, 22);
            this.contextRemoveCrossReference.Text = "&Remove Reference";
            this.contextRemoveCrossReference.Click += new EventHandler(this.RemoveReferenceToolStripMenuItem_Click);
            // 
            // CrossReferenceWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(530, 361);
            this.ContextMenuStrip = this.CrossReferenceContextMenu;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "CrossReferenceWindow";
            this.TabText = "Cross Reference";
            this.Text = "Cross Reference";
            this.FormClosing += new FormClosingEventHandler(this.BookReference_FormClosing);
            this.ParentChanged += new EventHandler(this.BookReference_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.CrossReferenceContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
