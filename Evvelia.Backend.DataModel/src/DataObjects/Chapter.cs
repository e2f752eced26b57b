namespace Evvelia.Backend.DataModel.DataObjects
{
    /// <summary>
    /// A chapter of a book.
    /// </summary>
    public class Chapter : Book
    {
        #region Constructors

        public Chapter()
        {
        }

        /// <summary>
        /// Copies the library, book and chapter columns of another record.
        /// </summary>
        public Chapter(Chapter copyFrom) : base(copyFrom)
        {
            this.ChapterId = copyFrom.ChapterId;
            this.Summary = copyFrom.Summary;
        }

        #endregion

        #region Public Properties

        public byte ChapterId { get; set; }

        public string Summary { get; set; }

        #endregion

        public override string ToString()
        {
            return string.Format("{0} {1}", this.LongName, this.ChapterId);
        }
    }
}
