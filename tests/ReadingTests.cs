/*
 * Tests the reading windows on the UI thread against the sample database. It covers a bookmark
 * through export, removal and import; a cross reference made by its dialog, seen from both verses
 * and then removed; a note saved, reopened and deleted; and the notebook window's pane toggle. A
 * modal dialog runs its own message loop, in which WinForms timer ticks still fire. So Answer
 * starts a timer before a handler is called, and on a tick the timer answers the open form through
 * FileDialog, Click or PickReference. Each test that adds rows removes them again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Presentation.Controls;
using Evvelia.Presentation.Dialogs;
using Evvelia.Presentation.Views;
using Evvelia.Presentation.Windows;
using Xunit;
using static Evvelia.Tests.Members;

namespace Evvelia.Tests
{
    /// <summary>
    /// Bookmarks, cross references and notebooks through their windows, on the sample database.
    /// The toolbar handlers are called as the buttons call them; their file dialogs, message
    /// boxes and pickers are answered by <see cref="Answer"/>.
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class ReadingTests
    {
        /// <summary>
        /// The fixture supplies the folder where exported modules and note files are written.
        /// </summary>
        private readonly DatabaseFixture fixture;
        private readonly DataAccess dal = new DataAccess();

        public ReadingTests(DatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void BookmarkAddedExportedRemovedAndImportedComesBack()
        {
            UiThread.Run(() =>
            {
                string module = Path.Combine(this.fixture.Folder, "bookmarks.dat");
                // The bookmark starts at verse 2 with a range of 1. Its footnote is markup, so the
                // export check can look for the plain words.
                BookMark bookMark = new BookMark { BookMarkId = Guid.NewGuid(), LibraryId = 1, BookId = 1, ChapterId = 1, VerseId = 2, Range = 1, UserCreated = true, Footnote = "<p>Second verse</p>" };
                using (BookMarkWindow window = new BookMarkWindow())
                {
                    CheckedListBox list = Field<CheckedListBox>(window, "BookmarkListBox");
                    window.AddBookmark(bookMark);

                    // The answer is set up before the handler is called, because the handler
                    // blocks in its file dialog until the timer fills the dialog in.
                    Answer(f => FileDialog(f, module));
                    Call(window, "ExportBookmarksButton_Click");
                    // The .dat module is masked.
                    Assert.DoesNotContain("Second verse", File.ReadAllText(module));
                    // Remove acts on checked items, so the new bookmark is checked first.
                    list.SetItemChecked(list.Items.IndexOf(bookMark), true);
                    Call(window, "BookmarkRemove_Click");
                    Assert.Empty(this.dal.GetBookMarkExtendedItems(bookMark.BookMarkId));

                    Answer(f => FileDialog(f, module));
                    Call(window, "ImportBookmarksButton_Click");
                    // The import brings the footnote markup back exactly and lists the bookmark in
                    // the window again.
                    Assert.Equal("<p>Second verse</p>", this.dal.GetBookMarkExtendedItems(bookMark.BookMarkId).Single().Footnote);
                    Assert.Contains(list.Items.Cast<BookMark>(), b => b.BookMarkId == bookMark.BookMarkId);
                }

                // The bookmark is deleted after the window is disposed, so the shared database
                // keeps only its sample bookmarks.
                this.dal.DeleteBookMark(bookMark.BookMarkId);
            });
        }

        [Fact]
        public void CrossReferenceAddedShowsFromBothVersesAndIsRemovedFromBoth()
        {
            UiThread.Run(() =>
            {
                // The dialog starts from a location with VerseId 3, and the target is set through
                // its index control to chapter 2, verse 2, range 2.
                CreateCrossReferenceDialog dialog = new CreateCrossReferenceDialog(new ViewState { VerseId = 3 });
                Field<BookIndexControl>(dialog, "targetBookIndexControl").BookIndex = new ViewState { ChapterId = 2, VerseId = 2, Range = 2 };
                Call(dialog, "AddButton_Click");
                // The source range comes out as 1 although none was set, while the target keeps
                // the 2 it was given.
                Assert.Equal(1, dialog.Source.Range);
                Assert.Equal(2, dialog.Target.Range);

                using (CrossReferenceWindow window = new CrossReferenceWindow())
                {
                    window.AddCrossReference(dialog.Source, dialog.Target);
                    Assert.Contains(Field<CheckedListBox>(window, "BookReferenceSource").Items.Cast<CrossReference>(), c => c.CrossReferenceId == dialog.Source.CrossReferenceId);
                    // Adding the pair links both directions, so each id is read back as the
                    // partner of the other.
                    Assert.Equal(dialog.Target.CrossReferenceId, this.dal.GetCrossReferenceExtendedItems(false, dialog.Source.CrossReferenceId).Single().CrossReferenceId);
                    Assert.Equal(dialog.Source.CrossReferenceId, this.dal.GetCrossReferenceExtendedItems(false, dialog.Target.CrossReferenceId).Single().CrossReferenceId);

                    // Adding from a listed verse of another chapter leaves the shared location as it was.
                    ViewState location = new ViewState { VerseId = 3 };
                    // Moving to chapter 2 and then to this location object lets the test check
                    // afterwards that this same object was left unchanged.
                    window.UpdateLocation(new ViewState { ChapterId = 2 });
                    window.UpdateLocation(location);
                    Field<ListBox>(window, "BookReferenceTarget").SelectedIndex = 0;
                    // The dialog that the menu handler opens is cancelled, and the location must
                    // still read chapter 1 afterwards.
                    Answer(f => Click(f as CreateCrossReferenceDialog, "buttonCancel"));
                    Call(window, "AddCrossReferenceToolStripMenuItem_Click");
                    Assert.Equal(1, location.ChapterId);

                    // Removal asks for a choice in ChooseCrossReferenceDialog, which is confirmed
                    // with its OK button. Afterwards neither side has a partner.
                    Answer(f => Click(f as ChooseCrossReferenceDialog, "buttonOk"));
                    window.GetType().GetMethod("RemoveCrossReference", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { dialog.Source });
                    Assert.Empty(this.dal.GetCrossReferenceExtendedItems(false, dialog.Source.CrossReferenceId));
                    Assert.Empty(this.dal.GetCrossReferenceExtendedItems(false, dialog.Target.CrossReferenceId));
                }
            });
        }

        [Fact]
        public void NoteWrittenSavedAndOpenedAgainKeepsTextAndReferenceUntilDeleted()
        {
            UiThread.Run(() =>
            {
                string folder = Environment.CurrentDirectory;
                // The working directory is the fixture's folder while the note is written, so any
                // file the save writes with a relative path lands there. The directory is put back
                // before the note is reopened.
                Environment.CurrentDirectory = this.fixture.Folder;
                NoteBook saved;
                using (NoteBookWindow window = new NoteBookWindow())
                {
                    Call(window, "NewToolStripMenuItem_Click");
                    Field<HypertextBox>(window, "noteBookEditor").DocumentText = "<html><body><p>In the beginning</p></body></html>";
                    // The note is saved before its reference is edited, so the edit changes a row
                    // that already exists.
                    Call(window, "NoteBookSaveButton_Click");
                    saved = Field<NoteBook>(window, "noteBookContext");
                    // EditButton opens CreateNoteBookDialog, which PickReference answers with book
                    // 2, verse 2 and a title.
                    Answer(f => this.PickReference(f as CreateNoteBookDialog));
                    Call(window, "EditButton_Click");
                }

                Environment.CurrentDirectory = folder;
                using (NoteBookWindow window = new NoteBookWindow())
                {
                    NoteBook opened = this.dal.GetNoteBookItems(saved.NoteBookId).Single();
                    // The stored book id is 2, as picked in the dialog.
                    Assert.Equal((byte?)2, opened.BookId);
                    window.Initialize(opened);
                    Assert.Contains("In the beginning", Field<HypertextBox>(window, "noteBookEditor").DocumentText);
                    Assert.Equal("Reading test", Field<ToolStripStatusLabel>(window, "titleStatusLabel").Text);
                    // The reference label ends in 1:2, which ties it to the picked VerseId of 2.
                    Assert.EndsWith("1:2", Field<ToolStripStatusLabel>(window, "referenceStatusLabel").Text);

                    ListView list = Field<ListView>(window, "NotebookListView");
                    // Delete acts on checked list items, and its confirmation is answered by
                    // clicking the button whose text is Yes.
                    list.Items[saved.NoteBookId.ToString()].Checked = true;
                    Answer(f => Click(f, "Yes"));
                    Call(window, "NoteBookDeleteButton_Click");
                    Assert.False(list.Items.ContainsKey(saved.NoteBookId.ToString()));
                    Assert.Empty(this.dal.GetNoteBookItems(saved.NoteBookId));
                    // Deleting the note also removes its file from disk.
                    Assert.False(File.Exists(saved.PathName));
                }
            });
        }

        [Fact]
        public void ListPaneToggleIsStoredAsShown()
        {
            UiThread.Run(() =>
            {
                using (NoteBookWindow window = new NoteBookWindow())
                {
                    SplitContainer split = Field<SplitContainer>(window, "splitContainer2");
                    bool collapsed = split.Panel2Collapsed;
                    Call(window, "ToggleNoteBookViewPane_Click");
                    // The toggle flips Panel2Collapsed and stores the pane's new visibility in the
                    // setting, which is the opposite of collapsed and therefore equal to the old
                    // collapsed value.
                    Assert.Equal(!collapsed, split.Panel2Collapsed);
                    Assert.Equal(collapsed, Evvelia.Common.Configuration.AppSettings.Instance.ShowScriptureReferenceViewPane);
                }
            });
        }

        private bool PickReference(CreateNoteBookDialog dialog)
        {
            // Any other form is declined with false, so the timer keeps offering forms.
            if (dialog == null)
            {
                return false;
            }

            // BookId 2 and VerseId 2 are the values the reopened note is later checked for.
            Field<BookIndexControl>(dialog, "bookIndexControl").BookIndex = new ViewState { BookId = 2, VerseId = 2 };
            Field<TextBox>(dialog, "textTitle").Text = "Reading test";
            // The result tells Answer whether OK was found and clicked, and true stops the timer.
            return Click(dialog, "buttonOk");
        }

        /// <summary>
        /// Answers the next modal form (dialog, file dialog or message box) that the handler opens:
        /// a timer offers each open form to the answer until it takes one.
        /// </summary>
        private static void Answer(Func<Form, bool> answer)
        {
            // The timer keeps ticking until some form is answered, and it disposes of itself from
            // its own Tick handler.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // The open forms are copied to a list first, because a click can close a form and
                // change Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (answer(form))
                    {
                        // Disposing stops the timer, so each call to Answer handles a single form.
                        timer.Dispose();
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Mono's file dialog: the file name box is its second combo box.
        /// </summary>
        private static bool FileDialog(Form form, string path)
        {
            // Any form whose type name does not end in DialogForm is declined.
            if (!form.GetType().Name.EndsWith("DialogForm"))
            {
                return false;
            }

            form.Controls.OfType<ComboBox>().ElementAt(1).Text = path;
            // Save is tried before Open, so this one helper serves both the export dialogs and the
            // import dialogs.
            return Click(form, "Save") || Click(form, "Open");
        }

        /// <summary>
        /// Clicks the button held in the named field, or else the button with that text.
        /// </summary>
        private static bool Click(Form form, string button)
        {
            if (form == null)
            {
                return false;
            }

            FieldInfo field = null;
            // The search walks up the base types, because GetField with NonPublic does not return
            // private fields declared on a base class.
            for (Type type = form.GetType(); field == null && type != null; type = type.BaseType)
            {
                field = type.GetField(button, BindingFlags.Instance | BindingFlags.NonPublic);
            }

            // When no such field exists, the button is matched by its text with ampersands
            // removed, so a mnemonic caption such as &Yes still matches Yes.
            Button target = field != null ? (Button)field.GetValue(form) : form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", string.Empty) == button);
            // When nothing matches, the method returns false and the timer keeps ticking.
            if (target == null)
            {
                return false;
            }

            target.PerformClick();
            return true;
        }
    }
}
