using Evvelia.Common.Resources;
using Evvelia.Common.Types;

namespace Evvelia.Backend.DataModel.DataObjects
{
    /// <summary>
    /// A library (one edition of scripture) as stored in the Library table. The names are not
    /// columns; they come from EvveliaDefinitions.
    /// </summary>
    public class Library
    {
        #region Constructors

        public Library()
        {
        }

        /// <summary>
        /// Copies the library columns of another record.
        /// </summary>
        public Library(Library copyFrom)
        {
            this.LibraryId = copyFrom.LibraryId;
            this.Type = copyFrom.Type;
            this.LanguageId = copyFrom.LanguageId;
            this.SortOrder = copyFrom.SortOrder;
        }

        #endregion

        #region Public Properties

        public byte LibraryId { get; set; }

        public LibraryType Type { get; set; }

        public byte LanguageId { get; set; }

        public int SortOrder { get; set; }

        /// <summary>
        /// The library's short name, e.g. "DOT".
        /// </summary>
        public string ShortName
        {
            get { return EvveliaDefinitions.Instance.GetLibraryInformationById(this.LibraryId).LibraryShortName; }
        }

        /// <summary>
        /// The library's long name, e.g. "Douay Rheims OT".
        /// </summary>
        public string LongName
        {
            get { return EvveliaDefinitions.Instance.GetLibraryInformationById(this.LibraryId).LibraryLongName; }
        }

        #endregion

        public override string ToString()
        {
            return this.LongName;
        }
    }
}
