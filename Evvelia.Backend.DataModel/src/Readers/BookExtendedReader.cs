/*
 * Builds and runs a query over the Library and Book tables, returning one row per book together
 * with its library's type, language and sort order. The rows are sorted by library order and then
 * by book order. The constructor's optional library and book ids each add one join condition in
 * CommandText and one matching parameter in GetParameters, so the two always stay in step.
 * BookExtendedMapper then turns each row into a Book.
 */
namespace Evvelia.Backend.DataModel.Readers
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Backend.DataModel.Mappers;

    /// <summary>
    /// Reads books with their library's type, language and sort order; optionally of one library
    /// and one book.
    /// </summary>
    public class BookExtendedReader : ObjectReader<Book>
    {
        /// <summary>
        /// A null id means no filter on that column.
        /// </summary>
        byte? libraryId;
        byte? bookId;

        /// <summary>
        /// With no filters, the query returns every book of every library.
        /// </summary>
        public BookExtendedReader()
        {
        }

        /// <summary>
        /// Either id may be null, independently of the other. For example, (2, null) gives every
        /// book of library 2.
        /// </summary>
        public BookExtendedReader(byte? libraryId, byte? bookId)
        {
            this.libraryId = libraryId;
            this.bookId = bookId;
        }

        protected override string CommandText
        {
            get
            {
                StringBuilder commandText = new StringBuilder();
                commandText.Append("SELECT b.LibraryId, ");
                commandText.Append("b.BookId, ");
                commandText.Append("c.Type, ");
                // The aliases corder and border keep the library and book sort orders apart in the
                // result. ORDER BY refers to them by these names.
                commandText.Append("c.SortOrder AS corder, ");
                commandText.Append("c.LanguageId, ");
                commandText.Append("b.SortOrder AS border ");
                commandText.Append("FROM Library c WITH (NOLOCK) ");
                commandText.Append("INNER JOIN Book b ON c.LibraryId=b.LibraryId ");
                if (this.libraryId.HasValue)
                {
                    commandText.Append("AND c.LibraryId=@LibraryId ");
                }
                if (this.bookId.HasValue)
                {
                    commandText.Append("AND b.BookId=@BookId ");
                }
                commandText.Append("ORDER BY corder, border");

                return commandText.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        /// <summary>
        /// A parameter is created only when its filter was written into CommandText, so each
        /// placeholder has exactly one value. Boxing a byte? that has a value stores a plain byte.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            if (this.libraryId.HasValue)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@LibraryId";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.libraryId;
                parameters.Add(parameter);
            }

            if (this.bookId.HasValue)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@BookId";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.bookId;
                parameters.Add(parameter);
            }

            return parameters;
        }

        /// <summary>
        /// BookExtendedMapper is used rather than BookMapper because the columns here are aliased
        /// (corder, border) and include the library fields.
        /// </summary>
        protected override MapperBase<Book> GetMapper()
        {
            MapperBase<Book> mapper = new BookExtendedMapper();
            return mapper;
        }
    }
}
