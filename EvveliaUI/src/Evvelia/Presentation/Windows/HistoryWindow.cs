/*
 * Shows the shared history of visited verses as a checkable list, and lets the user remove checked
 * entries, open a checked or double-clicked verse in a document-docked verse window, or open the
 * options panel at the history category. The constructor registers refresh callbacks on the
 * history and settings singletons. The parent-changed handler adds a culture callback and takes
 * the parent's dock panel, which every open action passes on. All three callbacks are unregistered
 * when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Types;
using Evvelia.Common.Configuration;
using Evvelia.Common.Localize;
using Evvelia.Common.Utility;
using Evvelia.Backend.DataModel;
using Evvelia.Presentation.UI;
using Evvelia.Common.Diagnostics;

namespace Evvelia.Presentation.Windows
{
    /// <summary>
    /// Summary description for BookHistory
    /// </summary>
    public class HistoryWindow : DockContent
    {
        /// <summary>
        /// Set only when the window is parented to a ParentWindow; until then it stays null and is
        /// what the open actions hand to PanelManager.
        /// </summary>
        DockPanel dockPanel;
        ParentWindow parentApp;

        Evvelia.Common.Configuration.AppSettings appSettings = Evvelia.Common.Configuration.AppSettings.Instance;
        /// <summary>
        /// Shared history whose HistoryList the list box mirrors item for item and which removal
        /// edits in place.
        /// </summary>
        BookViewer.HistoryData historyData = BookViewer.HistoryData.Instance;
        Evvelia.Common.Localize.ResourceHelper resourceManager = Evvelia.Common.Localize.ResourceHelper.Instance;
        Evvelia.Common.Diagnostics.Log log = Evvelia.Common.Diagnostics.Log.Instance;

        public HistoryWindow()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Callbacks are registered before the first load, so later history or settings changes
            // rebuild this list.
            historyData.AddHistoryRefresh(new BookViewer.RefreshHistoryCallback(this.RefreshHistoryData));
            appSettings.AddRefreshCallback(new RefreshCallback(RefreshData));

            // Applies the thread's current UI culture so the toolbar and title text are localized
            // before the list is filled.
            OnCultureRefreshCallback(System.Globalization.CultureInfo.CurrentUICulture.Name);

            //load the data
            InitBookHistory();
        }

        /// <summary>
        /// Reacts only to History refreshes: it rebuilds the list and selects the first entry when
        /// one exists; every other refresh type is ignored.
        /// </summary>
        public void RefreshData(RefreshWindowType refreshType)
        {
            if (refreshType == RefreshWindowType.History)
            {
                InitBookHistory();
                if (BookHistoryListBox.Items.Count > 0)
                {
                    BookHistoryListBox.SelectedIndex = 0;
                }
                return;
            }
        }

        /// <summary>
        /// Rebuilds the list without choosing a selection, so any previous selection and check
        /// marks are lost.
        /// </summary>
        public void RefreshHistoryData()
        {
            InitBookHistory();
        }

        /// <summary>
        /// Clears and refills the list box from HistoryList in list order, which keeps list box
        /// indices equal to list indices; an empty history leaves the box empty.
        /// </summary>
        private void InitBookHistory()
        {
            List<Verse> historyItems = historyData.HistoryList;
            BookHistoryListBox.Items.Clear();
            if (historyItems.Count > 0)
            {
                BookHistoryListBox.Items.AddRange(historyItems.ToArray());
            }
        }

        /// <summary>
        /// Only the first checked entry, in index order, is opened; further checked entries are
        /// ignored.
        /// </summary>
        private void BookHistoryGoto_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedItemCollection items = BookHistoryListBox.CheckedItems;
            if (items.Count > 0)
            {
                Verse item = items[0] as Verse;
                PanelManager<VerseWindow> pm = new PanelManager<VerseWindow>(this.MdiParent, dockPanel);
                VerseWindow childWindow = pm.OpenChildWindow(DockState.Document, true);
                childWindow.GotoVerse(item.LibraryId, item.BookId, item.ChapterId, item.VerseId, item.Addendum);
                childWindow.Activate();
            }
        }

        /// <summary>
        /// Opens or reuses the options window docked right and focuses its history category.
        /// </summary>
        private void BookHistoryOptions_Click(object sender, EventArgs e)
        {
            PanelManager<OptionWindow> pm = new PanelManager<OptionWindow>(this.MdiParent, dockPanel);
            OptionWindow optionWindow = pm.OpenChildWindow(DockState.DockRight, true);
            optionWindow.SetFocusOnCategory(BookOptionCategory.History);
            optionWindow.Activate();
        }

        private void BookHistoryRemove_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedIndexCollection items = BookHistoryListBox.CheckedIndices;
            // Walks the checked indices from highest to lowest so each removal leaves the lower
            // indices still to remove unchanged; with entries 1 and 3 checked, 3 is removed first,
            // then 1.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                historyData.HistoryList.RemoveAt(items[i]);
            }
            // The rebuild drops the removed rows and clears all check marks.
            RefreshHistoryData();
        }

        private void BookHistory_ParentChanged(object sender, EventArgs e)
        {
            //initialize the docking pane with the parent's dock panel
            parentApp = base.DockHandler.Form.ParentForm as ParentWindow;
            if (parentApp != null)
            {
                dockPanel = parentApp.dockPanel;

                parentApp.AddCultureRefreshCallback(new ParentWindow.RefreshCultureCallback(OnCultureRefreshCallback));
            }
        }

        private void BookHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Fresh delegates wrapping the same method on this instance compare equal to the ones
            // registered earlier.
            historyData.RemoveHistoryRefresh(new BookViewer.RefreshHistoryCallback(this.RefreshHistoryData));
            appSettings.RemoveRefreshCallback(new RefreshCallback(RefreshData));

            if (parentApp != null)
            {
                parentApp.RemoveCultureRefreshCallback(new ParentWindow.RefreshCultureCallback(OnCultureRefreshCallback));
            }
        }

        #region BookHistoryListBox_DoubleClick
        /// <summary>
        /// Unlike the toolbar action, double-click uses the highlighted selection rather than the
        /// check marks.
        /// </summary>
        private void BookHistoryListBox_DoubleClick(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection items = BookHistoryListBox.SelectedItems;
            if (items.Count > 0)
            {
                Verse item = items[0] as Verse;
                PanelManager<VerseWindow> pm = new PanelManager<VerseWindow>(this.MdiParent, dockPanel);
                VerseWindow childWindow = pm.OpenChildWindow(DockState.Document, true);
                childWindow.GotoVerse(item.LibraryId, item.BookId, item.ChapterId, item.VerseId, item.Addendum);
                childWindow.Activate();
            }
        }
        #endregion

        #region Culture
        /// <summary>
        /// Sets both UI and formatting culture on the current thread, then reloads the button
        /// tooltips and the tab and window titles. A failure such as an unknown culture name is
        /// logged as a warning and the remaining texts keep their previous values.
        /// </summary>
        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                //set the culture throughout the app
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);

                //update the text
                BookHistoryRemove.Text = resourceManager.GetString("HistoryWindowRemoveHistory");
                BookHistoryGoto.Text = resourceManager.GetString("HistoryWindowGoToVerse");
                BookHistoryOptions.Text = resourceManager.GetString("ButtonAdvancedOptions");

                //update the title
                this.TabText = resourceManager.GetString("HistoryWindowTitle");
                // Window title mirrors the tab text so both show the same localized name.
                this.Text = this.TabText;
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Warning, ex.Message, ex);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryWindow));
            this.BookHistoryListBox = new System.Windows.Forms.CheckedListBox();
            this.BookmarkToolBar = new System.Windows.Forms.ToolStrip();
            this.BookHistoryRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.BookHistoryGoto = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.BookHistoryOptions = new System.Windows.Forms.ToolStripButton();
            this.BookmarkToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // BookHistoryListBox
            // 
            this.BookHistoryListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BookHistoryListBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BookHistoryListBox.FormattingEnabled = true;
            this.BookHistoryListBox.HorizontalScrollbar = true;
            this.BookHistoryListBox.Location = new System.Drawing.Point(0, 30);
            this.BookHistoryListBox.Name = "BookHistoryListBox";
            this.BookHistoryListBox.Size = new System.Drawing.Size(444, 244);
            this.BookHistoryListBox.TabIndex = 2;
            this.BookHistoryListBox.DoubleClick += new System.EventHandler(this.BookHistoryListBox_DoubleClick);
            // 
            // BookmarkToolBar
            // 
            this.BookmarkToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BookHistoryRemove,
            this.toolStripSeparator1,
            this.BookHistoryGoto,
            this.toolStripSeparator2,
            this.BookHistoryOptions});
            this.BookmarkToolBar.Location = new System.Drawing.Point(0, 0);
            this.BookmarkToolBar.Name = "BookmarkToolBar";
            this.BookmarkToolBar.Size = new System.Drawing.Size(444, 25);
            this.BookmarkToolBar.TabIndex = 3;
            this.BookmarkToolBar.Text = "toolStrip1";
            // 
            // BookHistoryRemove
            // 
            this.BookHistoryRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BookHistoryRemove.Image = ((System.Drawing.Image)(resources.GetObject("BookHistoryRemove.Image")));
            this.BookHistoryRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BookHistoryRemove.Name = "BookHistoryRemove";
            this.BookHistoryRemove.Size = new System.Drawing.Size(23, 22);
            this.BookHistoryRemove.Text = "Remove History";
            this.BookHistoryRemove.Click += new System.EventHandler(this.BookHistoryRemove_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // BookHistoryGoto
            // 
            this.BookHistoryGoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BookHistoryGoto.Image = ((System.Drawing.Image)(resources.GetObject("BookHistoryGoto.Image")));
            this.BookHistoryGoto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BookHistoryGoto.Name = "BookHistoryGoto";
            this.BookHistoryGoto.Size = new System.Drawing.Size(23, 22);
            this.BookHistoryGoto.Text = "Goto Verse";
            this.BookHistoryGoto.Click += new System.EventHandler(this.BookHistoryGoto_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // BookHistoryOptions
            // 
            this.BookHistoryOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BookHistoryOptions.Image = global::BookViewer.Properties.Resources.gear_2;
            this.BookHistoryOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BookHistoryOptions.Name = "BookHistoryOptions";
            this.BookHistoryOptions.Size = new System.Drawing.Size(23, 22);
            this.BookHistoryOptions.Text = "Advanced Options";
            this.BookHistoryOptions.Click += new System.EventHandler(this.BookHistoryOptions_Click);
            // 
            // HistoryWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 274);
            this.Controls.Add(this.BookmarkToolBar);
            this.Controls.Add(this.BookHistoryListBox);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BookHistory";
            this.Text = "History";
            this.ParentChanged += new System.EventHandler(this.BookHistory_ParentChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BookHistory_FormClosing);
            this.BookmarkToolBar.ResumeLayout(false);
            this.BookmarkToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region components
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Items are Verse objects added by InitBookHistory, in HistoryList order.
        /// </summary>
        private System.Windows.Forms.CheckedListBox BookHistoryListBox;
        private System.Windows.Forms.ToolStrip BookmarkToolBar;
        private System.Windows.Forms.ToolStripButton BookHistoryRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton BookHistoryGoto;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton BookHistoryOptions;
        #endregion
    }
}
