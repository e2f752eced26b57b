/*
 * Parses book-collection XML into in-memory Library, Language, Book, Chapter, Verse, Word and
 * VerseWordMapping records, and parses dictionary XML into Lexicon records, then writes each list
 * to the same-named table with SqlCeBulkCopy. LoadBook streams the document and keeps one reused
 * "current" record per level, so each element takes its parent keys from whatever collection, book
 * and chapter came before it in document order. InsertBibles must run after LoadBook; it inserts
 * Library, Language, Book, Chapter, Verse, Word and then VerseWordMapping, clearing each list and
 * the duplicate sets as it goes. LoadDictionary is a separate path that reads and inserts Lexicon
 * rows in one call. Failures are logged and swallowed rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;

using Evvelia.Backend.DataAdapter;
using Evvelia.Backend.DataAdapter.BulkCopy;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Resources;
using Evvelia.Common.Types;
using Evvelia.Common.Utility;
using Formatting = Evvelia.Common.Utility.Formatting;

namespace Evvelia.Backend.DataAccess.Import
{
    public sealed class XmlFileData
    {
        /// <summary>
        /// Shared singletons: the definitions map English long names and language names to numeric
        /// ids, and the log receives both progress timings and swallowed exceptions.
        /// </summary>
        private static EvveliaDefinitions evveliaDefinition = EvveliaDefinitions.Instance;
        private static Log log = Log.Instance;

        /// <summary>
        /// Tag names for the dictionary format, compared as plain strings; the book format uses the
        /// hashed tags further down.
        /// </summary>
        private const string TAG_WORD = "word";
        private const string TAG_TYPE = "type";
        private const string TAG_NAME = "name";
        private const string TAG_DICTIONARY = "dictionary";
        /// <summary>
        /// Used to open a separate SqlCeBulkCopy connection for each table insert; the persistent
        /// dataAdapter is only used by ImportStreamToTable.
        /// </summary>
        private string connectionString;
        private DatabaseType databaseType;

        private DataAdapter.DataAdapter dataAdapter;

        /// <summary>
        /// LoadBook lowercases each element name, hashes it the same way, and compares it with
        /// these values, so the book tags match regardless of case.
        /// </summary>
        private readonly int TAG_LIBRARY = Encryption.GetMD5HashInt32("collection");
        private readonly int TAG_BOOK = Encryption.GetMD5HashInt32("book");
        private readonly int TAG_CHAPTER = Encryption.GetMD5HashInt32("chapter");
        private readonly int TAG_VERSE = Encryption.GetMD5HashInt32("verse");
        private readonly int TAG_DESCRIPTION = Encryption.GetMD5HashInt32("description");
        private readonly int TAG_LANGUAGE = Encryption.GetMD5HashInt32("language");

        /// <summary>
        /// Reused working records that hold the most recent values seen while parsing; child
        /// elements copy their LibraryId, BookId and ChapterId from these, so a verse that appears
        /// before any chapter gets the defaults of a fresh Chapter.
        /// </summary>
        private Library currentLibraryTable = new Library();
        private Book currentBookTable = new Book();
        private Chapter currentChapterTable = new Chapter();
        private Verse currentVerseTable = new Verse();
        private Language currentLanguageTable = new Language();

        /// <summary>
        /// Rows collected for bulk insert, given fixed initial capacities; InsertBibles clears each
        /// list after its table is written.
        /// </summary>
        private List<Library> listLibrary = new List<Library>(9);
        private List<Book> listBook = new List<Book>(227);
        private List<Chapter> listChapter = new List<Chapter>(4052);
        private List<Verse> listVerse = new List<Verse>(108067);
        private List<VerseWordMapping> listVerseWordMapping = new List<VerseWordMapping>(2213717);
        private List<Word> listWord = new List<Word>(2213717);
        private List<Language> listLanguage = new List<Language>(227);
        private List<Lexicon> listLexicon = new List<Lexicon>(6000);
        /// <summary>
        /// Duplicate filters: hashWord is keyed by an MD5 of word text plus language id, and
        /// hashLanguage by LanguageId, so each word or language is queued only once per load until
        /// InsertBibles clears them.
        /// </summary>
        private Dictionary<Int64, bool> hashWord = new Dictionary<Int64, bool>();
        private Dictionary<byte, bool> hashLanguage = new Dictionary<byte, bool>();
        
        /// <summary>
        /// The adapter opens with ConnectionLifetimeState.Persist and is kept for the lifetime of
        /// this object.
        /// </summary>
        public XmlFileData(DatabaseType databaseType, string connString)
        {
            this.connectionString = connString;
            this.databaseType = databaseType;
            dataAdapter = new DataAdapter.DataAdapter(this.databaseType, connString, ConnectionLifetimeState.Persist);
        }

        public void LoadBook(MemoryStream fileStream, string xsdPathName)
        {
            // Setting XmlResolver to null stops the reader from resolving external resources such
            // as DTDs or entities referenced by the document.
            XmlTextReader textReader = new XmlTextReader(fileStream);
            textReader.XmlResolver = null;
            XmlReaderSettings readerSettings = new XmlReaderSettings();

            // Validation uses the schema at xsdPathName for the urn:bookcollection-schema
            // namespace; with no ValidationEventHandler, a validation error is thrown as an
            // exception, which LoadBook catches and logs, ending the parse.
            readerSettings.Schemas.Add("urn:bookcollection-schema", xsdPathName);
            readerSettings.ValidationType = ValidationType.Schema;

            XmlReader reader = XmlReader.Create(textReader, readerSettings);

            // The raw text reader is passed along so the language handler can read the document's
            // detected encoding, which the validating wrapper does not expose.
            this.LoadBook(reader, textReader);
        }

        /// <summary>
        /// Each element updates the current records, and book, language and chapter elements queue
        /// a row straight away. A verse element is read to its end tag inside its own loop. An
        /// exception anywhere stops the parse, but rows already queued stay in the lists and
        /// InsertBibles will still write them.
        /// </summary>
        public void LoadBook(XmlReader reader, XmlTextReader txtReader)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            log.Write(Log.MsgType.Information, "Started xml parse.");

            try
            {
                while (reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        // In ASCII Tags are: collection book description chapter verse 
                        int tagHash = Encryption.GetMD5HashInt32(reader.Name.ToLower());

                        if (TAG_LIBRARY == tagHash)
                        {
                            // Collection attributes set the library id, type and sort order; an
                            // unrecognised type value leaves the previous Type unchanged. The
                            // library row is not queued here but when its language element is
                            // read.
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name.ToLower() == "englishlongname")
                                {
                                    currentLibraryTable.LibraryId = evveliaDefinition.GetLibraryIdByLongName(reader.Value);
                                }
                                else if (reader.Name.ToLower() == TAG_TYPE)
                                {
                                    if (reader.Value == "scripture")
                                        currentLibraryTable.Type = LibraryType.Scripture;
                                    else if (reader.Value == "catechism")
                                        currentLibraryTable.Type = LibraryType.Catechism;
                                    else if (reader.Value == "oldtestament")
                                        currentLibraryTable.Type = LibraryType.OldTestament;
                                    else if (reader.Value == "newtestament")
                                        currentLibraryTable.Type = LibraryType.NewTestament;
                                }
                                else if (reader.Name.ToLower() == "order")
                                {
                                    // Convert.ToInt32 throws on non-numeric text, which ends the
                                    // whole parse through the outer catch.
                                    currentLibraryTable.SortOrder = Convert.ToInt32(reader.Value);
                                }
                            }
                        }
                        else if (TAG_BOOK == tagHash)
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name.ToLower() == "englishlongname")
                                {
                                    // LibraryId and BookId are set only when an englishlongname
                                    // attribute is present; otherwise the book row keeps the ids
                                    // from the previous book.
                                    currentBookTable.LibraryId = currentLibraryTable.LibraryId;
                                    currentBookTable.BookId = evveliaDefinition.GetBookIdByLongName(reader.Value);
                                }
                                else if (reader.Name.ToLower() == "order")
                                {
                                    currentBookTable.SortOrder = Convert.ToInt32(reader.Value);
                                }
                            }

                            // Queued once per book element, after all of its attributes are read.
                            AddBook();
                        }
                        else if (TAG_LANGUAGE == tagHash)
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name.ToLower() == "righttoleft")
                                {
                                    // Convert.ToBoolean accepts "true" or "false" in any case;
                                    // other text throws and ends the parse.
                                    currentLanguageTable.RightToLeft = Convert.ToBoolean(reader.Value);
                                }
                            }

                            // BodyName of the encoding detected for the whole document, for
                            // example "utf-8", so every language in one file gets the same value.
                            currentLanguageTable.Encoding = txtReader.Encoding.BodyName;
                            // ReadString returns the element's text content, such as "English",
                            // which is then mapped to the numeric language id.
                            currentLanguageTable.Name = reader.ReadString();
                            currentLanguageTable.LanguageId = evveliaDefinition.GetLanguageIdByName(currentLanguageTable.Name);
                            // The library takes the id of the language just read; because
                            // AddLibrary runs right after this line, the collection's attributes
                            // must appear before its language element to be included in the
                            // library row.
                            currentLibraryTable.LanguageId = currentLanguageTable.LanguageId;

                            // AddLanguage skips ids already queued, while AddLibrary queues a new
                            // library row for every language element.
                            AddLanguage();
                            AddLibrary();
                        }
                        else if (TAG_CHAPTER == tagHash)
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name.ToLower() == "number")
                                {
                                    // Convert.ToByte limits chapter numbers to 0 to 255; a larger
                                    // value throws OverflowException and ends the parse.
                                    currentChapterTable.ChapterId = Convert.ToByte(reader.Value);
                                    currentChapterTable.BookId = currentBookTable.BookId;
                                    currentChapterTable.LibraryId = currentBookTable.LibraryId;
                                }
                            }

                            AddChapter();
                        }
                        else if (TAG_VERSE == tagHash)
                        {
                            // Addendum is reset for each verse because the attribute is optional;
                            // without the reset, a verse without it would inherit the previous
                            // verse's value.
                            string xml = string.Empty;
                            bool insideVerse = true;
                            currentVerseTable.Addendum = 0;

                            // Get the verseId and addendum attributes from verse element.
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name.ToLower() == "number")
                                {
                                    currentVerseTable.VerseId = Convert.ToByte(reader.Value);
                                }
                                else if (reader.Name.ToLower() == "addendum")
                                {
                                    currentVerseTable.Addendum = Convert.ToByte(reader.Value);
                                }
                            }

                            // The verse keys come from the current chapter, which in turn took
                            // them from the current book.
                            currentVerseTable.BookId = currentChapterTable.BookId;
                            currentVerseTable.ChapterId = currentChapterTable.ChapterId;
                            currentVerseTable.LibraryId = currentChapterTable.LibraryId;

                            // parse all verse text and surrounding XML
                            while (insideVerse && reader.Read())
                            {
                                switch (reader.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        xml += "<" + reader.Name + ' ';
                                        // Attributes of nested elements are appended as name=value
                                        // pairs, each followed by a space.
                                        while (reader.MoveToNextAttribute())
                                            xml += reader.Name + "=" + reader.Value + " ";
                                        xml += ">";
                                        break;
                                    case XmlNodeType.Text:
                                        xml += reader.Value;
                                        break;
                                    case XmlNodeType.EndElement:
                                        // The closing verse tag is not appended and ends the loop;
                                        // every other end tag is copied into the string.
                                        if (reader.Name.ToLower() != "verse")
                                        {
                                            xml += "</" + reader.Name + ">";
                                        }
                                        else
                                        {
                                            insideVerse = false;
                                        }
                                        break;
                                    case XmlNodeType.Attribute:
                                        break;
                                }
                            }

                            currentVerseTable.Xml = xml.Trim();

                            // A verse whose trimmed content is exactly "***" produces no Verse,
                            // Word or VerseWordMapping rows.
                            if (currentVerseTable.Xml != "***")
                            {
                                // AddVerse must run first: it splits Xml and sets or clears
                                // XmlExtra, and AddWord joins the two back together, so calling
                                // AddWord first would reuse the previous verse's XmlExtra.
                                this.AddVerse();
                                this.AddWord();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message);
            }

            watch.Stop();
            // Only the Minutes and Seconds components are shown, for example "[1:05]" after 65
            // seconds; whole hours are not included.
            log.Write(Log.MsgType.Information, string.Format("[{0}:{1:00}] Xml parsed.", watch.Elapsed.Minutes, watch.Elapsed.Seconds));

        }

        /// <summary>
        /// When one insert throws, the remaining inserts are skipped and the lists not yet cleared
        /// keep their rows, so a later call would send them again.
        /// </summary>
        public void InsertBibles()
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            log.Write(Log.MsgType.Information, "Started database inserts.");

            try
            {
                // perform inserts
                this.BulkInsertLibrary();
                listLibrary.Clear();
                this.BulkInsertLanguage();
                hashLanguage.Clear();
                listLanguage.Clear();
                // Clearing hashWord here means a later LoadBook can queue words again that were
                // already inserted in this run.
                hashWord.Clear();
                this.BulkInsertBook();
                listBook.Clear();
                this.BulkInsertChapter();
                listChapter.Clear();
                this.BulkInsertVerse();
                listVerse.Clear();
                this.BulkInsertWord();
                listWord.Clear();
                this.BulkInsertVerseWordMapping();
                listVerseWordMapping.Clear();
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message);
            }

            watch.Stop();
            log.Write(Log.MsgType.Information, string.Format("[{0}:{1:00}] Inserted.", watch.Elapsed.Minutes, watch.Elapsed.Seconds));
        }

        public void LoadDictionary(MemoryStream mem)
        {
            // Dictionary input is read without schema validation, and external resources are not
            // resolved.
            XmlTextReader textReader = new XmlTextReader(mem);
            textReader.XmlResolver = null;
            this.LoadDictionary(textReader);
        }

        public void LoadDictionary(string file)
        {
            XmlTextReader textReader = new XmlTextReader(file);
            textReader.XmlResolver = null;
            this.LoadDictionary(textReader);
        }

        /// <summary>
        /// languageId stays 0 until a dictionary element with a language attribute is read, and it
        /// applies to every word element that follows it.
        /// </summary>
        public void LoadDictionary(XmlTextReader reader)
        {
            byte languageId = 0;

            try
            {
                while (reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        string tag = reader.Name.ToLower();

                        if (TAG_DICTIONARY == tag)
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name.ToLower() == "language")
                                {
                                    languageId = evveliaDefinition.GetLanguageIdByName(reader.Value);
                                }
                            }
                        }
                        else if (TAG_WORD == tag)
                        {
                            // Each word element is read to its closing tag; the first text
                            // following a name element becomes the headword, and all nested tags
                            // and text are kept as the definition markup.
                            string definitionXml = string.Empty;
                            string word = string.Empty;
                            bool insideWord = true;
                            bool name = false;
                            bool type = false;

                            // parse all word/definition text and surrounding XML
                            while (insideWord && reader.Read())
                            {
                                switch (reader.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        // Nested elements are written as "<name >" without their
                                        // attributes.
                                        definitionXml += "<" + reader.Name + ' ';
                                        definitionXml += ">";
                                        // reader.Name is compared without lowercasing here, so
                                        // only a lowercase name element supplies the headword.
                                        if (TAG_NAME == reader.Name) name = true;
                                        else if (TAG_TYPE == reader.Name) type = true;
                                        break;
                                    case XmlNodeType.Text:
                                        if (name) { name = false; word = reader.Value; }
                                        if (type) { type = false; }

                                        definitionXml += reader.Value;

                                        break;
                                    case XmlNodeType.EndElement:
                                        // Only the closing word tag ends the inner loop and is
                                        // left out of the definition.
                                        if (reader.Name.ToLower() != TAG_WORD)
                                        {
                                            definitionXml += "</" + reader.Name + ">";
                                        }
                                        else
                                        {
                                            insideWord = false;
                                        }
                                        break;
                                    case XmlNodeType.Attribute:
                                        break;
                                }
                            }

                            // The headword is trimmed and the acute accent, bullet and hyphen
                            // characters are removed, so "a-bide" becomes "abide"; AddLexicon then
                            // lowercases it and removes diacritics.
                            word = word.Trim();
                            word = word.Replace("´", string.Empty);
                            word = word.Replace("•", string.Empty);
                            word = word.Replace("-", string.Empty);

                            this.AddLexicon(word, languageId, definitionXml);
                        }
                    }
                }

                // Rows are inserted only after the whole document is read; if an exception occurs
                // first, nothing is written and the queued rows remain in listLexicon until the
                // next successful call.
                this.BulkInsertLexicon();
                listLexicon.Clear();
                // Forces a garbage collection after the lexicon list has been cleared.
                GC.Collect();
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        public void ImportStreamToTable(MemoryStream stream, string tableName)
        {
            try
            {
                // The stream and table name go to the persistent data adapter, and any failure is
                // logged and not rethrown.
                dataAdapter.ImportModule(stream, tableName);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }


        /// <summary>
        /// Called for each language element, so the row has the attributes of the enclosing
        /// collection and the id of the language just read.
        /// </summary>
        private void AddLibrary()
        {
            try
            {
                listLibrary.Add(new Library(currentLibraryTable));
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Each BulkInsert method opens its own SqlCeBulkCopy with default options, writes the
        /// whole list to one named table, and logs the elapsed time as minutes:seconds.
        /// </summary>
        private void BulkInsertLibrary()
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            using (SqlCeBulkCopy bulkInsert = new SqlCeBulkCopy(connectionString, SqlCeBulkCopyOptions.Default))
            {
                bulkInsert.DestinationTableName = "Library";
                bulkInsert.WriteToServer(listLibrary);
            }

            watch.Stop();
            log.Write(Log.MsgType.Information, string.Format("[{0}:{1:00}] BulkInsertLibrary finished", watch.Elapsed.Minutes, watch.Elapsed.Seconds));
        }

        private void AddBook()
        {
            try
            {
                // Uses the current book's values at the moment its attributes have been read.
                listBook.Add(new Book(currentBookTable));
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void BulkInsertBook()
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            using (SqlCeBulkCopy bulkInsert = new SqlCeBulkCopy(connectionString, SqlCeBulkCopyOptions.Default))
            {
                bulkInsert.DestinationTableName = "Book";
                bulkInsert.WriteToServer(listBook);
            }

            watch.Stop();
            log.Write(Log.MsgType.Information, string.Format("[{0}:{1:00}] BulkInsertBook finished", watch.Elapsed.Minutes, watch.Elapsed.Seconds));
        }

        private void AddChapter()
        {
            try
            {
                // Queued after the chapter's number attribute, and carries the book and library
                // ids of the current book.
                listChapter.Add(new Chapter(currentChapterTable));
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void BulkInsertChapter()
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            using (SqlCeBulkCopy bulkInsert = new SqlCeBulkCopy(connectionString, SqlCeBulkCopyOptions.Default))
            {
                bulkInsert.DestinationTableName = "Chapter";
                bulkInsert.WriteToServer(listChapter);
            }

            watch.Stop();
            log.Write(Log.MsgType.Information, string.Format("[{0}:{1:00}] BulkInsertChapter finished", watch.Elapsed.Minutes, watch.Elapsed.Seconds));
        }

        private void AddVerse()
        {
            try
            {
                // Verse markup longer than 450 characters is split: for example, 500 characters
                // leave the first 450 in Xml and the remaining 50 in XmlExtra, while 450 or fewer
                // keep Xml whole and set XmlExtra to null.
                if (currentVerseTable.Xml.Length >= 451)
                {
                    currentVerseTable.XmlExtra = currentVerseTable.Xml.Substring(450);
                    currentVerseTable.Xml = currentVerseTable.Xml.Substring(0, 450);
                }
                else
                {
                    currentVerseTable.XmlExtra = null;
                }

                // A new Verse is filled field by field, so the queued row is a separate object
                // from currentVerseTable, which is reused for the next verse.
                Verse verseTable = new Verse();
                verseTable.VerseId = currentVerseTable.VerseId;
                verseTable.ChapterId = currentVerseTable.ChapterId;
                verseTable.BookId = currentVerseTable.BookId;
                verseTable.LibraryId = currentVerseTable.LibraryId;
                verseTable.Addendum = currentVerseTable.Addendum;
                verseTable.Xml = currentVerseTable.Xml;
                verseTable.XmlExtra = currentVerseTable.XmlExtra;

                listVerse.Add(verseTable);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void BulkInsertVerse()
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            using (SqlCeBulkCopy bulkInsert = new SqlCeBulkCopy(connectionString, SqlCeBulkCopyOptions.Default))
            {
                bulkInsert.DestinationTableName = "Verse";
                bulkInsert.WriteToServer(listVerse);
            }

            watch.Stop();
            log.Write(Log.MsgType.Information, string.Format("[{0}:{1:00}] BulkInsertVerse finished", watch.Elapsed.Minutes, watch.Elapsed.Seconds));
        }

        private void AddWord()
        {
            try
            {
                // Separators include ASCII spaces and punctuation, the hyphen, and the full-width
                // and CJK punctuation marks listed here.
                char[] charSeparators = new char[] { ' ', '\t', '!', ',', '.', ':', ';', '?', '(', ')', ']', '[', '，', '。', '、', '；', '：', '？', '﹖', '！', '-', '─', '﹕', '－', '．' };
                // The joined Xml and XmlExtra go through Formatting.RemoveHtml before splitting,
                // and empty pieces are dropped; for example "In the beginning, God" gives "In",
                // "the", "beginning", "God" with Sequence 0 to 3.
                string[] result = Formatting.RemoveHtml(currentVerseTable.Xml + currentVerseTable.XmlExtra).Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);

                // i is a byte and records each word's position within the verse.
                byte i = 0;
                foreach (string s in result)
                {
                    Word wordRecord = new Word();

                    // Words over 32 characters keep only their first 32 as WordId, and the full
                    // word and its length are logged; the mapping row still refers to the
                    // shortened id.
                    if (s.Length > 32)
                    {
                        wordRecord.WordId = s.Substring(0, 32);
                        log.Write(Log.MsgType.Information, "Word [{0}] size [{1}] too long. Skipped.", s, s.Length);
                    }
                    else
                    {
                        wordRecord.WordId = s;
                    }

                    // The language is the one from the most recent language element, not one
                    // stored on the verse.
                    wordRecord.LanguageId = currentLanguageTable.LanguageId;
                    // The key hashes the word text followed by the language id as text, so "light"
                    // in language 3 hashes "light3"; the same spelling in another language is a
                    // separate word.
                    long key = Encryption.GetMD5HashInt64(wordRecord.WordId + wordRecord.LanguageId.ToString());

                    // Only the first occurrence of a word is queued for the Word table, while
                    // every occurrence gets its own mapping row below.
                    if (hashWord.ContainsKey(key) == false)
                    {
                        hashWord.Add(key, true);
                        listWord.Add(wordRecord);
                    }

                    VerseWordMapping mappingRecord = new VerseWordMapping();
                    mappingRecord.Sequence = i;
                    mappingRecord.WordId = wordRecord.WordId;
                    mappingRecord.LanguageId = currentLanguageTable.LanguageId;
                    mappingRecord.Addendum = currentVerseTable.Addendum;
                    mappingRecord.VerseId = currentVerseTable.VerseId;
                    mappingRecord.ChapterId = currentVerseTable.ChapterId;
                    mappingRecord.BookId = currentVerseTable.BookId;
                    mappingRecord.LibraryId = currentVerseTable.LibraryId;

                    listVerseWordMapping.Add(mappingRecord);

                    i++;
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void BulkInsertWord()
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            using (SqlCeBulkCopy bulkInsert = new SqlCeBulkCopy(connectionString, SqlCeBulkCopyOptions.Default))
            {
                bulkInsert.DestinationTableName = "Word";
                bulkInsert.WriteToServer(listWord);
            }

            watch.Stop();
            log.Write(Log.MsgType.Information, string.Format("[{0}:{1:00}] BulkInsertWord finished", watch.Elapsed.Minutes, watch.Elapsed.Seconds));
        }

        private void BulkInsertVerseWordMapping()
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            using (SqlCeBulkCopy bulkInsert = new SqlCeBulkCopy(connectionString, SqlCeBulkCopyOptions.Default))
            {
                bulkInsert.DestinationTableName = "VerseWordMapping";
                bulkInsert.WriteToServer(listVerseWordMapping);
            }

            watch.Stop();
            log.Write(Log.MsgType.Information, string.Format("[{0}:{1:00}] BulkInsertVerseWordMapping finished", watch.Elapsed.Minutes, watch.Elapsed.Seconds));
        }

        /// <summary>
        /// The copy is queued only if its LanguageId has not been seen, so the name, direction and
        /// encoding of the first occurrence are kept.
        /// </summary>
        private void AddLanguage()
        {
            try
            {
                Language lang = new Language();
                lang.LanguageId = currentLanguageTable.LanguageId;
                lang.Name = currentLanguageTable.Name;
                lang.RightToLeft = currentLanguageTable.RightToLeft;
                lang.Encoding = currentLanguageTable.Encoding;

                if (hashLanguage.ContainsKey(lang.LanguageId) == false)
                {
                    hashLanguage.Add(lang.LanguageId, true);
                    listLanguage.Add(lang);
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void BulkInsertLanguage()
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            using (SqlCeBulkCopy bulkInsert = new SqlCeBulkCopy(connectionString, SqlCeBulkCopyOptions.Default))
            {
                bulkInsert.DestinationTableName = "Language";
                bulkInsert.WriteToServer(listLanguage);
            }

            watch.Stop();
            log.Write(Log.MsgType.Information, string.Format("[{0}:{1:00}] BulkInsertLanguage finished", watch.Elapsed.Minutes, watch.Elapsed.Seconds));
        }

        /// <summary>
        /// Every entry gets a new Guid, so the same headword appearing twice produces two Lexicon
        /// rows with different ids.
        /// </summary>
        public void AddLexicon(string word, byte languageId, string definitionXml)
        {
            try
            {
                Lexicon lexRecord = new Lexicon();

                lexRecord.LexiconId = System.Guid.NewGuid();
                // The stored WordId is lowercased and passed through Formatting.RemoveDiacritics,
                // which gives the Lexicon table a normalised form of the headword.
                lexRecord.WordId = Formatting.RemoveDiacritics(word.ToLower());

                lexRecord.LanguageId = languageId;
                // Definitions longer than 4000 characters keep only their first 4000.
                lexRecord.Definition = definitionXml.Length > 4000 ? definitionXml.Substring(0, 4000) : definitionXml;

                listLexicon.Add(lexRecord);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes every queued Lexicon row in one bulk copy; LoadDictionary clears the list
        /// afterwards.
        /// </summary>
        private void BulkInsertLexicon()
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            using (SqlCeBulkCopy bulkInsert = new SqlCeBulkCopy(connectionString, SqlCeBulkCopyOptions.Default))
            {
                bulkInsert.DestinationTableName = "Lexicon";
                bulkInsert.WriteToServer(listLexicon);
            }

            watch.Stop();
            log.Write(Log.MsgType.Information, string.Format("[{0}:{1:00}] BulkInsertLexicon finished", watch.Elapsed.Minutes, watch.Elapsed.Seconds));
        }
    }
}
