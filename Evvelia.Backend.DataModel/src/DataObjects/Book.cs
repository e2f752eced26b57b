using Evvelia.Common.Configuration;
using Evvelia.Common.Resources;

namespace Evvelia.Backend.DataModel.DataObjects
{
    /// <summary>
    /// A book of a library. SortOrder and the names are the book's own; the library's are reached
    /// through a Library reference.
    /// </summary>
    public class Book : Library
    {
        #region Constructors

        public Book()
        {
        }

        /// <summary>
        /// Copies the library and book columns of another record.
        /// </summary>
        public Book(Book copyFrom) : base(copyFrom)
        {
            this.BookId = copyFrom.BookId;
            this.SortOrder = copyFrom.SortOrder;
        }

        #endregion

        #region Public Properties

        public byte BookId { get; set; }

        public new int SortOrder { get; set; }

        /// <summary>
        /// The book's short name in the chosen naming scheme, e.g. "Gen".
        /// </summary>
        public new string ShortName
        {
            get { return EvveliaDefinitions.Instance.GetBookInformationById(this.BookId).ShortNameList[(int)AppSettings.Instance.BookNamingScheme]; }
        }

        /// <summary>
        /// The book's long name in the chosen naming scheme, e.g. "Genesis".
        /// </summary>
        public new string LongName
        {
            get { return EvveliaDefinitions.Instance.GetBookInformationById(this.BookId).LongNameList[(int)AppSettings.Instance.BookNamingScheme]; }
        }

        #endregion

        public override string ToString()
        {
            return this.LongName;
        }
    }
}
