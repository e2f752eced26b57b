/*
 * Shows one chapter of one or more libraries as generated HTML in a hypertext box. The toolbar's
 * library, book, chapter and verse drop-downs hold the reading position. Every redraw reads that
 * position back from the drop-downs, fetches the chapter's verses and the per-verse notebooks,
 * bookmarks, cross references, links and atlas entries, and renders them. Each verse becomes a
 * span whose lid and id attributes are read back by the click, hover and context-menu handlers,
 * and each item becomes an icon link. Scroll positions can be mirrored between verse windows, and
 * refresh and culture callbacks are registered and then removed on close.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BookViewer;
using BookViewer.Properties;
using mshtml;
using WeifenLuo.WinFormsUI.Docking;
using HtmlElement = Evvelia.Presentation.Controls.HtmlElement;
using HtmlElementEventArgs = Evvelia.Presentation.Controls.HtmlElementEventArgs;
using Evvelia.BusinessLogic.ServiceController.Controllers;
using Evvelia.BusinessLogic.ServiceController.Models;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Configuration;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Resources;
using Evvelia.Presentation.Controls;
using Evvelia.Presentation.Dialogs;
using Evvelia.Presentation.UI;
using Evvelia.Presentation.Views;
using Evvelia.Common.Localize;
using Evvelia.Common.Interfaces.Views;
using Evvelia.Common.Types;
using Evvelia.Common.Utility;

namespace Evvelia.Presentation.Windows 
{
    /// <summary>
    /// A dockable document window whose position lives only in the four toolbar drop-downs.
    /// GetSourceContext turns their selection into a fresh view state whenever a method needs one,
    /// so changing a drop-down's selection is how any code moves the window.
    /// </summary>
    public class VerseWindow : DockContent
    {
        private const int ImageOpenLock = 0;
        private const int ImageCloseLock = 1;

        /// <summary>
        /// Padding in pixels that SetDynamicControlWidth adds to the measured width of each
        /// drop-down's text. The four values below are the widths of the opened drop-down lists.
        /// </summary>
        private const int LibraryWidth = 15;
        private const int BookWidth = 23;
        private const int ChapterWidth = 20;
        private const int VerseWidth = 20;

        private const int LibraryDropDownWidth = 190;
        private const int BookDropDownWidth = 100;
        private const int ChapterDropDownWidth = 50;
        private const int VerseDropDownWidth = 50;

        private EvveliaDefinitions evveliaDefinitions = EvveliaDefinitions.Instance;

        private IDocumentView<Verse> view;
        private VerseViewModel model;
        private VerseController controller;
        private DataAccess dal;

        private DockPanel dockPanel;
        /// <summary>
        /// Shared singletons. The position of the shown chapter is pushed to locationUpdate and
        /// historyData on each DisplayChapter call, and appSettings supplies the fonts, highlight
        /// colours and letter-conversion switches read during rendering.
        /// </summary>
        private CurrentBookLocation locationUpdate = CurrentBookLocation.Instance;
        private AppSettings appSettings = AppSettings.Instance;
        private HistoryData historyData = HistoryData.Instance;
        private Log log = Log.Instance;
        /// <summary>
        /// Client point of the last right mouse press in the document. BookHypertextBox_MouseDown
        /// stores it, and the context-menu handlers use it to find the clicked verse.
        /// </summary>
        private Point mouseRighClickPosition = new Point(0, 0);
        /// <summary>
        /// Per-verse lookups for the chapter on screen, keyed by verse number only and rebuilt by
        /// the Initialize* methods on each DisplayChapter call. With several libraries checked,
        /// items with the same verse number from different libraries share one entry. Cross
        /// references keep a single item per verse; the other lookups keep lists.
        /// </summary>
        private Dictionary<byte, CrossReference> verseCrossReferenceMapping = new Dictionary<byte, CrossReference>();
        private Dictionary<byte, List<NoteBook>> verseNoteBookMapping = new Dictionary<byte, List<NoteBook>>();
        private Dictionary<byte, List<BookMark>> verseBookMarkMapping = new Dictionary<byte, List<BookMark>>();
        private Dictionary<byte, List<BookLink>> verseBookLinkMapping = new Dictionary<byte, List<BookLink>>();
        private Dictionary<byte, List<VerseAtlasMapping>> verseVerseAtlasMapping = new Dictionary<byte, List<VerseAtlasMapping>>();
        /// <summary>
        /// Whether this window takes part in scroll mirroring. The sync button toggles it, and
        /// other verse windows read it through IsScrollSynchronized.
        /// </summary>
        private bool isScrollSynchronized;

        /// <summary>
        /// Last snapshot of the drop-down position. Each Initialize*List call replaces it with a
        /// fresh GetSourceContext result before applying its own argument.
        /// </summary>
        private IViewState viewState;
        private ResourceHelper resourceManager = ResourceHelper.Instance;
        /// <summary>
        /// Set in BookForm_ParentChanged. It stays null while the window has no ParentWindow, and
        /// in that case no culture callback is registered or removed.
        /// </summary>
        private ParentWindow parentApp;

        private IContainer components;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip BookToolStrip;
        private ToolStripComboBox BookComboBox;
        private ToolStripComboBox ChapterComboBox;
        private ToolStripComboBox VerseComboBox;
        private ToolStripButton buttonSaveChapter;
        private ToolStripButton buttonPrint;
        private ToolStripButton buttonPrintPreview;
        private PrintDialog BookPrintDialog;
        private PrintDocument BookPrintDocument;
        private PageSetupDialog BookPageSetupDialog;
        private PrintPreviewDialog BookPrintPreviewDialog;
        private ToolStripButton buttonSynchronizeWindows;
        private ToolStripSplitButton toolStripSplitButton1;
        private ContextMenuStrip bookFormContextMenuStrip;
        private ToolStripMenuItem contextAddBookMark;
        private ToolStripMenuItem contextSearchScripture;
        private ImageList imageListControls;
        private ImageList imageListTextIcons;
        private ToolStripButton buttonRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem contextAddCrossReference;
        private CheckComboBoxToolStrip LibraryComboBox;
        private HypertextBox BookHypertextBox;
        private System.Windows.Forms.Timer timer1;
        private ToolStripMenuItem contextCopy;
        private ToolStripMenuItem contextLexiconLookup;
        private ToolStripButton buttonNextVerse;
        private ToolStripButton buttonPreviousVerse;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator4;
        private ToolTip BookToolTip;
        private ToolStripButton buttonPreviousChapter;
        private ToolStripButton buttonNextChapter;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem contextWordWrap;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton buttonSearchInDocument;

        /// <summary>
        /// Order matters here. Document mouse events are hooked, texts are localised, and the data
        /// access object is created before the Initialize*List calls that query it. The lists are
        /// filled library first, because each later list reads the selection of the earlier ones.
        /// Any exception is logged and the window is still built, possibly with empty lists.
        /// </summary>
        public VerseWindow()
        {
            InitializeComponent();

            try
            {
                BookHypertextBox.CustomContextMenu = bookFormContextMenuStrip;
                BookHypertextBox.Font = appSettings.WindowFont;
                BookHypertextBox.Document.MouseDown += BookHypertextBox_MouseDown;
                BookHypertextBox.Document.Click += Body_Click;
                BookHypertextBox.Document.MouseOver += Mouse_Over;

                // Localises the menu and button texts and sets the generic title. The refresh at
                // the end of the constructor replaces the title with the library names when verses
                // are found.
                OnCultureRefreshCallback(CultureInfo.CurrentUICulture.Name);

                // Registers for settings refresh notifications. BookForm_FormClosing removes this
                // callback, so the two calls must stay paired.
                appSettings.AddRefreshCallback(RefreshData);

                view = new VerseView();
                model = new VerseViewModel();
                controller = new VerseController(model, view);
                dal = new DataAccess();
                // Turns off the embedded browser's navigation sound for the whole process, since
                // every redraw assigns new document text.
                NativeMethods.CoInternetSetFeatureEnabled(NativeMethods.FEATURE_DISABLE_NAVIGATION_SOUNDS, NativeMethods.SET_FEATURE_ON_PROCESS, true);
                // Index 1 of imageListControls is the synchronized icon and index 0 the plain one,
                // matching the key names set in InitializeComponent. A new window starts
                // unsynchronized.
                buttonSynchronizeWindows.Image = isScrollSynchronized ? imageListControls.Images[1] : imageListControls.Images[0];

                viewState = new ViewState();
                InitializeLibraryList();
                InitializeBookList();
                InitializeChapterList();
                InitializeVerseList();

                // Draws the first chapter through the same path as the refresh button, at whatever
                // position the lists just selected.
                BookRefreshButton_Click(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        /// <summary>
        /// Read by other verse windows when they mirror their scroll position, so only windows that
        /// have switched sync on receive it.
        /// </summary>
        public bool IsScrollSynchronized
        {
            get { return isScrollSynchronized; }
            set { isScrollSynchronized = value; }
        }

        /// <summary>
        /// Construct scripture panel and show selected verse.
        /// </summary>
        /// <param name="libraryId">byte</param>
        /// <param name="bookId">byte</param>
        /// <param name="chapterId">byte</param>
        /// <param name="verseId">byte</param>
        public void GotoVerse(byte libraryId, byte bookId, byte chapterId, byte? verseId = 1, byte? addendum = 0)
        {
            // Wraps the single library in a one-item list. With the default arguments the window
            // opens at verse 1, addendum 0.
            GotoVerse(new List<byte>() { libraryId }, bookId, chapterId, verseId, addendum);
        }

        /// <summary>
        /// Construct scripture panel and show selected verse.
        /// </summary>
        /// <param name="libraryIds">List of byte</param>
        /// <param name="bookId">byte</param>
        /// <param name="chapterId">byte</param>
        /// <param name="verseId">byte</param>
        public void GotoVerse(List<byte> libraryIds, byte bookId, byte chapterId, byte? verseId, byte? addendum)
        {
            // Every check throws an IndexOutOfRangeException that the catch below logs, so bad
            // input leaves the window unchanged instead of reaching the caller. A null verseId
            // keeps the verse drop-down's current number but highlights and scrolls to verse 1.
            try
            {
                if (libraryIds.Count < 1)
                {
                    throw new IndexOutOfRangeException("GotoVerse->libraryIds.Count < 1");
                }

                if (bookId < 1)
                {
                    throw new IndexOutOfRangeException("GotoVerse->bookId < 1");
                }

                if (chapterId < 1)
                {
                    throw new IndexOutOfRangeException("GotoVerse->chapterId < 1");
                }

                if (verseId != null && verseId < 1)
                {
                    throw new IndexOutOfRangeException("GotoVerse->verseId < 1");
                }

                // The chapter is queried for all given libraries with no verse filter, before any
                // list is touched. A chapter without verses therefore leaves the drop-downs and
                // the page as they were.
                var verses = dal.GetVerseExtendedItems(libraryIds, bookId, chapterId, null, null, null);
                var verse = verseId == null ? (byte)1 : (byte)verseId;

                if (verses.Count > 0)
                {
                    // The lists must be rebuilt in this order, because each call starts from
                    // GetSourceContext, which reads the library, book and chapter already selected
                    // above it.
                    InitializeLibraryList(libraryIds);
                    InitializeBookList(bookId);
                    InitializeChapterList(chapterId);
                    InitializeVerseList(verseId, addendum);

                    // Joins each requested library's long name under the configured naming scheme.
                    // For example, two libraries give "NameA,NameB" as window and tab title.
                    this.Text = string.Join(",", from idx in libraryIds select evveliaDefinitions.GetLibraryInformationById(idx).LongNameList[(int)appSettings.BookNamingScheme]);

                    TabText = this.Text;
                    // The box is cleared before the new HTML is assigned. WaitOnWebPageCompletion
                    // then blocks until the browser reports the page interactive or complete, so
                    // code running right after GotoVerse finds the new document.
                    BookHypertextBox.Clear();
                    DisplayChapter(verses, verse);
                    WaitOnWebPageCompletion();
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        public void RefreshData(RefreshWindowType refreshType)
        {
            // Redraws only for the document-viewer refresh type; this window ignores any other
            // type.
            if (refreshType == RefreshWindowType.DocumentViewer)
            {
                BookRefreshButton_Click(this, EventArgs.Empty);
            }
        }

        public void SynchronizeScrollUpdate()
        {
            // Runs the scroll handler as if the thumb had moved, which copies this window's scroll
            // top to the other synchronized verse windows. The handler does not read the event
            // arguments.
            BookHypertextBox_Scroll(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, 1));
        }

        private void WaitOnWebPageCompletion()
        {
            // Polls every 100 ms while pumping the message loop. Because Application.DoEvents runs
            // queued UI events, clicks and timer ticks can be handled during this wait.
            while (this.BookHypertextBox.ReadyState != ReadyState.Complete
                && this.BookHypertextBox.ReadyState != ReadyState.Interactive)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        private static String SwitchLatinCharactersAll(string s)
        {
            // Replaces ligatures and acute vowels with plain letters; for example "Cæsár" becomes
            // "Caesar". The accented ligatures ǽ and Ǽ are replaced last, since none of the
            // earlier patterns match them.
            string str = s.Replace("æ", "ae");
            str = str.Replace("Æ", "Ae");
            str = str.Replace("œ", "oe");
            str = str.Replace("Œ", "Oe");
            str = str.Replace("ë", "e");
            str = str.Replace("á", "a");
            str = str.Replace("é", "e");
            str = str.Replace("í", "i");
            str = str.Replace("ó", "o");
            str = str.Replace("ú", "u");
            str = str.Replace("ý", "y");
            str = str.Replace("Á", "A");
            str = str.Replace("É", "E");
            str = str.Replace("Í", "I");
            str = str.Replace("Ó", "O");
            str = str.Replace("Ú", "U");
            str = str.Replace("ǽ", "ae");
            str = str.Replace("Ǽ", "Ae");
            return str;
        }

        private void InitializeBookLinks()
        {
            // Groups the chapter's book links by verse number across all checked libraries. If the
            // query throws, the lookup keeps the previous chapter's entries, because Clear runs
            // only after the query returns.
            try
            {
                IViewState viewState = GetSourceContext();
                var bookLinks = dal.GetBookLinkExtendedItems(viewState.LibraryIds, viewState.BookId, viewState.ChapterId, null);
 
                verseBookLinkMapping.Clear();

                // Appends to an existing list for the verse, so the links keep the order returned
                // by the query.
                foreach (var item in bookLinks)
                {
                    if (!verseBookLinkMapping.ContainsKey(item.VerseId))
                    {
                        var l = new List<BookLink>();
                        l.Add(item);
                        verseBookLinkMapping.Add(item.VerseId, l);
                    }
                    else
                    {
                        var l = verseBookLinkMapping[item.VerseId];
                        l.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void InitializeVerseAtlasMappings()
        {
            // Same grouping as InitializeBookLinks, applied to the atlas mappings of the shown
            // chapter.
            try
            {
                IViewState viewState = GetSourceContext();
                var mappings = dal.GetVerseAtlasMappingExtendedItems(viewState.LibraryIds, viewState.BookId, viewState.ChapterId, 1, 0, 1);

                verseVerseAtlasMapping.Clear();

                foreach (var item in mappings)
                {
                    if (!verseVerseAtlasMapping.ContainsKey(item.VerseId))
                    {
                        var l = new List<VerseAtlasMapping>();
                        l.Add(item);
                        verseVerseAtlasMapping.Add(item.VerseId, l);
                    }
                    else
                    {
                        var l = verseVerseAtlasMapping[item.VerseId];
                        l.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void InitializeBookMarks()
        {
            // Queries bookmarks for the first checked library only (LibraryId, not LibraryIds).
            // With several libraries checked, the other libraries' bookmarks are not loaded.
            try
            {
                IViewState viewState = GetSourceContext();
                var bookMarks = dal.GetBookMarkExtendedItems(viewState.LibraryId, viewState.BookId, viewState.ChapterId);

                verseBookMarkMapping.Clear();

                foreach (var item in bookMarks)
                {
                    if (!verseBookMarkMapping.ContainsKey(item.VerseId))
                    {
                        var l = new List<BookMark>();
                        l.Add(item);
                        verseBookMarkMapping.Add(item.VerseId, l);
                    }
                    else
                    {
                        var l = verseBookMarkMapping[item.VerseId];
                        l.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void InitializeCrossReferences()
        {
            // Keeps only the first cross reference returned for each verse number. DisplayChapter
            // draws at most one cross-reference icon per verse, and the hover and click handlers
            // fetch the full list by that item's id. Only the first checked library is queried.
            try
            {
                IViewState viewState = GetSourceContext();
                var xrefs = dal.GetCrossReferenceExtendedItems(true, viewState.LibraryId, viewState.BookId, viewState.ChapterId);
                verseCrossReferenceMapping.Clear();

                foreach (var item in xrefs)
                {
                    if (!verseCrossReferenceMapping.ContainsKey(item.VerseId))
                    {
                        verseCrossReferenceMapping.Add(item.VerseId, item);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void InitializeBookNote()
        {
            try
            {
                IViewState viewState = GetSourceContext();
                // Unlike bookmarks and cross references, notebooks are queried for all checked
                // libraries.
                var bookNotes = dal.GetNoteBookExtendedItems(viewState.LibraryIds, viewState.BookId, viewState.ChapterId);

                verseNoteBookMapping.Clear();

                foreach (var item in bookNotes)
                {
                    // A notebook is kept only when all six location fields have values. One null,
                    // such as a missing Range, drops the entry, and its verse gets no notebook
                    // icon.
                    if (item.LibraryId.HasValue && item.BookId.HasValue && item.ChapterId.HasValue && item.VerseId.HasValue && item.Addendum.HasValue && item.Range.HasValue)
                    {
                        if (!verseNoteBookMapping.ContainsKey((byte)item.VerseId))
                        {
                            var l = new List<NoteBook>();
                            l.Add(item);
                            verseNoteBookMapping.Add((byte)item.VerseId, l);
                        }
                        else
                        {
                            var l = verseNoteBookMapping[(byte)item.VerseId];
                            l.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void InitializeLibraryList(List<byte> libraryIds = null)
        {
            // Fills the library checklist and restores the checks from the current state. When a
            // list is passed in, that list replaces the checked set instead.
            try
            {
                // Read before Items.Clear below, because the snapshot of checked libraries comes
                // from the control that is about to be emptied.
                viewState = GetSourceContext();

                if (libraryIds != null)
                {
                    viewState.LibraryIds = libraryIds;
                }

                var libraries = dal.GetLibraryItems();

                if (libraries.Count > 0)
                {
                    LibraryComboBox.Items.Clear();
                    LibraryComboBox.Items.AddRange(libraries.ToArray());

                    for (int i = 0; i < LibraryComboBox.Items.Count; i++)
                    {
                        Library library = LibraryComboBox.Items[i] as Library;

                        // When nothing was checked, the first item's id is added on the first
                        // pass, so item 0 becomes the checked default. For example, an empty
                        // selection over libraries 1, 2 and 3 ends with only library 1 checked.
                        if (viewState.LibraryIds.Count == 0)
                        {
                            viewState.LibraryIds.Add(library.LibraryId);
                        }

                        if (viewState.LibraryIds.Contains(library.LibraryId))
                        {
                            LibraryComboBox.SetItemChecked(i, true);
                        }
                    }

                    this.Text = LibraryComboBox.Text;
                    TabText = LibraryComboBox.Text;
                }

                // Runs even when no libraries are returned, sizing the box to its current text.
                SetDynamicControlWidth(LibraryComboBox.Control, VerseWindow.LibraryWidth, VerseWindow.LibraryDropDownWidth);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void InitializeBookList(byte? bookId = null)
        {
            // Rebinds the book drop-down and selects the requested or current book. It throws, and
            // logs, when no library is checked or the book id is 0.
            try
            {
                viewState = GetSourceContext();

                if (bookId != null)
                {
                    viewState.BookId = (byte)bookId;
                }

                if (LibraryComboBox.CheckedItems.Count < 1)
                {
                    throw new IndexOutOfRangeException("InitializeBookList->SourceLibraryComboBox.CheckedItems.Count < 1");
                }

                if (viewState.BookId < 1)
                {
                    throw new IndexOutOfRangeException("InitializeBookList->bookId < 1");
                }

                // Books come only from the first checked library, so that library's list decides
                // what the drop-down offers.
                var books = dal.GetBookExtendedItems(viewState.LibraryId);

                var cb = ((ComboBox)(BookComboBox.Control));
                cb.DisplayMember = "LongName";
                cb.ValueMember = "Book";
                cb.DataSource = books;
                // Maps the book id to a list position as (BookId - 1) % 46. Book 1 gives index 0
                // and book 10 gives 9, while book 47 wraps back to 0. This relies on the list
                // starting at book 1 in order.
                BookComboBox.SelectedIndex = (viewState.BookId - 1) % 46;
                SetDynamicControlWidth(BookComboBox.Control, VerseWindow.BookWidth, VerseWindow.BookDropDownWidth);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void InitializeChapterList(byte? chapterId = null)
        {
            // Rebinds the chapter drop-down to the chapters of the selected book in the first
            // checked library. A passed chapterId of 0 is rejected and logged.
            try
            {
                viewState = GetSourceContext();

                if (chapterId != null)
                {
                    viewState.ChapterId = (byte)chapterId;
                }

                if (viewState.ChapterId < 1)
                {
                    throw new IndexOutOfRangeException("InitializeChapterList->chapterId < 1");
                }

                var chapters = dal.GetChapterExtendedItems(viewState.LibraryId, viewState.BookId);
                var cb = ((ComboBox)(ChapterComboBox.Control));
                // DisplayMember shows the chapter number. The selected item stays a Chapter
                // object, which GetSourceContext reads back.
                cb.DisplayMember = "ChapterId";
                cb.ValueMember = "Chapter";
                cb.DataSource = chapters;
                ChapterComboBox.Text = viewState.ChapterId.ToString(CultureInfo.InvariantCulture);
                // A chapter beyond the list falls back to index 0, the first entry, so chapter 30
                // in a 25-chapter list selects index 0. Otherwise chapter n selects index n - 1,
                // which relies on the chapters being listed in order from 1.
                ChapterComboBox.SelectedIndex = viewState.ChapterId > ChapterComboBox.Items.Count ? 0 : viewState.ChapterId - 1;
                SetDynamicControlWidth(ChapterComboBox.Control, VerseWindow.ChapterWidth, VerseWindow.ChapterDropDownWidth);
                ChapterComboBox.DropDownWidth = VerseWindow.ChapterDropDownWidth;
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        /// <summary>
        /// Fill drop-down with verse list.
        /// </summary>
        private void InitializeVerseList(byte? verseId = null, byte? addendum = null)
        {
            // Rebinds the verse list for the selected chapter of the first checked library and
            // selects by verse number only.
            try
            {
                viewState = GetSourceContext();

                if (verseId != null)
                {
                    viewState.VerseId = (byte)verseId;
                }

                if (addendum != null)
                {
                    viewState.Addendum = (byte)addendum;
                }

                if (viewState.VerseId < 1)
                {
                    throw new IndexOutOfRangeException("InitializeSourceVerseComboBox->verseId < 1");
                }

                // The verses here come from one library only, while the page itself may show
                // several libraries.
                var verses = dal.GetVerseExtendedItems(viewState.LibraryId, viewState.BookId, viewState.ChapterId);
                ((ComboBox)(VerseComboBox.Control)).DisplayMember = "VerseId";
                ((ComboBox)(VerseComboBox.Control)).ValueMember = "Verse";
                ((ComboBox)(VerseComboBox.Control)).DataSource = verses;
                VerseComboBox.Text = viewState.VerseId.ToString(CultureInfo.InvariantCulture);
                // As for chapters, a verse beyond the list selects index 0: verse 40 in a 31-verse
                // list selects the first entry.
                VerseComboBox.SelectedIndex = viewState.VerseId > VerseComboBox.Items.Count ? 0 : viewState.VerseId - 1;
                SetDynamicControlWidth(VerseComboBox.Control, VerseWindow.VerseWidth, VerseWindow.VerseDropDownWidth);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        /// <summary>
        /// Size-to-fit items in combox box.
        /// </summary>
        /// <param name="c">Combo box control.</param>
        /// <param name="width">Extra width added to the measured text.</param>
        /// <param name="dropWidth">Drop-down width.</param>
        private void SetDynamicControlWidth(Control c, int width, int dropWidth)
        {
            // Measures the control's current text in its own font and adds the padding. For
            // example, text measuring 80 px in the book box, with padding 23, gives a width of 103
            // px. The using block disposes the Graphics object.
            var cb = ((ComboBox)(c));
            using (var g = c.CreateGraphics())
            {
                c.Width = Formatting.MeasureDisplayStringWidth(g, c.Text, c.Font) + width;
                cb.DropDownWidth = dropWidth;
            }
        }

        private void UpdateScriptureWindow()
        {
            // Resizes all four drop-downs to their selected text, then redraws from the
            // drop-downs' own selection. Navigation code moves a SelectedIndex first and calls
            // this afterwards.
            SetDynamicControlWidth(LibraryComboBox.Control, VerseWindow.LibraryWidth, VerseWindow.LibraryDropDownWidth);
            SetDynamicControlWidth(BookComboBox.Control, VerseWindow.BookWidth, VerseWindow.BookDropDownWidth);
            SetDynamicControlWidth(ChapterComboBox.Control, VerseWindow.ChapterWidth, VerseWindow.ChapterDropDownWidth);
            SetDynamicControlWidth(VerseComboBox.Control, VerseWindow.VerseWidth, VerseWindow.VerseDropDownWidth);

            viewState = GetSourceContext();
            GotoVerse(viewState.LibraryIds, viewState.BookId, viewState.ChapterId, viewState.VerseId, null);
        }

        private IViewState GetSourceContext()
        {
            // Builds a new state from the controls on every call, never from the cached field.
            // When nothing is selected, library, book, chapter and verse fall back to 1 and the
            // addendum to 0. For example, with no library checked, LibraryIds is empty but
            // LibraryId is 1.
            IViewState viewState = new ViewState();

            // Checked libraries in checklist order. The first one becomes LibraryId, which every
            // single-library query uses.
            var libraries = from Library lib in LibraryComboBox.CheckedItems select lib;
            var libraryIds = (from library in libraries select library.LibraryId).ToList();

            Book book = BookComboBox.SelectedItem as Book;
            Chapter chapter = ChapterComboBox.SelectedItem as Chapter;
            Verse verse = VerseComboBox.SelectedItem as Verse;

            viewState.LibraryIds = libraryIds;
            viewState.LibraryId = libraryIds.Count == 0 ? (byte)1 : libraryIds[0];
            viewState.BookId = book == null ? (byte)1 : book.BookId;
            viewState.ChapterId = chapter == null ? (byte)1 : chapter.ChapterId;
            viewState.VerseId = verse == null ? (byte)1 : verse.VerseId;
            viewState.Addendum = verse == null ? (byte)0 : verse.Addendum;

            return viewState;
        }

        private string SwitchLatinCharacters(string s)
        {
            // Applies the letter-conversion switches in turn: joining or splitting ae, then oe,
            // then j to i, then u to v. Each Replace is case-sensitive, so lower-case and
            // upper-case forms need separate calls.
            string str = s;

            if (appSettings.ConvertAEtoÆ)
            {
                if (appSettings.EnableAccents)
                {
                    // With accents enabled, an acute-marked pair joins into the accented ligature
                    // ("áe" becomes ǽ) and a plain pair into the plain one ("ae" becomes æ).
                    str = str.Replace("áe", "ǽ");
                    str = str.Replace("Áe", "Ǽ");
                    str = str.Replace("ae", "æ");
                    str = str.Replace("Ae", "Æ");
                }
                else
                {
                    str = str.Replace("ae", "æ");
                    str = str.Replace("Ae", "Æ");
                    str = str.Replace("ae", "ǽ");
                    str = str.Replace("Ae", "Ǽ");
                }
            }
            else
            {
                if (appSettings.EnableAccents)
                {
                    // Splitting goes the other way: ǽ becomes "áe" when accents are on, keeping
                    // the accent on the first letter.
                    str = str.Replace("ǽ", "áe");
                    str = str.Replace("Ǽ", "Áe");
                    str = str.Replace("æ", "ae");
                    str = str.Replace("Æ", "Ae");
                }
                else
                {
                    str = str.Replace("æ", "ae");
                    str = str.Replace("Æ", "Ae");
                    str = str.Replace("ǽ", "ae");
                    str = str.Replace("Ǽ", "Ae");
                }
            }

            if (appSettings.ConvertOEtoŒ)
            {
                str = str.Replace("oe", "œ");
                str = str.Replace("Oe", "Œ");
            }
            else
            {
                str = str.Replace("œ", "oe");
                str = str.Replace("Œ", "Oe");
            }

            if (appSettings.ConvertJtoI)
            {
                // Replaces every j and J, so "Jesus" becomes "Iesus".
                str = str.Replace("j", "i");
                str = str.Replace("J", "I");
            }

            if (appSettings.ConvertUtoV)
            {
                // The accented ú becomes v before plain u, so with this switch on no u or ú
                // survives; "Dúx" becomes "Dvx".
                str = str.Replace("ú", "v");
                str = str.Replace("Ú", "V");
                str = str.Replace("u", "v");
                str = str.Replace("U", "V");
            }

            return str;
        }

        private void DisplayChapter(Collection<Verse> verses, byte selectedVerseId = 1)
        {
            // Turns the verse list into one HTML page and hands it to the box. It first records
            // the position in history and in the current-location holder, then reloads the five
            // per-verse lookups. These reads must come after the drop-downs are set, since they
            // use GetSourceContext. Callers pass a non-empty list; an empty one makes verses[0]
            // throw ArgumentOutOfRangeException, which this catch does not handle.
            try
            {
                bool isHighlightEnabled = !appSettings.DisableAllHighlights;
                int literal = 0;

                byte currentLibraryId = verses[0].LibraryId;
                // Both flags are true only when more than one library is checked. In that case
                // verses of the first library met are drawn bold, and the others are numbered
                // through the order attribute.
                bool displayIndex = LibraryComboBox.CheckedItems.Count > 1;
                bool changeFont = LibraryComboBox.CheckedItems.Count > 1;
                int literalIndex = 0;
                // Verse numbers use a font 5 points smaller than the window font. A window font of
                // 5 points or less gives a non-positive size, which the Font constructor rejects
                // with an exception that leaves this method.
                var smallFont = new Font(appSettings.WindowFont.Name, appSettings.WindowFont.Size - 5.0f, FontStyle.Regular);

                StringBuilder sb = new StringBuilder(8192);
                if (historyData != null)
                {
                    IViewState viewState = this.GetSourceContext();
                    historyData.AddVerseHistory(viewState);
                }

                if (locationUpdate != null)
                {
                    IViewState viewState = this.GetSourceContext();
                    locationUpdate.SetBookLocation(viewState);
                }

                // Each lookup load is timed and written as a debug entry. The value logged is the
                // milliseconds component of the elapsed time.
                var sw = new Stopwatch();
                sw.Start();
                InitializeBookLinks();
                sw.Stop();
                log.Write(Log.MsgType.DEBUG, "[{0}] InitializeBookLinks added.", sw.Elapsed.Milliseconds);

                sw.Reset();
                sw.Start();
                InitializeBookMarks();
                sw.Stop();
                log.Write(Log.MsgType.DEBUG, "[{0}] InitializeBookMark added.", sw.Elapsed.Milliseconds);

                sw.Reset();
                sw.Start();
                InitializeCrossReferences();
                sw.Stop();
                log.Write(Log.MsgType.DEBUG, "[{0}] InitializeCrossReferences added.", sw.Elapsed.Milliseconds);

                sw.Reset();
                sw.Start();
                InitializeBookNote();
                sw.Stop();
                log.Write(Log.MsgType.DEBUG, "[{0}] InitializeBookNote added.", sw.Elapsed.Milliseconds);

                sw.Reset();
                sw.Start();
                InitializeVerseAtlasMappings();
                sw.Stop();
                log.Write(Log.MsgType.DEBUG, "[{0}] InitializeVerseAtlasMappings added.", sw.Elapsed.Milliseconds);

                BookHypertextBox.WordWrap = appSettings.EnableWordWrap;
                BookHypertextBox.CustomContextMenu = bookFormContextMenuStrip;

                sb.Append("<html>");
                sb.Append("<body><style>");
                sb.Append(Environment.NewLine);
                // Normal and Select are the two classes a verse span can take. Select paints the
                // chosen verse's background.
                sb.Append(".Normal {background-color: white;} ");
                sb.Append(".Select {background-color: #BEF0F0;} ");

                // Each enabled highlight adds a CSS class whose colour is six hex digits built
                // from the RGB components; red 255, green 128 and blue 0 give #FF8000.
                if (!appSettings.DisableAllHighlights)
                {
                    if (appSettings.HighlightFather)
                    {
                        sb.Append(string.Format(CultureInfo.InvariantCulture, ".godfather {{color:#{0:X2}{1:X2}{2:X2};}} ", appSettings.HighlightFatherColor.R, appSettings.HighlightFatherColor.G, appSettings.HighlightFatherColor.B));
                    }

                    if (appSettings.HighlightSon)
                    {
                        sb.Append(string.Format(CultureInfo.InvariantCulture, ".godson {{color:#{0:X2}{1:X2}{2:X2};}} ", appSettings.HighlightSonColor.R, appSettings.HighlightSonColor.G, appSettings.HighlightSonColor.B));
                    }

                    if (appSettings.HighlightSpirit)
                    {
                        sb.Append(string.Format(CultureInfo.InvariantCulture, ".godspirit {{color:#{0:X2}{1:X2}{2:X2};}} ", appSettings.HighlightSpiritColor.R, appSettings.HighlightSpiritColor.G, appSettings.HighlightSpiritColor.B));
                    }

                    if (appSettings.HighlightAngels)
                    {
                        sb.Append(string.Format(CultureInfo.InvariantCulture, ".angels {{color:#{0:X2}{1:X2}{2:X2};}} ", appSettings.HighlightAngelsColor.R, appSettings.HighlightAngelsColor.G, appSettings.HighlightAngelsColor.B));
                    }

                    if (appSettings.HighlightSatan)
                    {
                        sb.Append(string.Format(CultureInfo.InvariantCulture, ".satan {{color:#{0:X2}{1:X2}{2:X2};}} ", appSettings.HighlightSatanColor.R, appSettings.HighlightSatanColor.G, appSettings.HighlightSatanColor.B));
                    }
                }

                sb.Append(Environment.NewLine);
                sb.Append("</style>");
                sb.Append(Environment.NewLine);

                // Without word wrap, the verses sit in a 2000-wide div and each one ends with a
                // line break, so long verses run past the window instead of wrapping. With wrap
                // on, the spans flow as one paragraph.
                if (!appSettings.EnableWordWrap)
                {
                    sb.Append(Environment.NewLine);
                    sb.Append("<div style=\"width:2000;\">");
                    sb.Append(Environment.NewLine);
                }

                foreach (Verse item in verses)
                {
                    string displayName;
                    FontStyle fs = FontStyle.Regular;
                    // Every verse with the selected number gets the Select class. With several
                    // libraries, each library's copy of that verse is highlighted; with highlights
                    // disabled, none is.
                    string verseState = item.VerseId == selectedVerseId && isHighlightEnabled ? "Select" : "Normal";

                    // On the first verse only, currentLibraryId is set to that verse's library and
                    // the flag is cleared. From then on, that library marks the primary text.
                    if (changeFont)
                    {
                        if (displayIndex)
                        {
                            currentLibraryId = item.LibraryId;
                            changeFont = false;
                        }
                    }

                    // Verses of the primary library are bold with order 0. Each following verse
                    // from another library raises the order by one until the next primary verse.
                    // With interleaved verses from A and B, A1 gets 0, B1 gets 1, A2 gets 0 and B2
                    // gets 1.
                    if (displayIndex && currentLibraryId == item.LibraryId)
                    {
                        literalIndex = 0;
                        fs = FontStyle.Bold;
                    }
                    else if (displayIndex)
                    {
                        literalIndex++;
                        fs = FontStyle.Regular;
                    }
                    else
                    {
                        fs = FontStyle.Regular;
                    }

                    // A non-zero addendum is shown after the number; verse 12 with addendum 2 is
                    // labelled "12 (2)".
                    if (item.Addendum != 0)
                    {
                        displayName = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", item.VerseId, item.Addendum);
                    }
                    else
                    {
                        displayName = string.Format(CultureInfo.InvariantCulture, "{0}", item.VerseId);
                    }

                    sb.Append(Environment.NewLine);
                    // The outer span carries lid (library), id (verse number), class and order.
                    // The context-menu and right-click handlers read lid and id from the clicked
                    // element's parent or grandparent. The inner span holds the red verse number
                    // in the small font.
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "<span lid=\"{0}\" id=\"{1}\" class=\"{2}\" order=\"{3}\"><span style=\"vertical-align:2; line-height:70%\"><font color=\"#{4:X2}{5:X2}{6:X2}\" face=\"{7}\" style=\"font-size:'{8}px';\">{9}</font></span>", item.LibraryId, item.VerseId, verseState, literalIndex, Color.Red.R, Color.Red.G, Color.Red.B, smallFont.Name, smallFont.Size, displayName));
                    // Disposed at the end of each pass; only its name, size and bold flag are
                    // written into the markup.
                    var font = new Font(appSettings.WindowFont.Name, appSettings.WindowFont.Size, fs);

                    string verseText;
                    if (!appSettings.DisableAllHighlights)
                    {
                        // With highlights on, the marked-up Xml and XmlExtra fields are used;
                        // otherwise the plain text is used. Either way the text is padded with a
                        // space on each side.
                        verseText = " " + item.Xml + item.XmlExtra + " ";
                    }
                    else
                    {
                        verseText = " " + item.Text + " ";
                    }

                    // Accentuation and letter conversion apply only to libraries of type H and X.
                    // Text from other libraries is left as stored.
                    if (item.LibraryId == (byte)LibraryIdType.H || item.LibraryId == (byte)LibraryIdType.X)
                    {
                        if (appSettings.EnableAccents)
                        {
                            var chars = new char[] { ' ', '\t', '!', ',', '.', ':', ';', '?', '(', ')', ']', '[' };
                            // Splits on spaces, tabs and the listed punctuation, then replaces
                            // every occurrence of each changed word in the whole verse text.
                            var tokens = verseText.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                            var glyph = new Accentuate();

                            foreach (var word in tokens)
                            {
                                var wordAccent = glyph.DoAccentuate(word);
                                if (word != wordAccent)
                                {
                                    verseText = verseText.Replace(word, wordAccent);
                                }
                            }
                        }

                        verseText = SwitchLatinCharacters(verseText);
                    }

                    sb.Append(string.Format(CultureInfo.InvariantCulture, "<font color=\"#{0:X2}{1:X2}{2:X2}\" face=\"{3}\" style=\"font-size:{4}px; font-weight:{5}; line-height:150%\">{6}</font></span>", Color.Black.R, Color.Black.G, Color.Black.B, font.Name, font.Size, font.Bold ? "bolder" : "normal", verseText));
                    sb.Append(Environment.NewLine);

                    CrossReference crossRef = new CrossReference();
                    if (verseCrossReferenceMapping.TryGetValue(item.VerseId, out crossRef))
                    {
                        // The single cross-reference icon's href carries the item id and its name
                        // carries the ProjectType number, which Body_Click and Mouse_Over parse
                        // back. The image path is built from the process's current directory and
                        // the images setting.
                        var hyperlinkXRef = string.Format(
                            CultureInfo.InvariantCulture,
                            "<a href=\"crossreference:{0}\" name=\"{1}\"><img vspace=\"0\" src=\"{2}\" width=\"14px\" height=\"14px\" style=\"border:none; display:inline; padding:0; margin:0;\" /></a>",
                            crossRef.CrossReferenceId,
                            (byte)ProjectType.CrossReference,
                            Path.Combine(Path.Combine(Environment.CurrentDirectory, BookViewer.Properties.Settings.Default.ImagesDirectory), "crossreference_greenicon.png"));

                        sb.Append(hyperlinkXRef);
                    }

                    var noteBooks = new List<NoteBook>();
                    // Each notebook of the verse gets its own icon, in the order the lookup was
                    // built.
                    if (verseNoteBookMapping.TryGetValue(item.VerseId, out noteBooks))
                    {
                        foreach (var noteBook in noteBooks)
                        {
                            var hyperlinkNote = string.Format(
                                CultureInfo.InvariantCulture,
                                "<a href=\"notebook:{0}\" name=\"{1}\"><img vspace=\"0\" src=\"{2}\" width=\"14px\" height=\"14px\" style=\"border:none; display:inline; padding:0; margin:0;\" /></a>",
                                noteBook.NoteBookId,
                                (byte)ProjectType.NoteBook,
                                Path.Combine(Path.Combine(Environment.CurrentDirectory, BookViewer.Properties.Settings.Default.ImagesDirectory), "commentary_redicon.png"));

                            sb.Append(hyperlinkNote);
                        }
                    }

                    var bookMarks = new List<BookMark>();
                    if (verseBookMarkMapping.TryGetValue(item.VerseId, out bookMarks))
                    {
                        foreach (var bookMark in bookMarks)
                        {
                            // A bookmark is drawn only on the line of its own library, so in a
                            // multi-library view it appears once rather than on each copy of the
                            // verse.
                            if (bookMark.LibraryId == item.LibraryId)
                            {
                                var hyperlinkBookMark = string.Format(
                                    CultureInfo.InvariantCulture,
                                    "<a href=\"bookmark:{0}\" name=\"{1}\"><img vspace=\"0\" src=\"{2}\" width=\"14px\" height=\"14px\" style=\"border:none; display:inline; padding:0; margin:0;\" /></a>",
                                    bookMark.BookMarkId,
                                    (byte)ProjectType.BookMark,
                                    Path.Combine(Path.Combine(Environment.CurrentDirectory, BookViewer.Properties.Settings.Default.ImagesDirectory), "bookmark_blueicon.png"));

                                sb.Append(hyperlinkBookMark);
                            }
                        }
                    }

                    var bookLinks = new List<BookLink>();
                    if (verseBookLinkMapping.TryGetValue(item.VerseId, out bookLinks))
                    {
                        // All book links of a verse share one icon. Their ids are joined with
                        // commas and the trailing comma is trimmed, so ids a and b give href
                        // "booklink:a,b", which the click and hover handlers split again.
                        var s = new StringBuilder();

                        foreach (var bookLink in bookLinks)
                        {
                            s.AppendFormat("{0},", bookLink.BookLinkId);
                        }

                        var hyperlinkBookLink = string.Format(
                            CultureInfo.InvariantCulture,
                            "<a href=\"booklink:{0}\" name=\"{1}\"><img vspace=\"0\" src=\"{2}\" width=\"14px\" height=\"14px\" style=\"border:none; display:inline; padding:0; margin:0;\" /></a>",
                            s.ToString().TrimEnd(','),
                            (byte)ProjectType.BookLink,
                            Path.Combine(Path.Combine(Environment.CurrentDirectory, BookViewer.Properties.Settings.Default.ImagesDirectory), "booklink_yellowicon.png"));

                        sb.Append(hyperlinkBookLink);
                    }

                    var verseAtlasMappings = new List<VerseAtlasMapping>();
                    if (verseVerseAtlasMapping.TryGetValue(item.VerseId, out verseAtlasMappings))
                    {
                        // Atlas entries are joined the same way into a single verseatlasmapping
                        // link.
                        var s = new StringBuilder();

                        foreach (var verseAtlas in verseAtlasMappings)
                        {
                            s.AppendFormat("{0},", verseAtlas.AtlasId);
                        }

                        var hyperlinkAtlas = string.Format(
                            CultureInfo.InvariantCulture,
                            "<a href=\"verseatlasmapping:{0}\" name=\"{1}\"><img vspace=\"0\" src=\"{2}\" width=\"14px\" height=\"14px\" style=\"border:none; display:inline; padding:0; margin:0;\" /></a>",
                            s.ToString().TrimEnd(','),
                            (byte)ProjectType.Atlas,
                            Path.Combine(Path.Combine(Environment.CurrentDirectory, BookViewer.Properties.Settings.Default.ImagesDirectory), "booklink_grayicon.png"));

                        sb.Append(hyperlinkAtlas);
                    }

                    if (!appSettings.EnableWordWrap)
                    {
                        sb.Append("<br>");
                        sb.Append(Environment.NewLine);
                    }

                    literal++;
                    font.Dispose();
                }

                if (!appSettings.EnableWordWrap)
                {
                    sb.Append("</div>");
                }

                sb.Append("</body></html>");

                // ScrollToVerse receives the selected verse number as text, the same value written
                // into the span ids.
                BookHypertextBox.DocumentText = sb.ToString();
                BookHypertextBox.ScrollToVerse(selectedVerseId.ToString(CultureInfo.InvariantCulture));
                smallFont.Dispose();
            }
            catch (NullReferenceException ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void MouseOverTooltip(ProjectType category, string linkInfo, HtmlElementEventArgs e)
        {
            // Builds a tooltip for the hovered icon from the item id that follows the first colon
            // of the href. Ids are parsed as GUIDs, so a malformed id throws, is logged, and no
            // tooltip appears. The tooltip is placed 10 px right of and below the mouse.
            try
            {
                // The split is limited to two parts, so everything after the first colon stays in
                // the id, including the commas of a joined list.
                string[] linkParts = linkInfo.Split(new char[] { ':' }, 2);
                string projectItemId = linkParts[1];

                BookToolTip.Active = true;

                switch (category)
                {
                    case ProjectType.NoteBook:
                        var noteBookId = Guid.Parse(projectItemId);
                        var noteBooks = dal.GetNoteBookItems(noteBookId);
                        if (noteBooks.Count > 0)
                        {
                            var xToolTip = new StringBuilder();

                            xToolTip.Append(string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", noteBooks[0].Title, noteBooks[0].Author));
                            xToolTip.Append(Environment.NewLine);

                            string s;
                            // A notebook tooltip needs the file at PathName and shows nothing when
                            // the file is missing. Only the first 4096 characters are read, as
                            // UTF-16, then stripped of HTML, joined into one line and wrapped at
                            // the tooltip line length.
                            if (File.Exists(noteBooks[0].PathName))
                            {
                                using (StreamReader r = new StreamReader(noteBooks[0].PathName, Encoding.Unicode))
                                {
                                    char[] buffer = new char[4096];
                                    r.ReadBlock(buffer, 0, 4096);
                                    s = new string(buffer);
                                }

                                s = Formatting.RemoveHtml(s);
                                s = s.Replace(Environment.NewLine, " ");
                                s = Formatting.WordWrapText(s, Formatting.TOOLTIP_LINE_LEN);
                                xToolTip.Append(s);
                                xToolTip.Append(Environment.NewLine);

                                BookToolTip.SetToolTip(BookHypertextBox, "Notebook");
                                BookToolTip.ToolTipTitle = "Notebook";
                                BookToolTip.Show(xToolTip.ToString(), BookHypertextBox, e.MousePosition.X + 10, e.MousePosition.Y + 10);
                            }
                        }
                        break;
                    case ProjectType.CrossReference:
                        var crossReferenceId = Guid.Parse(projectItemId);
                        var crossReferences = dal.GetCrossReferenceExtendedItems(false, crossReferenceId);
                        if (crossReferences.Count > 0)
                        {
                            var xToolTip = new StringBuilder();

                            foreach (var xref in crossReferences)
                            {
                                // Each returned cross reference is listed on its own wrapped line.
                                xToolTip.Append(Formatting.WordWrapText(xref.ToString(), Formatting.TOOLTIP_LINE_LEN));
                                xToolTip.Append(Environment.NewLine);
                            }

                            BookToolTip.SetToolTip(BookHypertextBox, "Cross Reference");
                            BookToolTip.ToolTipTitle = "Cross Reference";
                            BookToolTip.Show(xToolTip.ToString(), BookHypertextBox, e.MousePosition.X + 10, e.MousePosition.Y + 10);
                        }

                        break;
                    case ProjectType.BookMark:
                        var bookMarkId = Guid.Parse(projectItemId);
                        var bookMarks = dal.GetBookMarkExtendedItems(bookMarkId);
                        if (bookMarks.Count > 0)
                        {
                            // Breaks the footnote before each "---" and "[†" so these parts start
                            // on new lines, then wraps it. The bookmark's own text is used only
                            // when the wrapped note comes out empty.
                            var s = Formatting.RemoveHtml(bookMarks[0].Footnote).Replace("---", "\n---").Replace("[†", "\n[†");
                            var xToolTip = new StringBuilder();
                            var xNote = Formatting.WordWrapText(s, Formatting.TOOLTIP_LINE_LEN);

                            if (String.IsNullOrEmpty(xNote))
                            {
                                xToolTip.Append(Formatting.WordWrapText(bookMarks[0].ToString(), Formatting.TOOLTIP_LINE_LEN));
                                xToolTip.Append(Environment.NewLine);
                            }

                            xToolTip.Append(xNote);

                            BookToolTip.SetToolTip(BookHypertextBox, "Bookmark");
                            BookToolTip.ToolTipTitle = "Bookmark";
                            BookToolTip.Show(xToolTip.ToString(), BookHypertextBox, e.MousePosition.X + 10, e.MousePosition.Y + 10);
                        }

                        break;
                    case ProjectType.BookLink:
                        {
                            // Each comma-separated id is fetched in turn and listed as an
                            // upper-case title followed by its author.
                            var ids = projectItemId.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                            BookToolTip.SetToolTip(BookHypertextBox, "Image");
                            BookToolTip.ToolTipTitle = "Image";

                            var xToolTip = new StringBuilder();
                            foreach (string id in ids)
                            {
                                var bookLinkId = Guid.Parse(id);
                                var bookLinks = dal.GetBookLinkItems(bookLinkId);

                                xToolTip.Append(bookLinks[0].Title.ToUpper());
                                xToolTip.Append(Environment.NewLine);

                                xToolTip.AppendFormat("by {0}", bookLinks[0].Author);
                                xToolTip.Append(Environment.NewLine);
                            }

                            // TrimEnd removes trailing line-feed characters only.
                            BookToolTip.Show(xToolTip.ToString().TrimEnd('\n'), BookHypertextBox, e.MousePosition.X + 10, e.MousePosition.Y + 10);
                        }

                        break;
                    case ProjectType.Atlas:
                        {
                            var ids = projectItemId.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                            BookToolTip.SetToolTip(BookHypertextBox, "Map");
                            BookToolTip.ToolTipTitle = "Map";

                            var xToolTip = new StringBuilder();
                            foreach (string id in ids)
                            {
                                var atlasId = Guid.Parse(id);
                                var atlases = dal.GetAtlasItems(atlasId);

                                // Ids without a matching atlas row are skipped, not reported.
                                if (atlases.Count > 0)
                                {
                                    xToolTip.Append(atlases[0].Title);
                                    xToolTip.Append(Environment.NewLine);

                                    // Coordinates are shown with seven decimals, and the location
                                    // type by its enum name.
                                    xToolTip.AppendFormat("Lat {0:0.0000000} x  Lng {1:0.0000000} ({2})", atlases[0].Latitude, atlases[0].Longitude, Enum.GetName(typeof(AtlasLocationType), atlases[0].Type));
                                    xToolTip.Append(Environment.NewLine);
                                }
                            }

                            BookToolTip.Show(xToolTip.ToString().TrimEnd('\n'), BookHypertextBox, e.MousePosition.X + 10, e.MousePosition.Y + 10);
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private bool OnClickBodyElement(ProjectType category, string linkInfo)
        {
            // Opens the item behind a clicked icon: a notebook in a document window, a cross
            // reference's target verse in a new verse window, a bookmark in the right-docked pane,
            // and links or atlas entries in a web page or atlas window. Every path returns false,
            // which Body_Click stores in the event's ReturnValue. Parse and lookup errors are
            // logged and nothing opens.
            var returnValue = false;

            try
            {
                string[] linkParts = linkInfo.Split(new char[] { ':' }, 2);
                string projectItemId = linkParts[1];

                switch (category)
                {
                    case ProjectType.NoteBook:
                        var noteBookId = Guid.Parse(projectItemId);

                        var noteBooks = dal.GetNoteBookItems(noteBookId);

                        if (noteBooks.Count > 0)
                        {
                            PanelManager<NoteBookWindow> parent = new PanelManager<NoteBookWindow>(MdiParent, dockPanel);
                            NoteBookWindow noteBookWindow = parent.OpenChildWindow(DockState.Document, true);
                            noteBookWindow.Initialize(noteBooks[0]);
                            noteBookWindow.Activate();
                        }
                        break;
                    case ProjectType.CrossReference:
                        Guid crossReferenceId;

                        if (Guid.TryParse(projectItemId, out crossReferenceId))
                        {
                            var crossReferences = dal.GetCrossReferenceExtendedItems(false, crossReferenceId);
                            // More than one target lets the user choose in a dialog, exactly one
                            // opens directly, and none does nothing. The target verse window opens
                            // at addendum 0.
                            if (crossReferences.Count > 1)
                            {
                                using (var form = new ChooseCrossReferenceDialog(crossReferences.ToList()))
                                {
                                    var result = form.ShowDialog(this);
                                    if (result == DialogResult.OK)
                                    {
                                        var xRef = form.SelectedCrossReference;

                                        PanelManager<VerseWindow> parent = new PanelManager<VerseWindow>(MdiParent, dockPanel);
                                        VerseWindow verseWindow = parent.OpenChildWindow(DockState.Document, false);
                                        verseWindow.GotoVerse(xRef.LibraryId, xRef.BookId, xRef.ChapterId, xRef.VerseId, 0);
                                        verseWindow.Activate();

                                        returnValue = false;
                                    }
                                }
                            }
                            else if (crossReferences.Count == 1)
                            {
                                var xRef = crossReferences[0];

                                PanelManager<VerseWindow> parent = new PanelManager<VerseWindow>(MdiParent, dockPanel);
                                VerseWindow verseWindow = parent.OpenChildWindow(DockState.Document, false);
                                verseWindow.GotoVerse(xRef.LibraryId, xRef.BookId, xRef.ChapterId, xRef.VerseId, 0);
                                verseWindow.Activate();

                                returnValue = false;
                            }
                        }

                        break;
                    case ProjectType.BookMark:
                        Guid bookMarkId;

                        if (Guid.TryParse(projectItemId, out bookMarkId))
                        {
                            PanelManager<BookMarkWindow> parent = new PanelManager<BookMarkWindow>(MdiParent, dockPanel);
                            BookMarkWindow bookMarkWindow = parent.OpenChildWindow(DockState.DockRight, true);
                            // The bookmark pane opens docked right and is asked to show the
                            // clicked bookmark.
                            bookMarkWindow.ShowBookmark(bookMarkId);
                            bookMarkWindow.Activate();
                        }

                        break;
                    case ProjectType.BookLink:
                        var ids = projectItemId.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                        // First() throws when an id has no row, and the catch below logs it, so
                        // one missing id stops every link of that verse from opening.
                        var bookLinks = (from string n in ids
                                    select dal.GetBookLinkItems(Guid.Parse(n)).First()).ToList();

                        // As with cross references, two or more links go through a chooser and a
                        // single one opens directly.
                        if (bookLinks.Count > 1)
                        {
                            using (var form = new ChooseBookLinkDialog(bookLinks))
                            {
                                var result = form.ShowDialog();
                                if (result == DialogResult.OK)
                                {
                                    PanelManager<WebPageWindow> parentImage = new PanelManager<WebPageWindow>(MdiParent, dockPanel);
                                    WebPageWindow webPageWindow = parentImage.OpenChildWindow(DockState.Document, true);
                                    webPageWindow.SetPageImage(form.BookLink);
                                    webPageWindow.Activate();
                                }
                            }
                        }
                        else if (bookLinks.Count == 1)
                        {
                            PanelManager<WebPageWindow> parentImage = new PanelManager<WebPageWindow>(MdiParent, dockPanel);
                            WebPageWindow webPageWindow = parentImage.OpenChildWindow(DockState.Document, true);
                            webPageWindow.SetPageImage(bookLinks[0]);
                            webPageWindow.Activate();
                        }

                        break;
                    case ProjectType.Atlas:
                        var atlasIds = projectItemId.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        var atlases = (from string n in atlasIds
                                    select dal.GetAtlasItems(Guid.Parse(n)).First()).ToList();

                        // Atlas entries always go through the chooser, even when only one is
                        // listed.
                        using (var form = new ChooseAtlasDialog(atlases))
                        {
                            var result = form.ShowDialog();
                            if (result == DialogResult.OK)
                            {
                                PanelManager<AtlasWindow> parentAtlas = new PanelManager<AtlasWindow>(MdiParent, dockPanel);
                                AtlasWindow atlasWindow = parentAtlas.OpenChildWindow(DockState.Document, true);
                                atlasWindow.GoToAtlas(form.Atlas);
                                atlasWindow.Activate();
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }

            return returnValue;
        }

        private void LibraryComboBox_CheckChanged(object sender, ItemCheckEventArgs e)
        {
            // Mirrors each library's check state in the SavedCollectionFlags bit mask, with bit i
            // for item i, so checking item 3 sets the value 8 and unchecking it clears it.
            // Math.Pow gives a double that Convert.ToInt32 rounds; an index of 31 or more
            // overflows Int32 and throws.
            if (e.NewValue == CheckState.Unchecked)
            {
                appSettings.SavedCollectionFlags &= ~(Convert.ToInt32(Math.Pow(2.0d, Convert.ToDouble(e.Index))));
            }
            else if (e.NewValue == CheckState.Checked)
            {
                appSettings.SavedCollectionFlags |= Convert.ToInt32(Math.Pow(2.0d, Convert.ToDouble(e.Index)));

                // Only allow one to be checked at a time.
                int middle = LibraryComboBox.Items.Count / 2;
                // The item list is split at its midpoint, and checking an item in one half
                // unchecks every item of the other half and clears their bits. With six items the
                // midpoint is 3, so checking item 1 unchecks items 3 to 5, while checking item 4
                // unchecks items 0 to 2. Items in the same half can stay checked together.
                if (e.Index < middle)
                {
                    for (int i = middle; i < LibraryComboBox.Items.Count; i++)
                    {
                        if (i < LibraryComboBox.Items.Count)
                        {
                            LibraryComboBox.SetItemChecked(i, false);
                            appSettings.SavedCollectionFlags &= ~(Convert.ToInt32(Math.Pow(2.0d, Convert.ToDouble(i))));
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < middle; i++)
                    {
                        if (i < LibraryComboBox.Items.Count)
                        {
                            LibraryComboBox.SetItemChecked(i, false);
                            appSettings.SavedCollectionFlags &= ~(Convert.ToInt32(Math.Pow(2.0d, Convert.ToDouble(i))));
                        }
                    }
                }
            }
        }

        private void LibraryComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Closing any drop-down cascades downwards: the library handler rebuilds the libraries
            // and calls the book handler, which calls the chapter handler, which calls the verse
            // handler, which redraws. Every list below the changed one is refreshed from the new
            // selection.
            try
            {
                var lib = LibraryComboBox.CheckedItems[0] as Library;
                var bk = BookComboBox.SelectedItem as Book;

                // Restores the checks the user just set, since InitializeLibraryList snapshots
                // them before it clears the items.
                InitializeLibraryList();
                BookComboBox_DropDownClosed(sender, e);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        /// <summary>
        /// Fill Verse, Chapter and Book lists.
        /// </summary>
        private void BookComboBox_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                InitializeBookList();
                ChapterComboBox_DropDownClosed(sender, e);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        /// <summary>
        /// Fill Verse and Chapter lists.
        /// </summary>
        private void ChapterComboBox_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                InitializeChapterList();
                VerseComboBox_DropDownClosed(sender, e);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void VerseComboBox_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                // Ends the cascade. After the verse list is rebuilt, UpdateScriptureWindow resizes
                // the boxes and redraws through GotoVerse.
                InitializeVerseList();
                UpdateScriptureWindow();
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        /// <summary>
        /// Let the user pick a book file.
        /// </summary>
        private void BookLoadButton_Click(object sender, EventArgs e)
        {
            using (var openFile = new OpenFileDialog())
            {
                openFile.InitialDirectory = Environment.CurrentDirectory;
                openFile.Filter = "Text Files (*.xml)|*.xml|All Files (*.*)|*.*";
                if (openFile.ShowDialog(this) == DialogResult.OK)
                {
                    var fileName = openFile.FileName;
                }
            }
        }

        /// <summary>
        /// Save book from browser to an HTML file.
        /// </summary>
        private void BookSaveButton_Click(object sender, EventArgs e)
        {
            using (var saveFile = new SaveFileDialog())
            {
                saveFile.InitialDirectory = Environment.CurrentDirectory;
                saveFile.Filter = "HTML Files (*.htm)|*.htm|All Files (*.*)|*.*";                
                saveFile.DefaultExt = ".htm";
                saveFile.AddExtension = true;
                saveFile.OverwritePrompt = true;
                saveFile.RestoreDirectory = true;
                saveFile.ShowHelp = true;
                saveFile.ValidateNames = true; 
                saveFile.Title = "Save to file.";

                if (saveFile.ShowDialog(this) == DialogResult.OK)
                {
                    var fileName = saveFile.FileName;
                    // Writes the HTML now in the box, as generated by DisplayChapter, in UTF-16.
                    // The dialog adds .htm when missing and prompts before replacing a file; this
                    // handler does not catch write errors.
                    File.WriteAllText(fileName, this.BookHypertextBox.DocumentText, Encoding.Unicode);
                }
            }
        }

        private void BookPageSetupDialog_Click(object sender, EventArgs e)
        {
            BookPageSetupDialog.ShowDialog(this);
        }

        private void BookPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The printed output comes from the box's own Print call. The print, page-setup and
            // preview dialogs share BookPrintDocument as set in InitializeComponent.
            this.BookHypertextBox.Print();
        }

        private void BookPrintButton_Click(object sender, EventArgs e)
        {
            // The dialog only decides whether to print; the box prints its document itself.
            if (BookPrintDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.BookHypertextBox.Print();
            }
        }

        private void BookPrintPreviewButton_Click(object sender, EventArgs e)
        {
            this.BookHypertextBox.PrintPreview();
        }

        private void AddCrossReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Book and chapter come from the drop-downs, while library and verse come from the
            // clicked span's lid and id. These sit on the element's parent when the verse text was
            // clicked, and on its grandparent when the click hit the verse number's inner span.
            HtmlElement element = this.BookHypertextBox.Document.GetElementFromPoint(this.mouseRighClickPosition);
            IViewState viewState = this.GetSourceContext();
            string library = element.Parent.GetAttribute("lid");
            string verse = element.Parent.GetAttribute("id");

            if (String.IsNullOrEmpty(library) || String.IsNullOrEmpty(verse))
            {
                if (null == element.Parent.Parent)
                {
                    return;
                }

                library = element.Parent.Parent.GetAttribute("lid");
                verse = element.Parent.Parent.GetAttribute("id");
            }

            // Clicks outside any verse span, such as on an icon or empty space, end here with a
            // warning and no dialog.
            if (String.IsNullOrEmpty(library) || String.IsNullOrEmpty(verse))
            {
                log.Write(Log.MsgType.WARN, "Parameter is null for verse id.");
                return;
            }

            viewState.LibraryId = Convert.ToByte(library, CultureInfo.InvariantCulture);
            viewState.VerseId = Convert.ToByte(verse, CultureInfo.InvariantCulture);

            using (var dialog = new CreateCrossReferenceDialog(viewState))
            {
                DialogResult result = dialog.ShowDialog(this);
                if (DialogResult.OK == result)
                {
                    PanelManager<CrossReferenceWindow> parent = new PanelManager<CrossReferenceWindow>(MdiParent, dockPanel);
                    CrossReferenceWindow crossReferenceWindow = parent.OpenChildWindow(DockState.DockRight, true);
                    crossReferenceWindow.AddCrossReference(dialog.Source, dialog.Target);
                    crossReferenceWindow.Activate();
                }
            }
        }

        private void AddBookMarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same verse lookup as the cross-reference handler. On OK the new bookmark is added to
            // the right-docked bookmark pane.
            HtmlElement element = this.BookHypertextBox.Document.GetElementFromPoint(this.mouseRighClickPosition);
            IViewState viewState = this.GetSourceContext();
            var library = element.Parent.GetAttribute("lid");
            string verse = element.Parent.GetAttribute("id");

            if (String.IsNullOrEmpty(library) || String.IsNullOrEmpty(verse))
            {
                if (null == element.Parent.Parent)
                {
                    return;
                }

                library = element.Parent.Parent.GetAttribute("lid");
                verse = element.Parent.Parent.GetAttribute("id");
            }

            if (String.IsNullOrEmpty(library) || String.IsNullOrEmpty(verse))
            {
                log.Write(Log.MsgType.WARN, "Parameter is null for verse id.");
                return;
            }

            viewState.LibraryId = Convert.ToByte(library, CultureInfo.InvariantCulture);
            viewState.VerseId = Convert.ToByte(verse, CultureInfo.InvariantCulture);

            using (var dialog = new CreateBookMarkDialog(viewState))
            {
                DialogResult result = dialog.ShowDialog(this);
                if (DialogResult.OK == result)
                {
                    PanelManager<BookMarkWindow> parent = new PanelManager<BookMarkWindow>(MdiParent, dockPanel);
                    BookMarkWindow bookMarkWindow = parent.OpenChildWindow(DockState.DockRight, true);
                    bookMarkWindow.AddBookmark(dialog.SelectedBookMark);
                }
            }
        }

        private void SearchWordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Searches for the text currently selected in the document; an empty selection opens
            // nothing. The second argument to OpenChildWindow is true when the advanced search
            // pane is shown or searching in a new window is off.
            if (this.BookHypertextBox.Document != null)
            {
                IHTMLDocument2 doc = this.BookHypertextBox.Document.DomDocument as IHTMLDocument2;
                IHTMLSelectionObject selection = doc.selection;
                if (selection != null)
                {
                    IHTMLTxtRange txtRange = selection.createRange() as IHTMLTxtRange;
                    if (!string.IsNullOrEmpty(txtRange.text))
                    {
                        PanelManager<SearchWindow> parent = new PanelManager<SearchWindow>(MdiParent, dockPanel);
                        SearchWindow searchWindow = parent.OpenChildWindow(DockState.DockBottom, appSettings.ShowAdvancedSearchPane || !appSettings.SearchInNewWindow);
                        searchWindow.Word = txtRange.text;
                        searchWindow.ExecuteSearch();
                        searchWindow.Activate();
                    }
                }
            }
        }

        private void SyncChildrenButton_Click(object sender, EventArgs e)
        {
            // Toggles only this window's flag. A window both pushes and receives scroll positions
            // only while its own flag is on.
            isScrollSynchronized = !isScrollSynchronized;
            if (isScrollSynchronized)
            {
                this.buttonSynchronizeWindows.Image = this.imageListControls.Images[1];
            }
            else
            {
                this.buttonSynchronizeWindows.Image = this.imageListControls.Images[0];
            }
        }

        private void BookHypertextBox_Scroll(object sender, ScrollEventArgs e)
        {
            // Copies this box's scroll top to every other synchronized verse window, but only
            // while this box has focus, so a window receiving a position does not forward it.
            if (BookHypertextBox.ContainsFocus)
            {
                if (isScrollSynchronized)
                {
                    // Under system MDI the windows are found among this form's MDI children;
                    // otherwise they come from all contents of the dock panel, filtered to
                    // VerseWindow. Comparing box handles skips this window itself.
                    if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
                    {
                        foreach (Form childForm in this.MdiChildren)
                        {
                            if (childForm.GetType() == typeof(VerseWindow))
                            {
                                VerseWindow verseWindow = childForm as VerseWindow;
                                IntPtr parentHandle = this.BookHypertextBox.Handle;
                                if (!parentHandle.Equals(verseWindow.BookHypertextBox.Handle) && verseWindow.IsScrollSynchronized)
                                {
                                    verseWindow.BookHypertextBox.Document.Body.ScrollTop = this.BookHypertextBox.Document.Body.ScrollTop;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (IDockContent content in dockPanel.Contents)
                        {
                            Form childForm = content.DockHandler.Form;
                            if (childForm.GetType() == typeof(VerseWindow))
                            {
                                VerseWindow verseWindow = childForm as VerseWindow;
                                if (!this.BookHypertextBox.Handle.Equals(verseWindow.BookHypertextBox.Handle) && verseWindow.IsScrollSynchronized)
                                {
                                    verseWindow.BookHypertextBox.Document.Body.ScrollTop = this.BookHypertextBox.Document.Body.ScrollTop;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void BookHypertextBox_MouseDown(object sender, HtmlElementEventArgs e)
        {
            // On a right press, the position is saved for the context menu. If nothing is
            // selected, the verse under the cursor is looked up and its text selected, so Copy,
            // Search and Dictionary Lookup act on that verse. An existing selection is left alone.
            if (e.MouseButtonsPressed == MouseButtons.Right)
            {
                this.mouseRighClickPosition = e.ClientMousePosition;
                IHTMLDocument2 doc = this.BookHypertextBox.Document.DomDocument as IHTMLDocument2;
                if (doc != null && doc.selection.type.ToUpperInvariant() == "NONE")
                {
                    HtmlElement element = this.BookHypertextBox.Document.GetElementFromPoint(this.mouseRighClickPosition);
                    IViewState viewState = this.GetSourceContext();
                    string library = element.Parent.GetAttribute("lid");
                    string verse = element.Parent.GetAttribute("id");

                    if (String.IsNullOrEmpty(library) || String.IsNullOrEmpty(verse))
                    {
                        if (null == element.Parent.Parent)
                        {
                            return;
                        }

                        library = element.Parent.Parent.GetAttribute("lid");
                        verse = element.Parent.Parent.GetAttribute("id");
                    }

                    if (String.IsNullOrEmpty(library) || String.IsNullOrEmpty(verse))
                    {
                        log.Write(Log.MsgType.WARN, "Parameter is null for verse id.");
                        return;
                    }

                    viewState.LibraryId = Convert.ToByte(library, CultureInfo.InvariantCulture);
                    viewState.VerseId = Convert.ToByte(verse, CultureInfo.InvariantCulture);
                    // Book, chapter and addendum come from the drop-downs; library and verse come
                    // from the clicked span.
                    var verseData = dal.GetVerseExtendedItems(viewState.LibraryId, viewState.BookId, viewState.ChapterId, viewState.VerseId, viewState.Addendum);
                    if (verseData.Count > 0)
                    {
                        this.BookHypertextBox.SelectVerseRightClick(verseData[0].Text);
                    }
                }
            }
        }

        private void BookRefreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateScriptureWindow();
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void Body_Click(object sender, HtmlElementEventArgs e)
        {
            // Handles two kinds of link. An http link with target _blank opens through the shell.
            // An icon link, the clicked image's parent anchor with one of the five item schemes,
            // is dispatched by its name attribute, which holds the ProjectType number written by
            // DisplayChapter. Any click hides the tooltip first.
            var element = BookHypertextBox.Document.GetElementFromPoint(e.ClientMousePosition);
            BookToolTip.Active = false;

            if (element != null)
            {
                if (element.TagName != null && element.TagName == "A")
                {
                    string href = element.GetAttribute("href");
                    string target = element.GetAttribute("target");

                    if (href != null)
                    {
                        // "http:" is matched anywhere in the href, and links without a _blank
                        // target are not handled here.
                        if (href.Contains("http:"))
                        {
                            if (target != null)
                            {
                                if (String.Compare(target, "_blank", true) == 0)
                                {
                                    using (Process webProcess = new Process())
                                    {
                                        // UseShellExecute lets the system open the URL with its
                                        // registered handler. Disposing the Process object right
                                        // after Start does not end the launched program.
                                        webProcess.StartInfo.FileName = href;
                                        webProcess.StartInfo.UseShellExecute = true;
                                        webProcess.StartInfo.RedirectStandardOutput = false;
                                        webProcess.Start();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (element != null)
            {
                if (element.Parent != null)
                {
                    if (element.Parent.TagName != null)
                    {
                        if (element.Parent.TagName == "A")
                        {
                            string href = element.Parent.GetAttribute("href");
                            if (href != null)
                            {
                                if (href.Contains("notebook:") || href.Contains("bookmark:") || href.Contains("crossreference:") || href.Contains("booklink:") || href.Contains("verseatlasmapping:"))
                                {
                                    byte projectNumber = Convert.ToByte(element.Parent.Name, CultureInfo.InvariantCulture);
                                    ProjectType category = (ProjectType)projectNumber;

                                    // The href is URL-unescaped before the id is split off it.
                                    e.ReturnValue = OnClickBodyElement(category, Uri.UnescapeDataString(href));
                                }
                            }
                        }
                    }
                }
            }
        }

        private void Mouse_Over(object sender, HtmlElementEventArgs e)
        {
            // Shows the item tooltip while the pointer is over an icon link, and hides it when
            // there is no element or no parent. Hrefs containing "www" or a dot are skipped, which
            // keeps web links out; the GUID ids of item links contain neither.
            var element = BookHypertextBox.Document.GetElementFromPoint(e.ClientMousePosition);

            if (element != null)
            {
                if (element.Parent != null)
                {
                    if (element.Parent.TagName != null)
                    {
                        if (element.Parent.TagName == "A")
                        {
                            string href = element.Parent.GetAttribute("href");
                            if (href != null)
                            {
                                if (href.Contains("www") || href.Contains("."))
                                {
                                    return;
                                }

                                if (href != null)
                                {
                                    if (href.Contains("notebook:") || href.Contains("bookmark:") || href.Contains("crossreference:") || href.Contains("booklink:") || href.Contains("verseatlasmapping:"))
                                    {
                                        byte projectNumber = Convert.ToByte(element.Parent.Name, CultureInfo.InvariantCulture);
                                        ProjectType category = (ProjectType)projectNumber;

                                        this.MouseOverTooltip(category, Uri.UnescapeDataString(href), e);
                                        e.ReturnValue = false;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    this.BookToolTip.Active = false;
                }
            }
            else
            {
                this.BookToolTip.Active = false;
            }
        }

        private void SyncTimer_Tick(object sender, EventArgs e)
        {
            // Runs on each timer tick. When this window has focus, it asks each synchronized verse
            // window that also has focus to push its scroll top to the others.
            if (ContainsFocus)
            {
                if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
                {
                    foreach (Form childForm in this.MdiChildren)
                    {
                        if (childForm.GetType() == typeof(VerseWindow))
                        {
                            VerseWindow verseWindow = childForm as VerseWindow;
                            if (verseWindow.IsScrollSynchronized && verseWindow.ContainsFocus)
                            {
                                verseWindow.SynchronizeScrollUpdate();
                            }
                        }
                    }
                }
                else
                {
                    foreach (IDockContent content in dockPanel.Contents)
                    {
                        Form childForm = content.DockHandler.Form;
                        if (childForm.GetType() == typeof(VerseWindow))
                        {
                            VerseWindow verseWindow = childForm as VerseWindow;
                            if (verseWindow.IsScrollSynchronized && verseWindow.ContainsFocus)
                            {
                                verseWindow.SynchronizeScrollUpdate();
                            }
                        }
                    }
                }
            }
        }

        private void BookForm_ParentChanged(object sender, EventArgs e)
        {
            // The dock panel and the culture callback become available only once the window has a
            // ParentWindow as parent form. Until then dockPanel is null, so the scroll-sync and
            // child-window code that reads it depends on this having run.
            this.parentApp = this.DockHandler.Form.ParentForm as ParentWindow;
            if (parentApp != null)
            {
                this.dockPanel = this.parentApp.dockPanel;

                // Register callbacks
                this.parentApp.AddCultureRefreshCallback(this.OnCultureRefreshCallback);
            }
        }

        #region Context menu strip callback methods

        private void CopyTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BookHypertextBox.Copy();
        }

        private void LexiconLookupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Looks up the selected text in the lexicon window docked at the bottom; an empty
            // selection does nothing.
            if (this.BookHypertextBox.Document != null)
            {
                IHTMLDocument2 doc = this.BookHypertextBox.Document.DomDocument as IHTMLDocument2;
                IHTMLSelectionObject selection = doc.selection;
                if (selection != null)
                {
                    IHTMLTxtRange txtRange = selection.createRange() as IHTMLTxtRange;
                    if (!string.IsNullOrEmpty(txtRange.text))
                    {
                        PanelManager<LexiconWindow> parent = new PanelManager<LexiconWindow>(MdiParent, dockPanel);
                        LexiconWindow lexiconWindow = parent.OpenChildWindow(DockState.DockBottom, true);
                        lexiconWindow.Word = txtRange.text;
                        lexiconWindow.ExecuteSearch();
                        lexiconWindow.Activate();
                    }
                }
            }
        }

        #endregion

        #region Toolstrip callback methods

        private void NextVerseButton_Click(object sender, EventArgs e)
        {
            try
            {
                // On the last verse this moves to the next chapter. With nothing selected (index
                // -1), the index goes to 0, the first entry.
                if (VerseComboBox.SelectedIndex < VerseComboBox.Items.Count - 1)
                {
                    if (VerseComboBox.SelectedIndex <= -1)
                    {
                        VerseComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        VerseComboBox.SelectedIndex += 1;
                    }

                    // SelectedIndex is moved first; UpdateScriptureWindow then reads the new
                    // selection back through GetSourceContext.
                    UpdateScriptureWindow();
                }
                else
                {
                    // The verse number carries into the new chapter. GotoVerse reselects it there
                    // and falls back to index 0 when the chapter is shorter.
                    NextChapterButton_Click(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void PreviousVerseButton_Click(object sender, EventArgs e)
        {
            try
            {
                // At verse index 0 this moves to the previous chapter, and the verse list still
                // selects its first entry. From verse 1 of chapter 3, for example, chapter 2 opens
                // at verse 1 rather than at its last verse.
                if (VerseComboBox.SelectedIndex > 0)
                {
                    VerseComboBox.SelectedIndex -= 1;
                    UpdateScriptureWindow();
                }
                else
                {
                    PreviousChapterButton_Click(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void PreviousChapterButton_Click(object sender, EventArgs e)
        {
            try
            {
                // From the first chapter this moves to the previous book. The chapter list still
                // selects its first entry, so that book opens at chapter 1.
                if (ChapterComboBox.SelectedIndex > 0)
                {
                    ChapterComboBox.SelectedIndex -= 1;
                    UpdateScriptureWindow();
                }
                else
                {
                    PreviousBookButton_Click(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void NextChapterButton_Click(object sender, EventArgs e)
        {
            try
            {
                // On the last chapter this moves to the next book.
                if (ChapterComboBox.SelectedIndex < ChapterComboBox.Items.Count - 1)
                {
                    if (ChapterComboBox.SelectedIndex <= -1)
                    {
                        ChapterComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        ChapterComboBox.SelectedIndex += 1;
                    }

                    UpdateScriptureWindow();
                }
                else
                {
                    NextBookButton_Click(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void NextBookButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The new book opens at its first chapter; the verse number carries over.
                if (BookComboBox.SelectedIndex < BookComboBox.Items.Count - 1)
                {
                    // At the last book the condition fails and the click does nothing.
                    // PreviousBookButton_Click likewise stops at the first book.
                    if (BookComboBox.SelectedIndex <= -1)
                    {
                        BookComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        BookComboBox.SelectedIndex += 1;
                    }

                    ChapterComboBox.SelectedIndex = 0;

                    UpdateScriptureWindow();
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        private void PreviousBookButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (BookComboBox.SelectedIndex > 0)
                {
                    BookComboBox.SelectedIndex -= 1;
                    UpdateScriptureWindow();
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        #endregion Toolstrip callback methods

        private void BookForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unregisters the settings and culture callbacks added in the constructor and in
            // BookForm_ParentChanged, so the shared objects stop calling into a closed window.
            this.appSettings.RemoveRefreshCallback(this.RefreshData);
            if (this.parentApp != null)
            {
                parentApp.RemoveCultureRefreshCallback(this.OnCultureRefreshCallback);
            }
        }

        private void BookHypertextBox_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tooltip when the pointer leaves the box; BookHypertextBox_Leave does the
            // same when focus leaves.
            this.BookToolTip.Active = false;
        }

        private void BookHypertextBox_Leave(object sender, EventArgs e)
        {
            this.BookToolTip.Active = false;
        }

        private void toggleWordWrapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the shared word-wrap setting, which every window reads on its next redraw;
            // only this window is redrawn now.
            this.appSettings.EnableWordWrap = !this.appSettings.EnableWordWrap;
            RefreshData(RefreshWindowType.DocumentViewer);
        }

        private void SearchInDocumentToolStripButton_Click(object sender, EventArgs e)
        {
            // The find dialog searches the box's text (a keystroke sent by SendKeys does not reach
            // the box under Mono).
            this.BookHypertextBox.Focus();
            using (SearchPageDialog searchPageDialog = new SearchPageDialog(this.BookHypertextBox))
            {
                searchPageDialog.ShowDialog(this);
            }
        }

        public void OnCultureRefreshCallback(string culture)
        {
            // Called once from the constructor with the current UI culture name, and again by the
            // parent window whenever the language changes.
            try
            {
                // Sets both the UI culture and the formatting culture of the calling thread, which
                // also changes number formatting elsewhere in this window, such as the map
                // tooltip. The title is reset to the generic window title. The formatting culture
                // is the specific one of the language ("en" gives en-US): under Mono a neutral one
                // makes the PageSetupDialog of the next verse window throw.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture);

                // Each text is looked up by resource key in the UI culture just set.
                this.contextAddBookMark.Text = this.resourceManager.GetString("ContextAddBookMark");
                this.contextAddCrossReference.Text = this.resourceManager.GetString("ContextAddCrossReference");
                this.contextSearchScripture.Text = this.resourceManager.GetString("ContextSearchScripture");
                this.contextLexiconLookup.Text = this.resourceManager.GetString("ContextLexiconLookup");
                this.contextCopy.Text = this.resourceManager.GetString("ContextCopySelectedText");
                this.contextWordWrap.Text = this.resourceManager.GetString("ContextToggleWordWrap");

                this.buttonSynchronizeWindows.Text = this.resourceManager.GetString("VerseWindowSynchronizeBooks");
                this.buttonSearchInDocument.Text = this.resourceManager.GetString("VerseWindowSearchOnPage");
                this.buttonSaveChapter.Text = this.resourceManager.GetString("VerseWindowSaveChapter");
                this.buttonRefresh.Text = this.resourceManager.GetString("VerseWindowRefresh");
                this.buttonPreviousChapter.Text = this.resourceManager.GetString("VerseWindowPreviousChapter");
                this.buttonNextChapter.Text = this.resourceManager.GetString("VerseWindowNextChapter");
                this.buttonPreviousVerse.Text = this.resourceManager.GetString("VerseWindowPreviousVerse");
                this.buttonNextVerse.Text = this.resourceManager.GetString("VerseWindowNextVerse");
                this.buttonPrintPreview.Text = this.resourceManager.GetString("VerseWindowPrintPreview");
                this.buttonPrint.Text = this.resourceManager.GetString("VerseWindowPrint");

                this.TabText = this.resourceManager.GetString("VerseWindowTitle");
                this.Text = this.TabText;
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components, including the timer, tooltip, image lists and
            // context menu, before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout. It creates the toolbar, context menu, hypertext box, printing
        /// objects, image lists, timer and tooltip, and wires their events to the handlers above.
        /// The timer starts enabled with a 10 ms interval. imageListControls holds the
        /// unsynchronized icon at index 0 and the synchronized one at index 1. The box's
        /// document-level mouse events are hooked later, in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerseWindow));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.BookHypertextBox = new Evvelia.Presentation.Controls.HypertextBox();
            this.bookFormContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextAddBookMark = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAddCrossReference = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSearchScripture = new System.Windows.Forms.ToolStripMenuItem();
            this.contextLexiconLookup = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextWordWrap = new System.Windows.Forms.ToolStripMenuItem();
            this.BookToolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonSynchronizeWindows = new System.Windows.Forms.ToolStripButton();
            this.buttonSearchInDocument = new System.Windows.Forms.ToolStripButton();
            this.buttonSaveChapter = new System.Windows.Forms.ToolStripButton();
            this.buttonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.LibraryComboBox = new Evvelia.Presentation.Controls.CheckComboBoxToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.BookComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonPreviousChapter = new System.Windows.Forms.ToolStripButton();
            this.ChapterComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.buttonNextChapter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonPreviousVerse = new System.Windows.Forms.ToolStripButton();
            this.VerseComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.buttonNextVerse = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.buttonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.BookPrintDialog = new System.Windows.Forms.PrintDialog();
            this.BookPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.BookPageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.BookPrintPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.imageListControls = new System.Windows.Forms.ImageList(this.components);
            this.imageListTextIcons = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.BookToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.bookFormContextMenuStrip.SuspendLayout();
            this.BookToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.BookHypertextBox);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(864, 296);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(864, 322);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.BookToolStrip);
            // 
            // BookHypertextBox
            // 
            this.BookHypertextBox.AllowNavigation = true;
            this.BookHypertextBox.AutoScroll = true;
            this.BookHypertextBox.BodyHtml = null;
            this.BookHypertextBox.BodyText = null;
            this.BookHypertextBox.ContextMenuStrip = this.bookFormContextMenuStrip;
            this.BookHypertextBox.CustomContextMenu = null;
            this.BookHypertextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BookHypertextBox.DocumentText = "<HTML><HEAD></HEAD>\r\n<BODY></BODY></HTML>";
            this.BookHypertextBox.DrawRightToLeft = false;
            this.BookHypertextBox.EditMode = false;
            this.BookHypertextBox.EditorBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.BookHypertextBox.EditorForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.BookHypertextBox.FontName = null;
            this.BookHypertextBox.FontSize = Evvelia.Presentation.Controls.FontSize.NA;
            this.BookHypertextBox.HyperScrollEnabled = true;
            this.BookHypertextBox.Location = new System.Drawing.Point(0, 0);
            this.BookHypertextBox.Name = "BookHypertextBox";
            this.BookHypertextBox.Size = new System.Drawing.Size(864, 296);
            this.BookHypertextBox.TabIndex = 2;
            this.BookHypertextBox.WordWrap = false;
            this.BookHypertextBox.Scroll += new System.Windows.Forms.ScrollEventHandler(this.BookHypertextBox_Scroll);
            this.BookHypertextBox.Leave += new System.EventHandler(this.BookHypertextBox_Leave);
            this.BookHypertextBox.MouseLeave += new System.EventHandler(this.BookHypertextBox_MouseLeave);
            // 
            // bookFormContextMenuStrip
            // 
            this.bookFormContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextAddBookMark,
            this.contextAddCrossReference,
            this.contextSearchScripture,
            this.contextLexiconLookup,
            this.contextCopy,
            this.contextWordWrap});
            this.bookFormContextMenuStrip.Name = "bookFormContextMenuStrip";
            this.bookFormContextMenuStrip.Size = new System.Drawing.Size(184, 158);
            // 
            // contextAddBookMark
            // 
            this.contextAddBookMark.Image = global::BookViewer.Properties.Resources.bookmark;
            this.contextAddBookMark.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextAddBookMark.Name = "contextAddBookMark";
            this.contextAddBookMark.Size = new System.Drawing.Size(183, 22);
            this.contextAddBookMark.Text = "Add Bookmark";
            this.contextAddBookMark.Click += new System.EventHandler(this.AddBookMarkToolStripMenuItem_Click);
            // 
            // contextAddCrossReference
            // 
            this.contextAddCrossReference.Image = global::BookViewer.Properties.Resources.crossreference;
            this.contextAddCrossReference.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.contextAddCrossReference.Name = "contextAddCrossReference";
            this.contextAddCrossReference.Size = new System.Drawing.Size(183, 22);
            this.contextAddCrossReference.Text = "Add Cross Reference";
            this.contextAddCrossReference.Click += new System.EventHandler(this.AddCrossReferenceToolStripMenuItem_Click);
            // 
            // contextSearchScripture
            // 
            this.contextSearchScripture.Image = global::BookViewer.Properties.Resources.search;
            this.contextSearchScripture.ImageTransparentColor = System.Drawing.Color.Black;
            this.contextSearchScripture.Name = "contextSearchScripture";
            this.contextSearchScripture.Size = new System.Drawing.Size(183, 22);
            this.contextSearchScripture.Text = "Search Scripture";
            this.contextSearchScripture.Click += new System.EventHandler(this.SearchWordToolStripMenuItem_Click);
            // 
            // contextLexiconLookup
            // 
            this.contextLexiconLookup.Image = global::BookViewer.Properties.Resources.TextboxHS;
            this.contextLexiconLookup.Name = "contextLexiconLookup";
            this.contextLexiconLookup.Size = new System.Drawing.Size(183, 22);
            this.contextLexiconLookup.Text = "Dictionary Lookup";
            this.contextLexiconLookup.Click += new System.EventHandler(this.LexiconLookupToolStripMenuItem_Click);
            // 
            // contextCopy
            // 
            this.contextCopy.Image = global::BookViewer.Properties.Resources.CopyHS;
            this.contextCopy.Name = "contextCopy";
            this.contextCopy.Size = new System.Drawing.Size(183, 22);
            this.contextCopy.Text = "&Copy Selected Text";
            this.contextCopy.Click += new System.EventHandler(this.CopyTextToolStripMenuItem_Click);
            // 
            // contextWordWrap
            // 
            this.contextWordWrap.Image = global::BookViewer.Properties.Resources.PageWidthHS;
            this.contextWordWrap.Name = "contextWordWrap";
            this.contextWordWrap.Size = new System.Drawing.Size(183, 22);
            this.contextWordWrap.Text = "&Toggle Word Wrap";
            this.contextWordWrap.Click += new System.EventHandler(this.toggleWordWrapToolStripMenuItem_Click);
            // 
            // BookToolStrip
            // 
            this.BookToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.BookToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonSynchronizeWindows,
            this.buttonSearchInDocument,
            this.buttonSaveChapter,
            this.buttonRefresh,
            this.toolStripSeparator6,
            this.LibraryComboBox,
            this.toolStripSeparator1,
            this.BookComboBox,
            this.toolStripSeparator5,
            this.buttonPreviousChapter,
            this.ChapterComboBox,
            this.buttonNextChapter,
            this.toolStripSeparator2,
            this.buttonPreviousVerse,
            this.VerseComboBox,
            this.buttonNextVerse,
            this.toolStripSeparator7,
            this.buttonPrintPreview,
            this.buttonPrint,
            this.toolStripSeparator4});
            this.BookToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.BookToolStrip.Location = new System.Drawing.Point(0, 0);
            this.BookToolStrip.Name = "BookToolStrip";
            this.BookToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.BookToolStrip.Size = new System.Drawing.Size(864, 26);
            this.BookToolStrip.Stretch = true;
            this.BookToolStrip.TabIndex = 0;
            // 
            // buttonSynchronizeWindows
            // 
            this.buttonSynchronizeWindows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSynchronizeWindows.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSynchronizeWindows.Name = "buttonSynchronizeWindows";
            this.buttonSynchronizeWindows.Size = new System.Drawing.Size(23, 23);
            this.buttonSynchronizeWindows.Text = "Synchronize Books";
            this.buttonSynchronizeWindows.Click += new System.EventHandler(this.SyncChildrenButton_Click);
            // 
            // buttonSearchInDocument
            // 
            this.buttonSearchInDocument.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSearchInDocument.Image = global::BookViewer.Properties.Resources.FindHS;
            this.buttonSearchInDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSearchInDocument.Name = "buttonSearchInDocument";
            this.buttonSearchInDocument.Size = new System.Drawing.Size(23, 23);
            this.buttonSearchInDocument.Text = "Search on Page";
            this.buttonSearchInDocument.Click += new System.EventHandler(this.SearchInDocumentToolStripButton_Click);
            // 
            // buttonSaveChapter
            // 
            this.buttonSaveChapter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSaveChapter.Image = global::BookViewer.Properties.Resources.SaveAsWebPageHS;
            this.buttonSaveChapter.ImageTransparentColor = System.Drawing.Color.Black;
            this.buttonSaveChapter.Name = "buttonSaveChapter";
            this.buttonSaveChapter.Size = new System.Drawing.Size(23, 23);
            this.buttonSaveChapter.Text = "Save";
            this.buttonSaveChapter.Click += new System.EventHandler(this.BookSaveButton_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
            this.buttonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(23, 23);
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.Click += new System.EventHandler(this.BookRefreshButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 26);
            // 
            // LibraryComboBox
            // 
            this.LibraryComboBox.CheckOnClick = true;
            this.LibraryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.LibraryComboBox.DropDownHeight = 1;
            this.LibraryComboBox.DropDownWidth = 140;
            this.LibraryComboBox.IntegralHeight = false;
            this.LibraryComboBox.Location = new System.Drawing.Point(107, 1);
            this.LibraryComboBox.Name = "LibraryComboBox";
            this.LibraryComboBox.SelectedIndex = -1;
            this.LibraryComboBox.Size = new System.Drawing.Size(140, 23);
            this.LibraryComboBox.TabIndex = 0;
            this.LibraryComboBox.ValueSeparator = ", ";
            this.LibraryComboBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.LibraryComboBox_CheckChanged);
            this.LibraryComboBox.DropDownClosed += new System.EventHandler(this.LibraryComboBox_DropDownClosed);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // BookComboBox
            // 
            this.BookComboBox.AutoSize = false;
            this.BookComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BookComboBox.DropDownWidth = 110;
            this.BookComboBox.Name = "BookComboBox";
            this.BookComboBox.Size = new System.Drawing.Size(110, 23);
            this.BookComboBox.DropDownClosed += new System.EventHandler(this.BookComboBox_DropDownClosed);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 26);
            // 
            // buttonPreviousChapter
            // 
            this.buttonPreviousChapter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonPreviousChapter.Image = global::BookViewer.Properties.Resources.DataContainer_MovePrevious;
            this.buttonPreviousChapter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonPreviousChapter.Name = "buttonPreviousChapter";
            this.buttonPreviousChapter.Size = new System.Drawing.Size(23, 23);
            this.buttonPreviousChapter.Text = "Previous Chapter";
            this.buttonPreviousChapter.Click += new System.EventHandler(this.PreviousChapterButton_Click);
            // 
            // ChapterComboBox
            // 
            this.ChapterComboBox.AutoSize = false;
            this.ChapterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChapterComboBox.DropDownWidth = 50;
            this.ChapterComboBox.Name = "ChapterComboBox";
            this.ChapterComboBox.Size = new System.Drawing.Size(50, 23);
            this.ChapterComboBox.DropDownClosed += new System.EventHandler(this.ChapterComboBox_DropDownClosed);
            // 
            // buttonNextChapter
            // 
            this.buttonNextChapter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonNextChapter.Image = global::BookViewer.Properties.Resources.DataContainer_MoveNext;
            this.buttonNextChapter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNextChapter.Name = "buttonNextChapter";
            this.buttonNextChapter.Size = new System.Drawing.Size(23, 23);
            this.buttonNextChapter.Text = "Next  Chapter";
            this.buttonNextChapter.Click += new System.EventHandler(this.NextChapterButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // buttonPreviousVerse
            // 
            this.buttonPreviousVerse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonPreviousVerse.Image = global::BookViewer.Properties.Resources.DataContainer_MovePrevious;
            this.buttonPreviousVerse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonPreviousVerse.Name = "buttonPreviousVerse";
            this.buttonPreviousVerse.Size = new System.Drawing.Size(23, 23);
            this.buttonPreviousVerse.Text = "Previous Verse";
            this.buttonPreviousVerse.Click += new System.EventHandler(this.PreviousVerseButton_Click);
            // 
            // VerseComboBox
            // 
            this.VerseComboBox.AutoSize = false;
            this.VerseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VerseComboBox.DropDownWidth = 50;
            this.VerseComboBox.Name = "VerseComboBox";
            this.VerseComboBox.Size = new System.Drawing.Size(50, 23);
            this.VerseComboBox.DropDownClosed += new System.EventHandler(this.VerseComboBox_DropDownClosed);
            // 
            // buttonNextVerse
            // 
            this.buttonNextVerse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonNextVerse.Image = global::BookViewer.Properties.Resources.DataContainer_MoveNext;
            this.buttonNextVerse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNextVerse.Name = "buttonNextVerse";
            this.buttonNextVerse.Size = new System.Drawing.Size(23, 23);
            this.buttonNextVerse.Text = "Next Verse";
            this.buttonNextVerse.Click += new System.EventHandler(this.NextVerseButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 26);
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonPrintPreview.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrintPreview.Image")));
            this.buttonPrintPreview.ImageTransparentColor = System.Drawing.Color.Black;
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new System.Drawing.Size(23, 23);
            this.buttonPrintPreview.Text = "Print Preview";
            this.buttonPrintPreview.Click += new System.EventHandler(this.BookPrintPreviewButton_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.ImageTransparentColor = System.Drawing.Color.Black;
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(23, 23);
            this.buttonPrint.Text = "Print";
            this.buttonPrint.Click += new System.EventHandler(this.BookPrintButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 26);
            // 
            // BookPrintDialog
            // 
            this.BookPrintDialog.Document = this.BookPrintDocument;
            this.BookPrintDialog.UseEXDialog = true;
            // 
            // BookPrintDocument
            // 
            this.BookPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.BookPrintDocument_PrintPage);
            // 
            // BookPageSetupDialog
            // 
            this.BookPageSetupDialog.Document = this.BookPrintDocument;
            // 
            // BookPrintPreviewDialog
            // 
            this.BookPrintPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.BookPrintPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.BookPrintPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.BookPrintPreviewDialog.Document = this.BookPrintDocument;
            this.BookPrintPreviewDialog.Enabled = true;
            this.BookPrintPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("BookPrintPreviewDialog.Icon")));
            this.BookPrintPreviewDialog.Name = "BookPrintPreviewDialog";
            this.BookPrintPreviewDialog.Visible = false;
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(23, 23);
            this.toolStripSplitButton1.Text = "toolStripSplitButton1";
            // 
            // imageListControls
            // 
            this.imageListControls.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListControls.ImageStream")));
            this.imageListControls.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListControls.Images.SetKeyName(0, "notsynchronized.png");
            this.imageListControls.Images.SetKeyName(1, "synchronized.png");
            // 
            // imageListTextIcons
            // 
            this.imageListTextIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTextIcons.ImageStream")));
            this.imageListTextIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTextIcons.Images.SetKeyName(0, "xreference.ico");
            this.imageListTextIcons.Images.SetKeyName(1, "bookcomment.ico");
            this.imageListTextIcons.Images.SetKeyName(2, "bookmark.ico");
            this.imageListTextIcons.Images.SetKeyName(3, "link.ico");
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.SyncTimer_Tick);
            // 
            // BookToolTip
            // 
            this.BookToolTip.AutomaticDelay = 0;
            this.BookToolTip.AutoPopDelay = 30000;
            this.BookToolTip.BackColor = System.Drawing.Color.LightCyan;
            this.BookToolTip.InitialDelay = 0;
            this.BookToolTip.ReshowDelay = 0;
            this.BookToolTip.ShowAlways = true;
            this.BookToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // VerseWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 322);
            this.Controls.Add(this.toolStripContainer1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VerseWindow";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TabText = "Document View";
            this.Text = "Document View";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BookForm_FormClosing);
            this.ParentChanged += new System.EventHandler(this.BookForm_ParentChanged);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.bookFormContextMenuStrip.ResumeLayout(false);
            this.BookToolStrip.ResumeLayout(false);
            this.BookToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
