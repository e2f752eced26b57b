/*
 * Drives the scripture window on the UI thread against the shared sample database. Each test
 * creates a throwaway host form, and Open docks a VerseWindow into a DockPanel on that form. A
 * test then navigates with GotoVerse(library, book, chapter) or through toolbar controls and
 * private handlers, and reads the rendered DocumentText and the combo boxes via Field. The
 * bookmark test also reads the stored row back through DataAccess and deletes it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BookViewer;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Presentation.Controls;
using Evvelia.Presentation.Dialogs;
using Evvelia.Presentation.Windows;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static Evvelia.Tests.Members;

namespace Evvelia.Tests
{
    /// <summary>
    /// The scripture window on the sample database (Douay Rheims OT = library 1:
    /// Genesis 1-2, Exodus 1), shown as a document of a dock panel.
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class VerseTests
    {
        /// <summary>
        /// The body is empty, but asking for the fixture makes xUnit create the shared database
        /// before any test here runs.
        /// </summary>
        public VerseTests(DatabaseFixture database)
        {
        }

        /// <summary>
        /// A main window stand-in: a form with a dock panel, the verse window docked in it (it
        /// takes its dock panel from the ParentWindow, set here by hand).
        /// </summary>
        private static VerseWindow Open(Form host)
        {
            DockPanel dockPanel = new DockPanel { Dock = DockStyle.Fill, Theme = new PlainTheme() };
            host.IsMdiContainer = true;
            host.Controls.Add(dockPanel);
            // The host is shown before the verse window is docked into its panel.
            host.Show();
            VerseWindow window = new VerseWindow();
            window.Show(dockPanel, DockState.Document);
            // The private field is set to the same panel the window was just docked into, so any
            // code in the window that reads it finds that panel.
            typeof(VerseWindow).GetField("dockPanel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, dockPanel);
            return window;
        }

        [Fact]
        public void OpeningAPassageShowsItsVersesAndRecordsIt()
        {
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    VerseWindow window = Open(host);
                    // Arguments are library, book and chapter, so this opens Genesis 2: its text
                    // must appear and the opening of chapter 1 must not.
                    window.GotoVerse(1, 1, 2);

                    string page = Field<HypertextBox>(window, "BookHypertextBox").DocumentText;
                    Assert.Contains("So the heavens and the earth were finished", page);
                    Assert.Contains("on the seventh day God ended his work", page);
                    Assert.DoesNotContain("In the beginning", page);
                    // Opening the passage is expected to put it first in the history list as
                    // library 1, book 1, chapter 2.
                    Verse visited = HistoryData.Instance.HistoryList[0];
                    Assert.Equal("1 1 2", visited.LibraryId + " " + visited.BookId + " " + visited.ChapterId);
                }
            });
        }

        [Fact]
        public void NextChapterAtTheLastChapterMovesToTheNextBook()
        {
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    VerseWindow window = Open(host);
                    window.GotoVerse(1, 1, 2);
                    // Genesis 2 is the last chapter of Genesis in the sample data, so the next
                    // chapter is Exodus 1.
                    Field<ToolStripButton>(window, "buttonNextChapter").PerformClick();

                    Assert.Contains("These are the names of the children of Israel", Field<HypertextBox>(window, "BookHypertextBox").DocumentText);
                    Assert.Equal("1", Field<ToolStripComboBox>(window, "ChapterComboBox").Text);
                }
            });
        }

        /// <summary>
        /// Two libraries of one half of the library list (the Old Testament ones) show side by side;
        /// a library of the other half clears them and opens its own book (Matthew).
        /// </summary>
        [Fact]
        public void LibrariesOfOneHalfShowSideBySideAndTheOtherHalfOpensItsBook()
        {
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    VerseWindow window = Open(host);
                    window.GotoVerse(1, 1, 1);
                    CheckComboBoxToolStrip libraries = Field<CheckComboBoxToolStrip>(window, "LibraryComboBox");
                    // The dropdown-closed handler is private and is called directly, with the
                    // combo as sender, in place of closing the dropdown.
                    MethodInfo closed = typeof(VerseWindow).GetMethod("LibraryComboBox_DropDownClosed", BindingFlags.NonPublic | BindingFlags.Instance);

                    // Item 1 is another Old Testament library, so its Latin text of Genesis 1 is
                    // expected next to the English text.
                    libraries.SetItemChecked(1, true);
                    closed.Invoke(window, new object[] { libraries, EventArgs.Empty });
                    string page = Field<HypertextBox>(window, "BookHypertextBox").DocumentText;
                    Assert.Contains("In the beginning God created", page);
                    Assert.Contains("In principio creavit Deus", page);

                    // Checking item 2, from the other half of the list, is expected to clear both
                    // Old Testament libraries and open Matthew.
                    libraries.SetItemChecked(2, true);
                    closed.Invoke(window, new object[] { libraries, EventArgs.Empty });
                    page = Field<HypertextBox>(window, "BookHypertextBox").DocumentText;
                    Assert.Contains("The book of the generation of Jesus Christ", page);
                    Assert.DoesNotContain("In principio", page);
                    Assert.Equal("Matthew", Field<ToolStripComboBox>(window, "BookComboBox").Text);
                }
            });
        }

        [Fact]
        public void AddBookmarkFromTheContextMenuStoresIt()
        {
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    VerseWindow window = Open(host);
                    window.GotoVerse(1, 1, 1);

                    // The right click lands on verse 3; the dialog is confirmed as it opens.
                    RichTextBox view = Field<HypertextBox>(window, "BookHypertextBox").Controls.OfType<RichTextBox>().Single();
                    // The point of "Be light made" inside the inner RichTextBox is stored in the
                    // window's private right-click field, which stands in for a real right click
                    // there.
                    typeof(VerseWindow).GetField("mouseRighClickPosition", BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(window, view.GetPositionFromCharIndex(view.Text.IndexOf("Be light made")));
                    // The timer is started before the menu click so it is already polling when the
                    // dialog opens; it stops at the first tick that finds the dialog, so Add is
                    // clicked only once.
                    Timer confirm = new Timer { Interval = 200 };
                    confirm.Tick += (sender, e) =>
                    {
                        CreateBookMarkDialog dialog = Application.OpenForms.OfType<CreateBookMarkDialog>().FirstOrDefault();
                        if (dialog != null)
                        {
                            confirm.Stop();
                            Field<Button>(dialog, "buttonAdd").PerformClick();
                        }
                    };
                    confirm.Start();
                    Field<ToolStripMenuItem>(window, "contextAddBookMark").PerformClick();
                    confirm.Dispose();

                    DataAccess dal = new DataAccess();
                    // The bookmark is looked up by library 1, Genesis 1:3, and Single requires
                    // exactly one user-created bookmark there.
                    BookMark stored = dal.GetBookMarkExtendedItems(1, 1, 1, 3).Single(b => b.UserCreated);
                    // The bookmark is deleted before the assertion, so a failed check does not
                    // leave it in the shared database.
                    dal.DeleteBookMark(stored.BookMarkId);
                    Assert.Contains("And God said", stored.Xml);
                }
            });
        }
    }
}
