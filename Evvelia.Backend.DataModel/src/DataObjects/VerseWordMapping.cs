/*
 * Holds one row linking a verse position (library, book, chapter, verse, addendum) to a word by
 * WordId and LanguageId, plus a Sequence byte.
 */
namespace Evvelia.Backend.DataModel.DataObjects
{
    public class VerseWordMapping
    {
        #region Public Properties

        public byte LibraryId { get; set; }
        public byte BookId { get; set; }
        public byte ChapterId { get; set; }
        public byte VerseId { get; set; }
        public byte Addendum { get; set; }
        public string WordId { get; set; }
        public byte LanguageId { get; set; }
        public byte Sequence { get; set; }

        #endregion    
    }
}
