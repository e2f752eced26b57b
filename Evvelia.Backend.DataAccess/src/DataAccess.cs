#region Using

using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using Evvelia.Backend.DataAdapter;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Readers;
using Evvelia.Backend.DataModel.Writers;
using Evvelia.Common.Configuration;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Types;

#endregion

namespace Evvelia.Backend.DataAccess {
    /// <summary>
    /// Facade over the readers, writers and the data adapter. Every public method catches all
    /// exceptions and logs them instead of throwing. Read methods return an empty collection on
    /// failure, and insert, update and delete methods return 0 rows. Callers cannot tell "no data"
    /// from "error" except through the log.
    /// </summary>
    public class DataAccess {

        /// <summary>
        /// Both fields hold the shared singleton instances. Every method here logs failures through
        /// log, and the import and export methods read their connection details from appSettings at
        /// the time of the call.
        /// </summary>
        private Log log = Log.Instance;
        private AppSettings appSettings = AppSettings.Instance;

        #region Library

        /// <summary>
        /// Gets the library items.
        /// </summary>
        /// <returns></returns>
        public Collection<Library> GetLibraryItems() {
            // The collection is pre-created so that the method returns an empty collection, never
            // null, when the reader throws.
            Collection<Library> items = new Collection<Library>();
            try {
                LibraryReader reader = new LibraryReader();
                items = reader.Execute();
            }
            catch (Exception ex) {
                // Only the message and the exception are logged. The caller receives whatever
                // items held before the failure, which is the empty collection.
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        #endregion

        #region Book

        /// <summary>
        /// Gets the book items.
        /// </summary>
        /// <returns></returns>
        public Collection<Book> GetBookItems() {
            Collection<Book> items = new Collection<Book>();
            try {
                BookReader reader = new BookReader();
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the book extended items.
        /// </summary>
        /// <returns></returns>
        public Collection<Book> GetBookExtendedItems() {
            Collection<Book> items = new Collection<Book>();
            try {
                BookExtendedReader reader = new BookExtendedReader();
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the book extended items.
        /// </summary>
        /// <param name="libraryId">The library id.</param>
        /// <param name="bookId">The book id.</param>
        /// <returns></returns>
        public Collection<Book> GetBookExtendedItems(byte? libraryId = null, byte? bookId = null) {
            // Both ids are optional. A null value is passed straight to the reader, which decides
            // whether it means "no filter".
            Collection<Book> items = new Collection<Book>();
            try {
                BookExtendedReader reader = new BookExtendedReader(libraryId, bookId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        #endregion

        #region Chapter

        /// <summary>
        /// Gets the chapter items.
        /// </summary>
        /// <returns></returns>
        public Collection<Chapter> GetChapterItems() {
            Collection<Chapter> items = new Collection<Chapter>();
            try {
                ChapterReader reader = new ChapterReader();
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the chapter extended items.
        /// </summary>
        /// <returns></returns>
        public Collection<Chapter> GetChapterExtendedItems(byte? libraryId = null, byte? bookId = null) {
            Collection<Chapter> items = new Collection<Chapter>();
            try {
                ChapterExtendedReader reader = new ChapterExtendedReader(libraryId, bookId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        #endregion

        #region Verse

        /// <summary>
        /// Gets the verse extended items.
        /// </summary>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <returns></returns>
        public Collection<Verse> GetVerseExtendedItems(byte libraryId, byte bookId, byte chapterId, byte? verseId = null, byte? addendum = null, byte? range = null) {
            // Wraps the single library id in a list so that one reader handles both the
            // single-library and the multi-library query.
            var libraryIds = new System.Collections.Generic.List<byte>();
            libraryIds.Add(libraryId);
            return GetVerseExtendedItems(libraryIds, bookId, chapterId, verseId, addendum, range);
        }

        /// <summary>
        /// Gets the verse extended items.
        /// </summary>
        /// <param name="libraryIds">The library ids.</param>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <param name="addendum">The addendum.</param>
        /// <param name="range">The range.</param>
        /// <returns></returns>
        public Collection<Verse> GetVerseExtendedItems(System.Collections.Generic.List<byte> libraryIds, byte bookId, byte chapterId, byte? verseId = null,
                                                       byte? addendum = null, byte? range = null) {
            var items = new Collection<Verse>();
            try {
                // verseId, addendum and range are passed through as given. A null value is left
                // for the reader to interpret.
                var reader = new VerseExtendedReader(libraryIds, bookId, chapterId, verseId, addendum, range);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the verse block.
        /// </summary>
        /// <param name="libraryId">The library id.</param>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <param name="range">The range.</param>
        /// <returns></returns>
        public string GetVerseBlock(byte libraryId, byte bookId, byte chapterId, byte verseId, int range) {
            // Each verse's text is followed by one space, so the block always ends with a trailing
            // space when any verse is found. For example, two verses with the texts "A" and "B"
            // give "A B ". When no verses are found, or the read fails and is logged, the result
            // is the empty string.
            var block = new StringBuilder();
            var libraryIds = new System.Collections.Generic.List<byte>();
            libraryIds.Add(libraryId);
            // The int range is narrowed to byte with an unchecked cast. Values above 255 wrap
            // around, so 256 becomes 0 and 300 becomes 44. Keep callers within 0 to 255.
            var verses = GetVerseExtendedItems(libraryIds, bookId, chapterId, verseId, null, (byte)range);

            foreach (var verse in verses) {
                block.Append(verse.Text);
                block.Append(" ");
            }
            return block.ToString();
        }

        #endregion

        #region SchemaVersion

        /// <summary>
        /// Gets the schema version.
        /// </summary>
        /// <returns></returns>
        public SchemaVersion GetSchemaVersion() {

            // Starts as an empty collection so that a failed read still reaches the Count check
            // below without a null reference.
            Collection<SchemaVersion> items = new Collection<SchemaVersion>();
            try {
                SchemaVersionReader reader = new SchemaVersionReader();
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            // Only the first row of the schema version result is used. If there are no rows, or if
            // the read threw and was logged, the result is null, so callers must check for null
            // before using the version.
            if (items.Count > 0) {
                return items[0];
            }
            else {
                return null;
            }
        }

        #endregion

        #region Cross-Reference

        /// <summary>
        /// Gets the cross reference items.
        /// </summary>
        /// <returns></returns>
        public Collection<CrossReference> GetCrossReferenceItems() {
            Collection<CrossReference> items = new Collection<CrossReference>();
            try {
                CrossReferenceReader reader = new CrossReferenceReader();
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the cross reference extended items.
        /// </summary>
        /// <param name="isSource">if set to <c>true</c> [is source].</param>
        /// <param name="referenceId">The reference id.</param>
        /// <returns></returns>
        public Collection<CrossReference> GetCrossReferenceExtendedItems(bool isSource, Guid referenceId) {
            Collection<CrossReference> items = new Collection<CrossReference>();
            try {
                CrossReferenceExtendedReader reader = new CrossReferenceExtendedReader(isSource, referenceId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the cross reference extended items.
        /// </summary>
        /// <param name="isSource">if set to <c>true</c> [is source].</param>
        /// <param name="libraryId">The library id.</param>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <returns></returns>
        public Collection<CrossReference> GetCrossReferenceExtendedItems(bool isSource, byte? libraryId, byte? bookId,
                                                                         byte? chapterId, byte? verseId = null) {
            Collection<CrossReference> items = new Collection<CrossReference>();
            try {
                CrossReferenceExtendedReader reader = new CrossReferenceExtendedReader(isSource, libraryId, bookId, chapterId, verseId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Inserts the cross reference.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="parentId">The parent id.</param>
        /// <param name="libraryId">The library id.</param>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <param name="addendum">The addendum.</param>
        /// <param name="range">The range.</param>
        /// <param name="userCreated">if set to <c>true</c> [user created].</param>
        /// <returns></returns>
        public int InsertCrossReference(Guid id, Guid parentId, byte libraryId, byte bookId, byte chapterId, byte verseId, byte addendum, byte range,
                                        bool userCreated) {
            // 0 is returned both when nothing was inserted and when the insert threw, because the
            // exception is only logged.
            int rows = 0;
            try {
                CrossReferenceInsert inserter = new CrossReferenceInsert(id, parentId, libraryId, bookId, chapterId, verseId, addendum, range, userCreated);
                rows = inserter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Deletes the cross reference.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="parentId">The parent id.</param>
        /// <returns></returns>
        public int DeleteCrossReference(Guid id, Guid parentId) {
            // Both ids are passed to the delete command. Rows returned is the number the command
            // reported, or 0 on failure.
            int rows = 0;
            try {
                CrossReferenceDelete deleter = new CrossReferenceDelete(id, parentId);
                rows = deleter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Imports the cross references.
        /// </summary>
        /// <param name="sourcePathName">Name of the source path.</param>
        /// <returns></returns>
        public int ImportCrossReferences(string sourcePathName) {
            // Import and export methods do not report row counts. They return 0 when the adapter
            // call completes and -1 when it throws. The exception itself is only logged, never
            // rethrown.
            int rows = 0;
            try {
                // A fresh adapter is built from the current AppSettings database type and
                // connection string on every call. A change to those settings therefore takes
                // effect on the next import. The module name string selects which collection the
                // adapter imports, so it must match the name the adapter expects.
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    // "CrossReference" must be the same module name that ExportCrossReferences uses,
                    // so that an exported file can be imported again.
                    adapter.ImportModule(sourcePathName, "CrossReference");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                // -1 marks a failure. Success stays at 0 rather than a count, so callers should
                // test for a negative value, not for a value greater than zero.
                rows = -1;
            }
            return rows;
        }

        /// <summary>
        /// Exports the cross references.
        /// </summary>
        /// <param name="targetPathName">Name of the target path.</param>
        /// <returns></returns>
        public int ExportCrossReferences(string targetPathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    // This is the same module name as the import, which lets a file produced here
                    // round-trip through ImportCrossReferences.
                    adapter.ExportModule(targetPathName, "CrossReference");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        #endregion

        #region BookMarks

        /// <summary>
        /// Gets the book mark items.
        /// </summary>
        /// <returns></returns>
        public Collection<BookMark> GetBookMarkExtendedItems(byte? libraryId, byte? bookId, byte? chapterId, byte? verseId = null) {
            Collection<BookMark> items = new Collection<BookMark>();
            try {
                BookMarkExtendedReader reader = new BookMarkExtendedReader(libraryId, bookId, chapterId, verseId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the book mark extended items.
        /// </summary>
        /// <param name="bookMarkId">The book mark id.</param>
        /// <returns></returns>
        public Collection<BookMark> GetBookMarkExtendedItems(Guid bookMarkId) {
            Collection<BookMark> items = new Collection<BookMark>();
            try {
                BookMarkExtendedReader reader = new BookMarkExtendedReader(bookMarkId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Inserts the book mark.
        /// </summary>
        /// <param name="bookMark">The book mark.</param>
        /// <returns></returns>
        public int InsertBookMark(BookMark bookMark) {
            int rows = 0;
            try {
                // All fields, including Footnote, are copied from the bookmark object. A null
                // bookMark throws inside the try, is logged, and the method returns 0.
                var inserter = new BookMarkInsert(bookMark.BookMarkId, bookMark.LibraryId, bookMark.BookId,
                                                               bookMark.ChapterId, bookMark.VerseId, bookMark.Addendum, bookMark.Range, bookMark.UserCreated, bookMark.Footnote);
                rows = inserter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Inserts the book mark.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="libraryId">The library id.</param>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <param name="addendum">The addendum.</param>
        /// <param name="range">The range.</param>
        /// <param name="userCreated">if set to <c>true</c> [user created].</param>
        /// <returns></returns>
        public int InsertBookMark(Guid id, byte libraryId, byte bookId, byte chapterId, byte verseId, byte addendum, byte range, bool userCreated, string footnote) {
            int rows = 0;
            try {
                // Positional overload of InsertBookMark(BookMark). The argument order here has to
                // match the BookMarkInsert constructor.
                var inserter = new BookMarkInsert(id, libraryId, bookId, chapterId, verseId, addendum, 
                    range, userCreated, footnote);
                rows = inserter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Updates the book mark.
        /// </summary>
        /// <param name="bookMark">The book mark.</param>
        /// <returns></returns>
        public int UpdateBookMark(BookMark bookMark) {
            int rows = 0;
            try {
                // The update keys on BookMarkId and rewrites every other field from the object.
                var editor = new BookMarkUpdate(bookMark.BookMarkId, bookMark.LibraryId, bookMark.BookId,
                                                               bookMark.ChapterId, bookMark.VerseId, bookMark.Addendum, bookMark.Range, bookMark.UserCreated, bookMark.Footnote);
                rows = editor.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Deletes the book mark.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public int DeleteBookMark(Guid id) {
            int rows = 0;
            try {
                BookMarkDelete deleter = new BookMarkDelete(id);
                rows = deleter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Imports the book marks.
        /// </summary>
        /// <param name="sourcePathName">Name of the source path.</param>
        /// <returns></returns>
        public int ImportBookMarks(string sourcePathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    // "BookMark" must match the name used by ExportBookMarks so that files round-trip.
                    // The method returns 0 on success and -1 on failure.
                    adapter.ImportModule(sourcePathName, "BookMark");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        /// <summary>
        /// Exports the book marks.
        /// </summary>
        /// <param name="targetPathName">Name of the target path.</param>
        /// <returns></returns>
        public int ExportBookMarks(string targetPathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    adapter.ExportModule(targetPathName, "BookMark");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        #endregion

        #region BookLinks

        /// <summary>
        /// Gets the book link items.
        /// </summary>
        /// <returns></returns>
        public Collection<BookLink> GetBookLinkItems(Guid? bookLinkId) {
            Collection<BookLink> items = new Collection<BookLink>();
            try {
                // A null id is passed to the reader unchanged. The reader decides what a null id
                // returns.
                BookLinkReader reader = new BookLinkReader(bookLinkId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the book link extended items.
        /// </summary>
        /// <param name="libraryIds">The library ids.</param>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <returns></returns>
        public Collection<BookLink> GetBookLinkExtendedItems(System.Collections.Generic.List<byte> libraryIds, byte bookId, byte chapterId, byte? verseId = null) {
            Collection<BookLink> items = new Collection<BookLink>();
            try {
                BookLinkExtendedReader reader = new BookLinkExtendedReader(libraryIds, bookId, chapterId, verseId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Inserts the book link.
        /// </summary>
        /// <returns></returns>
        public int InsertBookLink(Guid id, byte libraryId, byte bookId, byte chapterId, byte verseId,
                                  byte addendum, byte range, bool userCreated, string title,
                                  string author, string url) {
            int rows = 0;
            try {
                // The argument order here must follow the BookLinkInsert constructor exactly.
                // title, author and url are all strings, so a swapped order would still compile
                // and be stored in the wrong columns.
                BookLinkInsert inserter = new BookLinkInsert(id, libraryId, bookId, chapterId, verseId,
                                                             addendum, range, userCreated, title,
                                                             author, url);
                rows = inserter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Deletes the book link.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public int DeleteBookLink(Guid id) {
            int rows = 0;
            try {
                BookLinkDelete deleter = new BookLinkDelete(id);
                rows = deleter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        #endregion

        #region NoteBooks

        /// <summary>
        /// Gets the note book items.
        /// </summary>
        /// <returns></returns>
        public Collection<NoteBook> GetNoteBookItems(Guid? noteBookId) {
            Collection<NoteBook> items = new Collection<NoteBook>();
            try {
                NoteBookReader reader = new NoteBookReader(noteBookId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the note book extended items.
        /// </summary>
        /// <param name="libraryIds">The library ids.</param>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <returns></returns>
        public Collection<NoteBook> GetNoteBookExtendedItems(System.Collections.Generic.List<byte> libraryIds, byte bookId, byte chapterId, byte? verseId = null) {
            Collection<NoteBook> items = new Collection<NoteBook>();
            try {
                NoteBookExtendedReader reader = new NoteBookExtendedReader(libraryIds, bookId, chapterId, verseId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Inserts the note book.
        /// </summary>
        /// <param name="noteBook">The note book.</param>
        /// <returns></returns>
        public int InsertNoteBook(NoteBook noteBook) {
            int rows = 0;
            try {
                // Author is passed before Title. Keep this order in line with the NoteBookInsert
                // constructor, because both are strings and a mismatch would not be caught by the
                // compiler.
                var inserter = new NoteBookInsert(noteBook.NoteBookId, noteBook.LibraryId, noteBook.BookId, noteBook.ChapterId, noteBook.VerseId,
                                                  noteBook.Addendum, noteBook.Range, noteBook.UserCreated, noteBook.Author, noteBook.Title, noteBook.PathName);
                // rows holds the value ExecuteNonQuery returned. It decides whether the document
                // file gets written, so the file and the row are created together or not at all,
                // except when the file write itself fails.
                rows = inserter.ExecuteNonQuery();

                if (rows > 0) {
                    // The document file is written only after the database insert reports at least
                    // one row, so a failed or zero-row insert leaves no file on disk. If the file
                    // write throws after the row was inserted, the catch below logs it and the
                    // method still returns the inserted row count. The caller then cannot tell
                    // from the return value that the document was never saved.
                    using (StreamWriter writer = new StreamWriter(noteBook.PathName, false, Encoding.Unicode)) {
                        writer.Write(noteBook.Document);
                    }
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Inserts the note book.
        /// </summary>
        /// <param name="noteBookId">The note book id.</param>
        /// <param name="libraryId">The library id.</param>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <param name="addendum">The addendum.</param>
        /// <param name="range">The range.</param>
        /// <param name="userCreated">if set to <c>true</c> [user created].</param>
        /// <param name="title">The title.</param>
        /// <param name="author">The author.</param>
        /// <param name="pathName">Name of the path.</param>
        /// <param name="document">The document.</param>
        /// <returns></returns>
        public int InsertNoteBook(Guid noteBookId, byte? libraryId, byte? bookId, byte? chapterId, byte? verseId,
                                  byte? addendum, byte? range, bool userCreated, string title, string author,
                                  string pathName, string document) {
            int rows = 0;
            try {
                // The parameters arrive as title and then author, but they are handed on as author
                // and then title to match the constructor's order.
                var inserter = new NoteBookInsert(noteBookId, libraryId, bookId, chapterId, verseId,
                                                  addendum, range, userCreated, author, title, pathName);
                rows = inserter.ExecuteNonQuery();

                if (rows > 0) {
                    // Same order as the object overload: the row first, then the file, and only
                    // when rows is greater than zero. The file is overwritten, not appended, and
                    // written as UTF-16 with a byte order mark.
                    using (StreamWriter writer = new StreamWriter(pathName, false, Encoding.Unicode)) {
                        writer.Write(document);
                    }
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Updates the note book.
        /// </summary>
        /// <param name="noteBookId">The note book id.</param>
        /// <param name="libraryId">The library id.</param>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <param name="addendum">The addendum.</param>
        /// <param name="range">The range.</param>
        /// <param name="userCreated">if set to <c>true</c> [user created].</param>
        /// <param name="title">The title.</param>
        /// <param name="author">The author.</param>
        /// <param name="pathName">Name of the path.</param>
        /// <param name="document">The document.</param>
        /// <returns></returns>
        public int UpdateNoteBook(Guid noteBookId, byte? libraryId, byte? bookId, byte? chapterId, byte? verseId,
                                  byte? addendum, byte? range, bool userCreated, string title, string author,
                                  string pathName, string document) {
            int rows = 0;
            try {
                // author and title are passed in the constructor's order, not in this method's
                // parameter order.
                NoteBookUpdate editor = new NoteBookUpdate(noteBookId, libraryId, bookId, chapterId, verseId,
                                                  addendum, range, userCreated, author, title);
                rows = editor.ExecuteNonQuery();

                if (rows > 0) {
                    // The file is rewritten only when the update touched at least one row.
                    // Updating an id that has no row therefore leaves both the database and the
                    // file unchanged and returns 0. The file path comes from the pathName argument
                    // alone; the update itself is not given a path.
                    using (StreamWriter writer = new StreamWriter(pathName, false, Encoding.Unicode)) {
                        writer.Write(document);
                    }
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Updates the note book.
        /// </summary>
        /// <param name="noteBook">The note book.</param>
        /// <returns></returns>
        public int UpdateNoteBook(NoteBook noteBook) {
            int rows = 0;
            try {
                NoteBookUpdate editor = new NoteBookUpdate(noteBook.NoteBookId, noteBook.LibraryId, noteBook.BookId, noteBook.ChapterId, noteBook.VerseId,
                                                  noteBook.Addendum, noteBook.Range, noteBook.UserCreated, noteBook.Author, noteBook.Title);
                rows = editor.ExecuteNonQuery();

                if (rows > 0) {
                    // Same rule as the other update overload: the file at PathName is overwritten
                    // only if the update reported at least one row. Any exception from the file
                    // write is logged, and the non-zero row count is still returned.
                    using (StreamWriter writer = new StreamWriter(noteBook.PathName, false, Encoding.Unicode)) {
                        writer.Write(noteBook.Document);
                    }
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Deletes the note book.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public int DeleteNoteBook(Guid id) {
            int rows = 0;
            try {
                NoteBookDelete deleter = new NoteBookDelete(id);
                // Only the database row is removed here. No file is deleted by this method, so a
                // document written earlier stays on disk.
                rows = deleter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Imports the note books.
        /// </summary>
        /// <param name="sourcePathName">Name of the source path.</param>
        /// <returns></returns>
        public int ImportNoteBooks(string sourcePathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    // The "NoteBook" module moves only what the adapter exports. This method itself
                    // copies no document files.
                    adapter.ImportModule(sourcePathName, "NoteBook");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        /// <summary>
        /// Exports the note books.
        /// </summary>
        /// <param name="targetPathName">Name of the target path.</param>
        /// <returns></returns>
        public int ExportNoteBooks(string targetPathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    adapter.ExportModule(targetPathName, "NoteBook");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        #endregion

        #region Projects

        /// <summary>
        /// Gets the project items.
        /// </summary>
        /// <returns></returns>
        public Collection<Project> GetProjectItems() {
            Collection<Project> items = new Collection<Project>();
            try {
                ProjectReader reader = new ProjectReader();
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the project items.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="recordId">The record id.</param>
        /// <param name="projectType">The type.</param>
        /// <returns></returns>
        public Collection<Project> GetProjectItems(Guid? projectId = null, Guid? recordId = null, byte? projectType = null) {
            Collection<Project> items = new Collection<Project>();
            try {
                ProjectReader reader = new ProjectReader(projectId, recordId, projectType);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Inserts the project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns></returns>
        public int InsertProject(Project project) {
            int rows = 0;
            try {
                // The ProjectType value is narrowed to byte with a cast. Enum values above 255
                // would wrap around.
                var inserter = new ProjectInsert(project.ProjectId, project.RecordId,
                                                  (byte)project.Type, project.Name);
                rows = inserter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Inserts the project.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="recordId">The record id.</param>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public int InsertProject(Guid id, Guid recordId, byte type,
            string name) {
            int rows = 0;
            try {
                var inserter = new ProjectInsert(id, recordId, type, name);
                rows = inserter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Deletes the project.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="recordId">The record id.</param>
        /// <returns></returns>
        public int DeleteProject(Guid? projectId, Guid? recordId) {
            int rows = 0;
            try {
                // Either id may be null. Both are passed unchanged to the delete command, which
                // decides how it matches rows.
                var deleter = new ProjectDelete(projectId, recordId);
                rows = deleter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }



        /// <summary>
        /// Updates the project.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public int UpdateProject(Guid projectId, ProjectType type, string name) {
            int rows = 0;
            try {
                // The enum is passed as is; the update is given no byte cast here.
                var updater = new ProjectUpdate(projectId, type, name);
                rows = updater.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Imports the projects.
        /// </summary>
        /// <param name="sourcePathName">Name of the source path.</param>
        /// <returns></returns>
        public int ImportProjects(string sourcePathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    adapter.ImportModule(sourcePathName, "Project");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        /// <summary>
        /// Exports the projects.
        /// </summary>
        /// <param name="targetPathName">Name of the target path.</param>
        /// <returns></returns>
        public int ExportProjects(string targetPathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    adapter.ExportModule(targetPathName, "Project");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        #endregion

        #region Lexicon

        /// <summary>
        /// Gets the lexicon items.
        /// </summary>
        /// <param name="includeEnglish">if set to <c>true</c> [include english].</param>
        /// <param name="includeLatin">if set to <c>true</c> [include latin].</param>
        /// <param name="includeGreek">if set to <c>true</c> [include greek].</param>
        /// <returns></returns>
        public Collection<Lexicon> GetLexiconItems(string matchData, bool includeEnglish, bool includeLatin,
                                                  bool includeGreek) {
            Collection<Lexicon> items = new Collection<Lexicon>();
            try {
                // The language flags pass straight through to the reader. On failure the method
                // logs the error and returns an empty collection.
                LexiconReader reader = new LexiconReader(matchData, includeEnglish, includeLatin, includeGreek);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        #endregion

        #region Calendar

        /// <summary>
        /// Gets the calendar day items.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <returns></returns>
        public Collection<CalendarDay> GetCalendarDayItems(DateTime startTime) {
            Collection<CalendarDay> items = new Collection<CalendarDay>();
            try {
                // true and false are the only difference between GetCalendarDayItems and
                // GetCalendarDayItem. Both pass the same start time to the reader.
                CalendarDayReader reader = new CalendarDayReader(true, startTime);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the calendar day items.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <returns></returns>
        public Collection<CalendarDay> GetCalendarDayItem(DateTime startTime) {
            Collection<CalendarDay> items = new Collection<CalendarDay>();
            try {
                // Returns a collection even though the name is singular. Check Count before using
                // an item.
                CalendarDayReader reader = new CalendarDayReader(false, startTime);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Imports the calendar days.
        /// </summary>
        /// <param name="sourcePathName">Name of the source path.</param>
        /// <returns></returns>
        public int ImportCalendarDays(string sourcePathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    adapter.ImportModule(sourcePathName, "CalendarDay");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        /// <summary>
        /// Exports the calendar days.
        /// </summary>
        /// <param name="targetPathName">Name of the target path.</param>
        /// <returns></returns>
        public int ExportCalendarDays(string targetPathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    adapter.ExportModule(targetPathName, "CalendarDay");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        #endregion

        #region Atlas

        /// <summary>
        /// Gets the atlas items.
        /// </summary>
        /// <returns></returns>
        public Collection<Atlas> GetAtlasItems(Guid? atlasId = null) {
            Collection<Atlas> items = new Collection<Atlas>();
            try {
                AtlasReader reader = new AtlasReader(atlasId);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Inserts the atlas.
        /// </summary>
        /// <param name="atlas">The atlas.</param>
        /// <returns></returns>
        public int InsertAtlas(Atlas atlas) {
            int rows = 0;
            try {
                // The enum Type is cast to byte, so values above 255 would wrap.
                var inserter = new AtlasInsert(atlas.AtlasId, atlas.MatchId, atlas.Title,
                    (byte)atlas.Type, atlas.Weight, atlas.ZoomVisible, 
                    atlas.Latitude, atlas.Longitude, atlas.UserCreated, atlas.Comment);
                rows = inserter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Inserts the atlas.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="matchId">The match id.</param>
        /// <param name="title">The title.</param>
        /// <param name="type">The type.</param>
        /// <param name="weight">The weight.</param>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="userCreated">if set to <c>true</c> [user created].</param>
        /// <param name="comment">The comment.</param>
        /// <returns></returns>
        public int InsertAtlas(Guid id, string matchId, string title,
            byte type, byte weight, byte zoomVisible,
            double latitude, double longitude, bool userCreated, string comment) {
            int rows = 0;
            try {
                // Argument order follows the AtlasInsert constructor. The three string positions
                // must not be swapped.
                var inserter = new AtlasInsert(id, matchId, title,
                    type, weight, zoomVisible,
                    latitude, longitude, userCreated, comment);
                rows = inserter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Deletes the atlas.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public int DeleteAtlas(Guid id) {
            int rows = 0;
            try {
                var deleter = new AtlasDelete(id);
                rows = deleter.ExecuteNonQuery();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return rows;
        }

        /// <summary>
        /// Imports the atlases.
        /// </summary>
        /// <param name="sourcePathName">Name of the source path.</param>
        /// <returns></returns>
        public int ImportAtlas(string sourcePathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    adapter.ImportModule(sourcePathName, "Atlas");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        /// <summary>
        /// Exports the atlases.
        /// </summary>
        /// <param name="targetPathName">Name of the target path.</param>
        /// <returns></returns>
        public int ExportAtlas(string targetPathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    adapter.ExportModule(targetPathName, "Atlas");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        #endregion

        #region AtlasMapping

        /// <summary>
        /// Gets the verse atlas mapping extended items.
        /// </summary>
        /// <param name="libraryIds">The library ids.</param>
        /// <param name="bookId">The book id.</param>
        /// <param name="chapterId">The chapter id.</param>
        /// <param name="verseId">The verse id.</param>
        /// <param name="addendum">The addendum.</param>
        /// <param name="range">The range.</param>
        /// <returns></returns>
        public Collection<VerseAtlasMapping> GetVerseAtlasMappingExtendedItems(System.Collections.Generic.List<byte> libraryIds, byte? bookId, byte? chapterId,
                                                                               byte? verseId = 1, byte? addendum = 0, byte? range = 1) {
            // The defaults are verse 1, addendum 0 and range 1, applied when a caller omits them.
            // Passing null explicitly sends null to the reader instead.
            Collection<VerseAtlasMapping> items = new Collection<VerseAtlasMapping>();
            try {
                VerseAtlasMappingExtendedReader reader = new VerseAtlasMappingExtendedReader(libraryIds, bookId, chapterId, verseId,
                                                                                             addendum, range);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Imports the verse atlas mappings.
        /// </summary>
        /// <param name="sourcePathName">Name of the source path.</param>
        /// <returns></returns>
        public int ImportVerseAtlasMappings(string sourcePathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    adapter.ImportModule(sourcePathName, "VerseAtlasMapping");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        /// <summary>
        /// Exports the verse atlas mappings.
        /// </summary>
        /// <param name="targetPathName">Name of the target path.</param>
        /// <returns></returns>
        public int ExportVerseAtlasMappings(string targetPathName) {
            int rows = 0;
            try {
                using (DataAdapter.DataAdapter adapter = new DataAdapter.DataAdapter(appSettings.DatabaseType, appSettings.ConnectionString,
                                                                                    ConnectionLifetimeState.Persistent)) {
                    adapter.ExportModule(targetPathName, "VerseAtlasMapping");
                }
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
                rows = -1;
            }
            return rows;
        }

        #endregion

        #region Search

        /// <summary>
        /// Gets the search data items.
        /// </summary>
        /// <param name="caseSensitive">if set to <c>true</c> [case sensitive].</param>
        /// <param name="wholeWord">if set to <c>true</c> [whole word].</param>
        /// <param name="english">if set to <c>true</c> [english].</param>
        /// <param name="latin">if set to <c>true</c> [latin].</param>
        /// <param name="greek">if set to <c>true</c> [greek].</param>
        /// <param name="oldTestment">if set to <c>true</c> [old testment].</param>
        /// <param name="newTestment">if set to <c>true</c> [new testment].</param>
        /// <returns></returns>
        public Collection<SearchData> GetSearchDataItems(string matchData, bool caseSensitive, bool wholeWord, bool english, bool latin,
                                                         bool greek, bool oldTestment, bool newTestment) {
            Collection<SearchData> items = new Collection<SearchData>();
            try {
                // All the option flags are passed through unchanged. An empty or null matchData
                // goes to the reader as is.
                SearchDataReader reader = new SearchDataReader(matchData, caseSensitive, wholeWord, english, latin, greek,
                                                               oldTestment, newTestment);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the chart data items.
        /// </summary>
        /// <param name="matchData">The match data.</param>
        /// <param name="caseSensitive">if set to <c>true</c> [case sensitive].</param>
        /// <param name="wholeWord">if set to <c>true</c> [whole word].</param>
        /// <param name="english">if set to <c>true</c> [english].</param>
        /// <param name="latin">if set to <c>true</c> [latin].</param>
        /// <param name="greek">if set to <c>true</c> [greek].</param>
        /// <param name="oldTestment">if set to <c>true</c> [old testment].</param>
        /// <param name="newTestment">if set to <c>true</c> [new testment].</param>
        /// <returns></returns>
        public Collection<ChartData> GetChartDataItems(string matchData, bool caseSensitive, bool wholeWord, bool english, bool latin,
                bool greek, bool oldTestment, bool newTestment) {
            Collection<ChartData> items = new Collection<ChartData>();
            try {
                // Takes the same parameters as GetSearchDataItems, so chart results and search
                // results come from the same criteria.
                ChartDataReader reader = new ChartDataReader(matchData, caseSensitive, wholeWord, english, latin, greek,
                                                               oldTestment, newTestment);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        /// <summary>
        /// Gets the advanced search data items.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public Collection<SearchData> GetAdvancedSearchDataItems(string query) {
            Collection<SearchData> items = new Collection<SearchData>();
            try {
                // The query string goes to the reader unchanged. On failure the method logs the
                // error and returns an empty collection.
                AdvancedSearchDataReader reader = new AdvancedSearchDataReader(query);
                items = reader.Execute();
            }
            catch (Exception ex) {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return items;
        }

        #endregion
    }
}
