/*
 * Builds a query that returns the book links of one chapter of one book, limited to a caller-given
 * set of libraries and optionally to one verse. Each row also carries the library's type and
 * language, both sort orders, the verse Xml and XmlExtra, and the chapter Summary. CommandText and
 * GetParameters both walk libraryIds in the same order with the same counter, so the placeholder
 * @LibraryId0, @LibraryId1 and so on always lines up with the id at that position.
 * BookLinkExtendedMapper maps each row. No ORDER BY is written, so the order of the rows is left
 * to the database.
 */
namespace Evvelia.Backend.DataModel.Readers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Backend.DataModel.Mappers;

    /// <summary>
    /// Reads book links, with their verse, for one book and chapter in any of the given
    /// libraries, optionally one verse.
    /// </summary>
    public class BookLinkExtendedReader : ObjectReader<BookLink>
    {
        /// <summary>
        /// The list is held by reference, so it must not change between building the command text
        /// and building the parameters, or the placeholders and values would no longer line up.
        /// </summary>
        List<byte> libraryIds;
        byte bookId;
        byte chapterId;
        /// <summary>
        /// When null, every verse of the chapter is read.
        /// </summary>
        byte? verseId;

        #region Construction

        /// <summary>
        /// Book and chapter are required; only the verse is optional.
        /// </summary>
        public BookLinkExtendedReader(List<byte> libraryIds, byte bookId, byte chapterId, byte? verseId = null)
        {
            // The list is stored as given, not copied.
            this.libraryIds = libraryIds;
            this.bookId = bookId;
            this.chapterId = chapterId;
            this.verseId = verseId;
        }

        #endregion

        #region ObjectReader

        protected override string CommandText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT r.LibraryId, ");
                sb.Append("r.BookId, ");
                sb.Append("r.ChapterId, ");
                sb.Append("r.VerseId, ");
                sb.Append("r.Addendum, ");
                sb.Append("r.UserCreated, ");
                sb.Append("r.Range, ");
                sb.Append("r.BookLinkId, ");
                sb.Append("r.Title, ");
                sb.Append("r.Author, ");
                sb.Append("r.Url, ");
                sb.Append("c.Type, ");
                sb.Append("c.SortOrder AS corder, ");
                sb.Append("c.LanguageId, ");
                sb.Append("b.SortOrder AS border, ");
                sb.Append("v.Xml, ");
                sb.Append("v.XmlExtra, ");
                sb.Append("ch.Summary ");
                sb.Append("FROM Library c WITH (NOLOCK) ");
                // The library OR list sits inside the join condition. Its @LibraryId{n} names must
                // match those created in GetParameters, in list order. An empty list yields "()"
                // and invalid SQL.
                sb.Append("INNER JOIN BookLink r ON (");

                // With libraryIds [1, 3] the loop writes "r.LibraryId=@LibraryId0 OR
                // r.LibraryId=@LibraryId1 ". Checking counter against Count after the increment
                // leaves out the OR after the last item.
                int counter = 0;
                foreach (byte id in this.libraryIds)
                {
                    sb.AppendFormat("r.LibraryId=@LibraryId{0} ", counter);
                    counter++;
                    if (counter < this.libraryIds.Count)
                    {
                        sb.Append("OR ");
                    }
                }
                // The surrounding parentheses keep the OR list from binding past the following AND
                // conditions. Without them, r.LibraryId=@LibraryId0 alone would bypass the book
                // and chapter filters.
                sb.Append(") AND r.BookId=@BookId AND r.ChapterId=@ChapterId ");

                if (this.verseId.HasValue)
                {
                    sb.Append("AND r.VerseId=@VerseId ");
                }

                // The joins to Book, Chapter and Verse act as filters: a link whose verse row
                // is missing is not returned.
                sb.Append("AND r.LibraryId=c.LibraryId ");
                sb.Append("INNER JOIN Book b ON ");
                sb.Append("r.LibraryId=b.LibraryId AND r.BookId=b.BookId ");
                sb.Append("INNER JOIN Chapter ch ON ");
                sb.Append("r.LibraryId=ch.LibraryId AND r.BookId=ch.BookId AND r.ChapterId=ch.ChapterId ");
                sb.Append("INNER JOIN Verse v ON ");
                // Matching on Addendum as well ties each link to one exact verse part.
                sb.Append("r.LibraryId=v.LibraryId AND r.BookId=v.BookId AND r.ChapterId=v.ChapterId AND r.VerseId=v.VerseId AND r.Addendum=v.Addendum ");

                return sb.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        /// <summary>
        /// The library parameters are built in the same list order and with the same counter as in
        /// CommandText. A duplicate id just adds a second, equal condition.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            int counter = 0;
            foreach (byte id in this.libraryIds)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = string.Format("@LibraryId{0}", counter);
                parameter.DbType = DbType.Byte;
                parameter.Value = id;
                parameters.Add(parameter);
                counter++;
            }

            DbParameter bookParameter = base.DatabaseAdapter.CreateParameter();
            bookParameter.ParameterName = "@BookId";
            bookParameter.DbType = DbType.Byte;
            bookParameter.Value = this.bookId;
            parameters.Add(bookParameter);

            DbParameter chapterParameter = base.DatabaseAdapter.CreateParameter();
            chapterParameter.ParameterName = "@ChapterId";
            chapterParameter.DbType = DbType.Byte;
            chapterParameter.Value = this.chapterId;
            parameters.Add(chapterParameter);

            // @VerseId is added only when CommandText also wrote that placeholder.
            if (this.verseId.HasValue)
            {
                DbParameter verseParameter = base.DatabaseAdapter.CreateParameter();
                verseParameter.ParameterName = "@VerseId";
                verseParameter.DbType = DbType.Byte;
                verseParameter.Value = this.verseId;
                parameters.Add(verseParameter);
            }

            return parameters;
        }

        #endregion

        #region Mapping

        /// <summary>
        /// BookLinkExtendedMapper reads the aliased and joined columns, not only the BookLink
        /// table's own.
        /// </summary>
        protected override MapperBase<BookLink> GetMapper()
        {
            MapperBase<BookLink> mapper = new BookLinkExtendedMapper();
            return mapper;
        }

        #endregion
    }
}
