/*
 * Builds lookup tables for text collections (libraries) and for books the first time it is used,
 * then converts between enum values, byte ids and names. The private constructor fills the library
 * maps and then the book maps, and every caller shares that one object through the Instance
 * property. Each area keeps one dictionary from enum to its information object and two reverse
 * dictionaries from long name and short name back to the enum, all compared without regard to
 * case. Id and name lookups use the dictionary indexer, so an unknown key throws rather than
 * returning a default. The language lookup by string returns 0 instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Types;

namespace Evvelia.Common.Resources {
    /// <summary>
    /// Singleton holder of the definition tables. The constructor is private, so Instance is the
    /// only way to get an object, and the tables are built during that first access.
    /// </summary>
    public class EvveliaDefinitions {
        /// <summary>
        /// volatile makes the write of the fully constructed object visible to threads that read
        /// this field outside the lock in Instance.
        /// </summary>
        static volatile EvveliaDefinitions instance = null;  
        /// <summary>
        /// Lock object used only while the first object is built. Reads of Instance after that
        /// never take it.
        /// </summary>
        static object syncRoot = new object(); 
        static Log log = Log.Instance;

        /// <summary>
        /// Primary library table. Both library name maps below are built by reading its entries
        /// back, so InitLibrary must fill it before building them.
        /// </summary>
        Dictionary<LibraryId, LibraryInformation> libraryInfoById = new Dictionary<LibraryId, LibraryInformation>();
        /// <summary>
        /// Keys compare with OrdinalIgnoreCase, so "douay rheims ot" finds the same entry as "Douay
        /// Rheims OT". Two names that differ only in case count as one key, and the second Add
        /// would throw ArgumentException.
        /// </summary>
        Dictionary<string, LibraryId> libraryIdByLongName = new Dictionary<string, LibraryId>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Same case-insensitive rule as the long-name map: if an entry's short name is "DNT", a
        /// lookup of "dnt" finds it.
        /// </summary>
        Dictionary<string, LibraryId> libraryIdByShortName = new Dictionary<string, LibraryId>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Book table filled by InitBook. The two book name maps below are built from every name in
        /// each entry's long and short name lists, not from a single name per book.
        /// </summary>
        Dictionary<Evvelia.Common.Types.BookId, BookInformation> bookInfoById = new Dictionary<Evvelia.Common.Types.BookId, BookInformation>();
        /// <summary>
        /// Unlike the library maps, this map holds every name in every book's list. A name shared
        /// by several books keeps only the first book that InitBook's loops reach.
        /// </summary>
        Dictionary<string, Evvelia.Common.Types.BookId> bookIdByLongName = new Dictionary<string, Evvelia.Common.Types.BookId>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, Evvelia.Common.Types.BookId> bookIdByShortName = new Dictionary<string, Evvelia.Common.Types.BookId>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Libraries are filled before books. The two init steps write to separate dictionaries, so
        /// swapping them would not change any result.
        /// </summary>
        private EvveliaDefinitions() {
            InitLibrary();
            InitBook();
        }

        /// <summary>
        /// Double-checked locking. The outer null test skips the lock once the object exists. The
        /// inner test stops a thread that waited on the lock from building a second object, which
        /// would rerun both init methods.
        /// </summary>
        public static EvveliaDefinitions Instance {
            get {
                if (instance == null) {
                    lock (syncRoot) {
                        if (instance == null) {
                            // If the constructor throws, instance stays null and the next access
                            // to Instance tries again.
                            instance = new EvveliaDefinitions();
                        }
                    }
                }
                // Every caller gets the same object, so all callers share the same dictionaries.
                return instance;
            }
        }
        

        #region Library
        /// <summary>
        /// Registers ten collections, then builds both name maps from each entry's LibraryLongName
        /// and LibraryShortName properties rather than from the name lists passed in.
        /// </summary>
        private void InitLibrary() {
            // Each entry passes four long names, four short names and an integer to
            // LibraryInformation. Dictionary.Add throws ArgumentException on a repeated LibraryId,
            // so each id may appear once.
            libraryInfoById.Add(LibraryId.English_DouayRheims_OT, new LibraryInformation(LibraryId.English_DouayRheims_OT, new List<string>{"Douay Rheims OT", "Douay Rheims OT", "Douay Rheims OT","Douay Rheims OT"}, new List<string> { "DOT", "DOT", "DOT", "DOT" }, 10)); //01
            libraryInfoById.Add(LibraryId.English_DouayRheims_NT, new LibraryInformation(LibraryId.English_DouayRheims_NT, new List<string> { "Douay Rheims NT", "Douay Rheims NT", "Douay Rheims NT", "Douay Rheims NT" }, new List<string> { "DNT", "DNT", "DNT", "DNT" }, 110));//02
            libraryInfoById.Add(LibraryId.French_Crampon_OT, new LibraryInformation(LibraryId.French_Crampon_OT, new List<string> { "French Crampon OT", "French Crampon OT", "French Crampon OT", "French Crampon OT" }, new List<string> { "FCO", "FCO", "FCO", "FCO" }, 20));//11
            libraryInfoById.Add(LibraryId.French_Crampon_NT, new LibraryInformation(LibraryId.French_Crampon_NT, new List<string> { "French Crampon NT", "French Crampon NT", "French Crampon NT", "French Crampon NT" }, new List<string> { "FCN", "FCN", "FCN", "FCN" }, 120));//12
            libraryInfoById.Add(LibraryId.Chinese_SBV_OT, new LibraryInformation(LibraryId.Chinese_SBV_OT, new List<string> { "Chinese SBV OT", "Chinese SBV OT", "Chinese SBV OT", "Chinese SBV OT" }, new List<string> { "SBO", "SBO", "SBO", "SBO" }, 70));//71
            libraryInfoById.Add(LibraryId.Chinese_SBV_NT, new LibraryInformation(LibraryId.Chinese_SBV_NT, new List<string> { "Chinese SBV NT", "Chinese SBV NT", "Chinese SBV NT", "Chinese SBV NT" }, new List<string> { "SBN", "SBN", "SBN", "SBN" }, 170));//72
            libraryInfoById.Add(LibraryId.Latin_Vulgate_OT, new LibraryInformation(LibraryId.Latin_Vulgate_OT, new List<string> { "Latin Vulgate OT", "Latin Vulgate OT", "Latin Vulgate OT", "Latin Vulgate OT" }, new List<string> { "VOT", "VOT", "VOT", "VOT" }, 90));//211
            libraryInfoById.Add(LibraryId.Latin_Vulgate_NT, new LibraryInformation(LibraryId.Latin_Vulgate_NT, new List<string> { "Latin Vulgate NT", "Latin Vulgate NT", "Latin Vulgate NT", "Latin Vulgate NT" }, new List<string> { "VNT", "VNT", "VNT", "VNT" }, 250));//212
            libraryInfoById.Add(LibraryId.Greek_Septuagint_OT, new LibraryInformation(LibraryId.Greek_Septuagint_OT, new List<string> { "Greek Septuagint OT", "Greek Septuagint OT", "Greek Septuagint OT", "Greek Septuagint OT" }, new List<string> { "GOT", "GOT", "GOT", "GOT" }, 95));//221
            libraryInfoById.Add(LibraryId.Greek_Received_Text_NT, new LibraryInformation(LibraryId.Greek_Received_Text_NT, new List<string> { "Greek Received Text NT", "Greek Received Text NT", "Greek Received Text NT", "Greek Received Text NT" }, new List<string> { "GNT", "GNT", "GNT", "GNT" }, 255));//222

            // Each indexer read here depends on an entry added above, so a line for an id that was
            // never added throws KeyNotFoundException. Add throws if two libraries share a long
            // name, ignoring case.
            libraryIdByLongName.Add(libraryInfoById[LibraryId.English_DouayRheims_OT].LibraryLongName, LibraryId.English_DouayRheims_OT);
            libraryIdByLongName.Add(libraryInfoById[LibraryId.English_DouayRheims_NT].LibraryLongName, LibraryId.English_DouayRheims_NT);
            libraryIdByLongName.Add(libraryInfoById[LibraryId.French_Crampon_OT].LibraryLongName, LibraryId.French_Crampon_OT);
            libraryIdByLongName.Add(libraryInfoById[LibraryId.French_Crampon_NT].LibraryLongName, LibraryId.French_Crampon_NT);
            libraryIdByLongName.Add(libraryInfoById[LibraryId.Chinese_SBV_OT].LibraryLongName, LibraryId.Chinese_SBV_OT);
            libraryIdByLongName.Add(libraryInfoById[LibraryId.Chinese_SBV_NT].LibraryLongName, LibraryId.Chinese_SBV_NT);
            libraryIdByLongName.Add(libraryInfoById[LibraryId.Latin_Vulgate_OT].LibraryLongName, LibraryId.Latin_Vulgate_OT);
            libraryIdByLongName.Add(libraryInfoById[LibraryId.Latin_Vulgate_NT].LibraryLongName, LibraryId.Latin_Vulgate_NT);
            libraryIdByLongName.Add(libraryInfoById[LibraryId.Greek_Septuagint_OT].LibraryLongName, LibraryId.Greek_Septuagint_OT);
            libraryIdByLongName.Add(libraryInfoById[LibraryId.Greek_Received_Text_NT].LibraryLongName, LibraryId.Greek_Received_Text_NT);

            // Same pattern for short names. Adding a library therefore takes one line in each of
            // the three blocks of this method.
            libraryIdByShortName.Add(libraryInfoById[LibraryId.English_DouayRheims_OT].LibraryShortName, LibraryId.English_DouayRheims_OT);
            libraryIdByShortName.Add(libraryInfoById[LibraryId.English_DouayRheims_NT].LibraryShortName, LibraryId.English_DouayRheims_NT);
            libraryIdByShortName.Add(libraryInfoById[LibraryId.French_Crampon_OT].LibraryShortName, LibraryId.French_Crampon_OT);
            libraryIdByShortName.Add(libraryInfoById[LibraryId.French_Crampon_NT].LibraryShortName, LibraryId.French_Crampon_NT);
            libraryIdByShortName.Add(libraryInfoById[LibraryId.Chinese_SBV_OT].LibraryShortName, LibraryId.Chinese_SBV_OT);
            libraryIdByShortName.Add(libraryInfoById[LibraryId.Chinese_SBV_NT].LibraryShortName, LibraryId.Chinese_SBV_NT);
            libraryIdByShortName.Add(libraryInfoById[LibraryId.Latin_Vulgate_OT].LibraryShortName, LibraryId.Latin_Vulgate_OT);
            libraryIdByShortName.Add(libraryInfoById[LibraryId.Latin_Vulgate_NT].LibraryShortName, LibraryId.Latin_Vulgate_NT);
            libraryIdByShortName.Add(libraryInfoById[LibraryId.Greek_Septuagint_OT].LibraryShortName, LibraryId.Greek_Septuagint_OT);
            libraryIdByShortName.Add(libraryInfoById[LibraryId.Greek_Received_Text_NT].LibraryShortName, LibraryId.Greek_Received_Text_NT);
        }

        /// <summary>
        /// Returns the internal dictionary itself, not a copy. Changes made through it are seen by
        /// the id lookups but are not reflected in the name maps built at startup.
        /// </summary>
        public Dictionary<LibraryId, LibraryInformation> GetLibraryInformation() {
            return libraryInfoById;
        }

        /// <summary>
        /// Only casts the enum to byte. No table is consulted, so this returns a value even for an
        /// enum member with no entry.
        /// </summary>
        public byte GetLibraryIdByEnum(LibraryId id) {
            return (byte)id;
        }

        /// <summary>
        /// Exact, case-insensitive match against the long-name map. An unknown name throws
        /// KeyNotFoundException and null throws ArgumentNullException, both from the dictionary
        /// indexer.
        /// </summary>
        public byte GetLibraryIdByLongName(string longName) {
            return (byte)libraryIdByLongName[longName];
        }

        /// <summary>
        /// Same behavior as the long-name lookup, but against the short-name map.
        /// </summary>
        public byte GetLibraryIdByShortName(string shortName) {
            return (byte)libraryIdByShortName[shortName];
        }

        /// <summary>
        /// Any byte converts to LibraryId, but only values registered in InitLibrary are keys. Any
        /// other value throws KeyNotFoundException from the indexer.
        /// </summary>
        public LibraryInformation GetLibraryInformationById(byte id) {
            return libraryInfoById[(LibraryId)id];
        }

        /// <summary>
        /// Same lookup as the byte overload, without the conversion step.
        /// </summary>
        public LibraryInformation GetLibraryInformationById(LibraryId id) {
            return libraryInfoById[id];
        }
        #endregion Library

        #region Book
        /// <summary>
        /// Public, but a second call throws ArgumentException from the first Add, because every
        /// BookId is already present. The constructor is the only caller shown. Each entry passes
        /// five long names, five short names and an integer, and the two loops at the end then
        /// index every one of those names.
        /// </summary>
        public void InitBook() {
            bookInfoById.Add(BookId.Genesis, new BookInformation(BookId.Genesis, new List<string> { "Genesis", "Genesis", "Genèse", "Genesis", "Γένεσις" }, new List<string> { "Gen", "Gen", "Gen", "Gen", "Γέν" }, 1));
            bookInfoById.Add(BookId.Exodus, new BookInformation(BookId.Exodus, new List<string> { "Exodus", "Exodus", "Exode", "Exodus", "Ἔξοδος" }, new List<string> { "Ex", "Ex", "Ex", "Ex", "Ἔξ" }, 2));
            bookInfoById.Add(BookId.Leviticus, new BookInformation(BookId.Leviticus, new List<string> { "Leviticus", "Leviticus", "Lévitique", "Leviticus", "Λευϊτικόν" }, new List<string> { "Lev", "Lev", "Lév", "Lev", "Λευ" }, 3));
            bookInfoById.Add(BookId.Numbers, new BookInformation(BookId.Numbers, new List<string> { "Numbers", "Numbers", "Nombres", "Numeri", "Ἀριθμοί" }, new List<string> { "Num", "Num", "Nom", "Num", "Ἀρι" }, 4));
            bookInfoById.Add(BookId.Deuteronomy, new BookInformation(BookId.Deuteronomy, new List<string> { "Deuteronomy", "Deuteronomy", "Deutéronome", "Deuteronomium", "Δευτερονόμιον" }, new List<string> { "Deut", "Deut", "Deut", "Deut", "Δευτ" }, 5));
            bookInfoById.Add(BookId.Joshua, new BookInformation(BookId.Joshua, new List<string> { "Joshua", "Josue", "Josué", "Josue", "Ἰησοῦς" }, new List<string> { "Josh", "Jos", "Jos", "Jos", "Ἰησ" }, 6));
            // Judges lists "Jud" among its short names, and so does Judith below. The short-name
            // loop keeps whichever book it reaches first for "Jud". Judith also lists "Judith" as
            // a short name, so it stays reachable by that name either way.
            bookInfoById.Add(BookId.Judges, new BookInformation(BookId.Judges, new List<string> { "Judges", "Judges", "Juges", "Judicum", "Κριταί" }, new List<string> { "Judg", "Judg", "Jug", "Jud", "Κριτ" }, 7));
            bookInfoById.Add(BookId.Ruth, new BookInformation(BookId.Ruth, new List<string> { "Ruth", "Ruth", "Ruth", "Ruth", "Ῥούθ" }, new List<string> { "Ruth", "Ruth", "Ruth", "Ruth", "Ῥούθ" }, 8));
            // I_Kings and II_Kings are added before I_Samuel and II_Samuel. This affects which book wins a
            // shared name in the loops below: "1 Kings" is a long name of both I_Kings and I_Samuel,
            // and "1Ki" is a short name of both.
            bookInfoById.Add(BookId.I_Kings, new BookInformation(BookId.I_Kings, new List<string> { "1 Kings", "3 Kings", "3 Rois", "Regum III", "Βασιλειῶν Γʹ" }, new List<string> { "1Ki", "3Ki", "3Roi", "3Reg", "ΒασΓʹ" }, 11));
            bookInfoById.Add(BookId.II_Kings, new BookInformation(BookId.II_Kings, new List<string> { "2 Kings", "4 Kings", "4 Rois", "Regum IV", "Βασιλειῶν Δʹ" }, new List<string> { "2Ki", "4Ki", "4Roi", "4Reg", "ΒασΔʹ" }, 12));
            bookInfoById.Add(BookId.I_Samuel, new BookInformation(BookId.I_Samuel, new List<string> { "1 Samuel", "1 Kings", "1 Rois", "Regum I", "Βασιλειῶν Αʹ" }, new List<string> { "1Sam", "1Ki", "1Roi", "1Reg", "ΒασΑʹ" }, 9));
            bookInfoById.Add(BookId.II_Samuel, new BookInformation(BookId.II_Samuel, new List<string> { "2 Samuel", "2 Kings", "2 Rois", "Regum II", "Βασιλειῶν Βʹ" }, new List<string> { "2Sam", "2Ki", "2Roi", "2Reg", "ΒασΒʹ" }, 10));
            bookInfoById.Add(BookId.I_Chronicles, new BookInformation(BookId.I_Chronicles, new List<string> { "1 Chronicles", "1 Paralipomenon", "1 Chroniques", "Paralipomenon I", "Παραλειπομένων Αʹ" }, new List<string> { "1Chron", "1Par", "1Chron", "1Par", "ΠαραΑʹ" }, 13));
            bookInfoById.Add(BookId.II_Chronicles, new BookInformation(BookId.II_Chronicles, new List<string> { "2 Chronicles", "2 Paralipomenon", "2 Chroniques", "Paralipomenon II", "Παραλειπομένων Βʹ" }, new List<string> { "2Chron", "2Par", "2Chron", "2Par", "ΠαραΒʹ" }, 14));
            bookInfoById.Add(BookId.Ezra, new BookInformation(BookId.Ezra, new List<string> { "Ezra", "1 Esdras", "1 Esdras", "Esdrae I", "Ἔσδρας Αʹ" }, new List<string> { "Ezra", "1Esd", "1Esd", "1Esd", "ἜσδΑʹ" }, 15));
            bookInfoById.Add(BookId.Nehemiah, new BookInformation(BookId.Nehemiah, new List<string> { "Nehemiah", "2 Esdras", "2 Esdras", "Esdrae II", "Ἔσδρας Βʹ" }, new List<string> { "Neh", "2Esd", "2Esd", "2Esd", "ἜσδΒʹ" }, 16));
            bookInfoById.Add(BookId.Tobit, new BookInformation(BookId.Tobit, new List<string> { "Tobit", "Tobias", "Tobie", "Tobias", "Τωβίτ" }, new List<string> { "Tob", "Tob", "Tob", "Tob", "Τωβ" }, 17));
            bookInfoById.Add(BookId.Judith, new BookInformation(BookId.Judith, new List<string> { "Judith", "Judith", "Judith", "Judith", "Ἰουδίθ" }, new List<string> { "Jud", "Jud", "Jud", "Judith", "Ἰουδ" }, 18));
            bookInfoById.Add(BookId.Esther, new BookInformation(BookId.Esther, new List<string> { "Esther", "Esther", "Esther", "Esther", "Ἐσθήρ" }, new List<string> { "Esth", "Esth", "Esth", "Esth", "Ἐσθήρ" }, 19));
            bookInfoById.Add(BookId.Job, new BookInformation(BookId.Job, new List<string> { "Job", "Job", "Job", "Job", "Ἰώβ" }, new List<string> { "Job", "Job", "Job", "Job", "Ἰώβ" }, 20));
            bookInfoById.Add(BookId.Psalms, new BookInformation(BookId.Psalms, new List<string> { "Psalms", "Psalms", "Psaumes", "Psalmi", "Ψαλμοί" }, new List<string> { "Ps", "Ps", "Ps", "Ps", "Ψαλ" }, 21));
            bookInfoById.Add(BookId.Proverbs, new BookInformation(BookId.Proverbs, new List<string> { "Proverbs", "Proverbs", "Proverbes", "Proverbia", "Παροιμίαι" }, new List<string> { "Prov", "Prov", "Prov", "Prov", "Παρ" }, 22));
            bookInfoById.Add(BookId.Ecclesiastes, new BookInformation(BookId.Ecclesiastes, new List<string> { "Ecclesiastes", "Ecclesiastes", "Ecclésiaste", "Ecclesiastes", "Ἐκκλησιαστής" }, new List<string> { "Eccles", "Eccles", "Ecclés", "Eccles", "Ἐκκλ" }, 23));
            bookInfoById.Add(BookId.SongOfSolomon, new BookInformation(BookId.SongOfSolomon, new List<string> { "Song of Solomon", "Canticles", "Cantique", "Canticum Canticorum", "Ἆσμα Ἀσμάτων" }, new List<string> { "Song", "Cant", "Cant", "Cant", "Ἆσμα" }, 24));
            bookInfoById.Add(BookId.Wisdom, new BookInformation(BookId.Wisdom, new List<string> { "Wisdom", "Wisdom", "Sagesse", "Sapientia", "Σοφία Σαλoμῶντος" }, new List<string> { "Wis", "Wis", "Sag", "Sap", "Σαλ" }, 25));
            bookInfoById.Add(BookId.Sirach, new BookInformation(BookId.Sirach, new List<string>{ "Sirach", "Ecclesiasticus", "Sirac", "Ecclesiasticus", "Σοφία Σειράχ" }, new List<string> { "Sir", "Eccli", "Sir", "Eccli", "Σει" }, 26));
            bookInfoById.Add(BookId.Isaiah, new BookInformation(BookId.Isaiah, new List<string>{ "Isaiah", "Isaias", "Isaïe", "Isaias", "Ἠσαΐας" }, new List<string> { "Isa", "Isa", "Isa", "Isa", "Ἠσα" }, 27));
            bookInfoById.Add(BookId.Jeremiah, new BookInformation(BookId.Jeremiah, new List<string> { "Jeremiah", "Jeremias", "Jérémie", "Jeremias", "Ἱερεμίας" }, new List<string> { "Jer", "Jer", "Jér", "Jer", "Ἱερ" }, 28));
            bookInfoById.Add(BookId.Lamentations, new BookInformation(BookId.Lamentations, new List<string> { "Lamentations", "Lamentations", "Lamentations", "Lamentationes", "Θρῆνοι" }, new List<string> { "Lam", "Lam", "Lam", "Lam", "Θρῆ" }, 29));
            bookInfoById.Add(BookId.Baruch, new BookInformation(BookId.Baruch, new List<string> { "Baruch", "Baruch", "Baruch", "Baruch", "Βαρούχ" }, new List<string> { "Bar", "Bar", "Bar", "Bar", "Βαρ" }, 30));
            bookInfoById.Add(BookId.Ezekiel, new BookInformation(BookId.Ezekiel, new List<string> { "Ezekiel", "Ezechiel", "Ezéchiel", "Ezechiel", "Ἰεζεκιήλ" }, new List<string> { "Ezek", "Ezech", "Ezéch", "Ezech", "Ἰεζ" }, 31));
            bookInfoById.Add(BookId.Daniel, new BookInformation(BookId.Daniel, new List<string> { "Daniel", "Daniel", "Daniel", "Daniel", "Δανιήλ" }, new List<string> { "Dan", "Dan", "Dan", "Dan", "Δαν" }, 32));
            bookInfoById.Add(BookId.Hosea, new BookInformation(BookId.Hosea, new List<string> { "Hosea", "Osee", "Osée", "Osee", "Ὡσηέ" }, new List<string> { "Hos", "Osee", "Osée", "Osee", "Ὡσηέ" }, 33));
            bookInfoById.Add(BookId.Joel, new BookInformation(BookId.Joel, new List<string> { "Joel", "Joel", "Joël", "Joel", "Ἰωήλ" }, new List<string> { "Joel", "Joel", "Joël", "Joel", "Ἰωήλ" }, 34));
            bookInfoById.Add(BookId.Amos, new BookInformation(BookId.Amos, new List<string> { "Amos", "Amos", "Amos", "Amos", "Ἀμώς" }, new List<string> { "Amos", "Amos", "Amos", "Amos", "Ἀμώς" }, 35));
            bookInfoById.Add(BookId.Obadiah, new BookInformation(BookId.Obadiah, new List<string> { "Obadiah", "Abdias", "Abdias", "Abdias", "Ὀβδίου" }, new List<string> { "Obad", "Abd", "Abd", "Abd", "Ὀβδ" }, 36));
            bookInfoById.Add(BookId.Jonah, new BookInformation( BookId.Jonah, new List<string> { "Jonah", "Jonas", "Jonas", "Jonas", "Ἰωνᾶς" }, new List<string> { "Jon", "Jon", "Jon", "Jon", "Ἰων" }, 37));
            bookInfoById.Add(BookId.Micah, new BookInformation(BookId.Micah, new List<string> { "Micah", "Micheas", "Michée", "Michaea", "Μιχαίας" }, new List<string> { "Mic", "Mich", "Mich", "Mich", "Μιχ" }, 38));
            bookInfoById.Add(BookId.Nahum, new BookInformation(BookId.Nahum, new List<string> { "Nahum", "Nahum", "Nahum", "Nahum", "Ναούμ" }, new List<string> { "Nah", "Nah", "Nah", "Nah", "Ναο" }, 39));
            bookInfoById.Add(BookId.Habakkuk, new BookInformation(BookId.Habakkuk, new List<string> { "Habakkuk", "Habacuc", "Habacuc", "Habacuc", "Ἀμβακούμ" }, new List<string> { "Hab", "Hab", "Hab", "Hab", "Ἀμβ" }, 40));
            bookInfoById.Add(BookId.Zephaniah, new BookInformation(BookId.Zephaniah, new List<string> { "Zephaniah", "Sophonias", "Sophonie", "Sophonias", "Σοφονίας" }, new List<string> { "Zeph", "Soph", "Soph", "Soph", "Σοφ" }, 41));
            bookInfoById.Add(BookId.Haggai, new BookInformation(BookId.Haggai, new List<string> { "Haggai", "Aggeus", "Aggée", "Aggaeus", "Ἀγγαῖος" }, new List<string> { "Hag", "Agg", "Agg", "Agg", "Ἀγγ" }, 42));
            bookInfoById.Add(BookId.Zechariah, new BookInformation(BookId.Zechariah, new List<string> { "Zechariah", "Zacharias", "Zacharie", "Zacharias", "Ζαχαρίας" }, new List<string> { "Zech", "Zach", "Zach", "Zach", "Ζαχ" }, 43));
            bookInfoById.Add(BookId.Malachi, new BookInformation(BookId.Malachi, new List<string> { "Malachi", "Malachias", "Malachi", "Malachias", "Μαλαχίας" }, new List<string> { "Mal", "Mal", "Mal", "Mal", "Μαλ" }, 44));
            bookInfoById.Add(BookId.I_Maccabees, new BookInformation(BookId.I_Maccabees, new List<string> { "1 Maccabees", "1 Machabees", "1 Maccabées", "Machabaeorum I", "Μακκαβαίων Αʹ" }, new List<string> { "1Mac", "1Mac", "1Mac", "1Mac", "ΜακΑʹ" }, 45));
            bookInfoById.Add(BookId.II_Maccabees, new BookInformation(BookId.II_Maccabees, new List<string> { "2 Maccabees", "2 Machabees", "2 Maccabées", "Machabaeorum II", "Μακκαβαίων Βʹ" }, new List<string> { "2Mac", "2Mac", "2Mac", "2Mac", "ΜακΒʹ" }, 46));
            bookInfoById.Add(BookId.Matthew, new BookInformation(BookId.Matthew, new List<string> { "Matthew", "Matthew", "Matthieu", "Matthaeus", "Κατα Ματθαιον" }, new List<string> { "Mt", "Mt", "Mt", "Mt", "Ματ" }, 101));
            bookInfoById.Add(BookId.Mark, new BookInformation(BookId.Mark, new List<string> { "Mark", "Mark", "Marc", "Marcus", "Κατα Μάρκον" }, new List<string> { "Mk", "Mk", "Mc", "Mc", "Μάρ" }, 102));
            bookInfoById.Add(BookId.Luke, new BookInformation(BookId.Luke, new List<string> { "Luke", "Luke", "Luc", "Lucas", "Κατα Λουκαν" }, new List<string> { "Lk", "Lk", "Lc", "Lc", "Λου" }, 103));
            bookInfoById.Add(BookId.John, new BookInformation(BookId.John, new List<string> { "John", "John", "Jean", "Joannes", "Κατα Ίωάννου" }, new List<string> { "Jn", "Jn", "Jn", "Jo", "Ίωά" }, 104));
            bookInfoById.Add(BookId.Acts_of_Apostles, new BookInformation(BookId.Acts_of_Apostles, new List<string> { "Acts of Apostles", "Acts of Apostles", "Actes des Apôtres", "Actus Apostolorum", "Πραξεις Άποστόλων" }, new List<string> { "Acts", "Acts", "Actes", "Act", "Άποσ" }, 105));
            bookInfoById.Add(BookId.Romans, new BookInformation(BookId.Romans, new List<string> { "Romans", "Romans", "Romains", "ad Romanos", "Πρòς Ρωμαίους" }, new List<string> { "Rom", "Rom", "Rom", "Rom", "Ρωμ" }, 106));
            bookInfoById.Add(BookId.I_Corinthians, new BookInformation(BookId.I_Corinthians, new List<string> { "1 Corinthians", "1 Corinthians", "1 Corinthiens", "ad Corinthios I", "Πρòς Κορινθίους Αʹ" }, new List<string> { "1Cor", "1Cor", "1Cor", "1Cor", "ΚορΑʹ" }, 107));
            bookInfoById.Add(BookId.II_Corinthians, new BookInformation(BookId.II_Corinthians, new List<string> { "2 Corinthians", "2 Corinthians", "2 Corinthiens", "ad Corinthios II", "Πρòς Κορινθίους Βʹ" }, new List<string> { "2Cor", "2Cor", "2Cor", "2Cor", "ΚορΒʹ" }, 108));
            bookInfoById.Add(BookId.Galatians, new BookInformation(BookId.Galatians, new List<string> { "Galatians", "Galatians", "Galates", "ad Galatas", "Πρòς Γαλάτας" }, new List<string> { "Gal", "Gal", "Gal", "Gal", "Γαλ" }, 109));
            bookInfoById.Add(BookId.Ephesians, new BookInformation(BookId.Ephesians, new List<string> { "Ephesians", "Ephesians", "Ephésiens", "ad Ephesios", "Πρòς Έφεσίους" }, new List<string> { "Eph", "Eph", "Eph", "Eph", "Έφε" }, 110));
            bookInfoById.Add(BookId.Philippians, new BookInformation(BookId.Philippians, new List<string> { "Philippians", "Philippians", "Philippiens", "ad Philippenses", "Πρòς Φιλιππησίους" }, new List<string> { "Phil", "Phil", "Phil", "Phil", "Φιλ" }, 111));
            bookInfoById.Add(BookId.Colossians, new BookInformation(BookId.Colossians, new List<string> { "Colossians", "Colossians", "Colossiens", "ad Colossenses", "Πρòς Κολοσσαεϊς" }, new List<string> { "Col", "Col", "Col", "Col", "Κολ" }, 112));
            bookInfoById.Add(BookId.I_Thessalonians, new BookInformation(BookId.I_Thessalonians, new List<string> { "1 Thessalonians", "1 Thessalonians", "1 Thessaloniciens", "ad Thessalonicenses I", "Πρòς Θεσσαλονικεϊς Αʹ" }, new List<string> { "1Thess", "1Thess", "1Thess", "1Thess", "ΘεσσΑʹ" }, 113));
            bookInfoById.Add(BookId.II_Thessalonians, new BookInformation(BookId.II_Thessalonians, new List<string> { "2 Thessalonians", "2 Thessalonians", "2 Thessaloniciens", "ad Thessalonicenses II", "Πρòς Θεσσαλονικεϊς Βʹ" }, new List<string> { "2Thess", "2Thess", "2Thess", "2Thess", "ΘεσσΒʹ" }, 114));
            bookInfoById.Add(BookId.I_Timothy, new BookInformation(BookId.I_Timothy, new List<string> { "1 Timothy", "1 Timothy", "1 Timothée", "ad Timotheum I", "Πρòς Τιμόθεον Αʹ" }, new List<string> { "1Tim", "1Tim", "1Tim", "1Tim", "ΤιμΑʹ" }, 115));
            bookInfoById.Add(BookId.II_Timothy, new BookInformation(BookId.II_Timothy, new List<string> { "2 Timothy", "2 Timothy", "2 Timothée", "ad Timotheum II", "Πρòς Τιμόθεον Bʹ" }, new List<string> { "2Tim", "2Tim", "2Tim", "2Tim", "ΤιμBʹ" }, 116));
            bookInfoById.Add(BookId.Titus, new BookInformation(BookId.Titus, new List<string> { "Titus", "Titus", "Tite", "ad Titum", "Πρòς Τίτον" }, new List<string> { "Tit", "Tit", "Tite", "Tit", "Τίτ" }, 117));
            bookInfoById.Add(BookId.Philemon, new BookInformation(BookId.Philemon, new List<string> { "Philemon", "Philemon", "Philémon", "ad Philemonem", "Πρòς Φιλήμονα" }, new List<string> { "Philem", "Philem", "Philém", "Philem", "Φιλήμ" }, 118));
            bookInfoById.Add(BookId.Hebrews, new BookInformation(BookId.Hebrews, new List<string> { "Hebrews", "Hebrews", "Hébreux", "ad Hebraeos", "Πρòς Έβραίους" }, new List<string> { "Heb", "Heb", "Heb", "Heb", "Έβρ" }, 119));
            bookInfoById.Add(BookId.James, new BookInformation(BookId.James, new List<string> { "James", "James", "Jacques", "Jacobi", "Ίακωβου" }, new List<string> { "Jas", "Jas", "Jas", "Jac", "Ίακ" }, 120));
            bookInfoById.Add(BookId.I_Peter, new BookInformation(BookId.I_Peter, new List<string> { "1 Peter", "1 Peter", "1 Pierre", "Petri I", "Πετρου Αʹ" }, new List<string> { "1Pet", "1Pet", "1Pie", "1Pet", "ΠετΑʹ" }, 121));
            bookInfoById.Add(BookId.II_Peter, new BookInformation(BookId.II_Peter, new List<string> { "2 Peter", "2 Peter", "2 Pierre", "Petri II", "Πετρου Bʹ" }, new List<string> { "2Pet", "2Pet", "2Pie", "2Pet", "ΠετBʹ" }, 122));
            bookInfoById.Add(BookId.I_John, new BookInformation(BookId.I_John, new List<string> { "1 John", "1 John", "1 Jean", "Joannis I", "Ίωάννου Αʹ" }, new List<string> { "1Jn", "1Jn","1Jn","1Jo","ΊωάΑʹ" }, 123));
            bookInfoById.Add(BookId.II_John, new BookInformation(BookId.II_John, new List<string> { "2 John", "2 John", "2 Jean", "Joannis II", "Ίωάννου Bʹ" }, new List<string> { "2Jn", "2Jn","2Jn","2Jo","ΊωάBʹ" }, 124));
            bookInfoById.Add(BookId.III_John, new BookInformation(BookId.III_John, new List<string> { "3 John", "3 John", "3 Jean", "Joannis III", "Ίωάννου Γʹ" }, new List<string> { "3Jn", "3Jn","3Jn","3Jo","ΊωάΓʹ" }, 125));
            bookInfoById.Add(BookId.Jude, new BookInformation(BookId.Jude, new List<string> { "Jude", "Jude", "Jude", "Judae", "Ίούδα" }, new List<string> { "Jude", "Jude", "Jude", "Judae", "Ίού" }, 126));
            bookInfoById.Add(BookId.Revelation, new BookInformation(BookId.Revelation, new List<string> { "Revelation", "Apocalypse", "Apocalypse", "Apocalypsis", "Άποκάλυψις Ίωάννου" }, new List<string> { "Rev", "Apoc", "Apoc", "Apoc", "Άποκ" }, 127));

            // Long-name index: walks every book and every name in its list. Without the
            // ContainsKey guard, Add would throw on a name repeated within one book (Genesis lists
            // "Genesis" three times) and on a name shared across books.
            foreach (KeyValuePair<BookId, BookInformation> entry in bookInfoById) {
                foreach (string name in entry.Value.LongNameList) {
                    // Which book counts as first follows bookInfoById's enumeration order.
                    // Dictionary does not promise insertion order, so the winner for a shared name
                    // rests on how this dictionary enumerates.
                    if (!bookIdByLongName.ContainsKey(name)) {
                        bookIdByLongName.Add(name, entry.Key);
                    }
                }
             }
            // Short-name index, built the same way in a separate pass. Its winners are decided
            // independently of the long-name pass, so a short name and a long name of the same
            // book can resolve to different books when only one of them is shared.
            foreach (KeyValuePair<BookId, BookInformation> entry in bookInfoById) {
                foreach (string name in entry.Value.ShortNameList) {
                    if (!bookIdByShortName.ContainsKey(name)) {
                        bookIdByShortName.Add(name, entry.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the internal dictionary, not a copy. Edits made through it change later id
        /// lookups but leave both book name maps as InitBook built them.
        /// </summary>
        public Dictionary<BookId, BookInformation> GetBookInformation() {
            return bookInfoById;
        }

        /// <summary>
        /// Matches a long name from any position in a book's list, ignoring case. For example,
        /// "GENESIS", "genèse" and "Γένεσις" all return the byte of BookId.Genesis. An unknown name
        /// throws KeyNotFoundException.
        /// </summary>
        public byte GetBookIdByLongName(string longName) {
            return (byte)bookIdByLongName[longName];
        }

        /// <summary>
        /// Same rule for short names: "gen" and "Γέν" both return Genesis. A short name shared by
        /// two books returns the book that the InitBook loop kept.
        /// </summary>
        public byte GetBookIdByShortName(string shortName) {
            return (byte)bookIdByShortName[shortName];
        }

        /// <summary>
        /// Cast only. It does not check that the id has an entry in the book table.
        /// </summary>
        public byte GetBookIdByEnum(Evvelia.Common.Types.BookId id) {
            return (byte)id;
        }

        /// <summary>
        /// The cast to BookId never fails, but a byte with no registered book throws
        /// KeyNotFoundException from the indexer.
        /// </summary>
        public BookInformation GetBookInformationById(byte id) {
            return bookInfoById[(Evvelia.Common.Types.BookId)id];
        }

        /// <summary>
        /// Same lookup as the byte overload, without the conversion step.
        /// </summary>
        public BookInformation GetBookInformationById(Evvelia.Common.Types.BookId id) {
            return bookInfoById[id];
        }
        #endregion Book

        #region Language
        /// <summary>
        /// Parses a LanguageId member name through Enum.TryParse with ignoreCase set, so "english"
        /// and "ENGLISH" would both match a member named English. TryParse also accepts
        /// comma-separated names, combining their values, and numeric strings such as "3" even when
        /// no member has that value.
        /// </summary>
        public byte GetLanguageIdByName(string name) {
            LanguageId languageId;
            if (System.Enum.TryParse(name, true, out languageId)) {
                return (byte)languageId;
            }
            // Null, empty or unrecognized names return 0. That is the same byte a member with
            // value 0 would give, so the result alone does not show whether parsing failed.
            return 0;
        }
        /// <summary>
        /// Overload taking the enum itself. It is a plain cast, like GetBookIdByEnum and
        /// GetLibraryIdByEnum.
        /// </summary>
        public byte GetLanguageIdByName(LanguageId name) {
            return (byte)name;
        }
        #endregion Language
    }
}
