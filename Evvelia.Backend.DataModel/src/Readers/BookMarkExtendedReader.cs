/*
 * Reads bookmarks joined with their library, book, chapter and verse rows, found either by a
 * single BookMarkId or by any mix of library, book, chapter and verse filters. Results are ordered
 * by library and book sort order, then chapter, verse and addendum. CommandText and GetParameters
 * test the same fields, so each placeholder the query names gets a matching parameter. The
 * ShowBookmarks setting, copied in the parameterless constructor, decides whether only rows with
 * UserCreated true come back. BookMarkExtendedMapper turns each row into a BookMark.
 */
namespace Evvelia.Backend.DataModel.Readers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    using Evvelia.Common.Configuration;
    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Backend.DataModel.Mappers;

    public class BookMarkExtendedReader : ObjectReader<BookMark>
    {
        /// <summary>
        /// Static, so the settings instance is fetched once for the type. Every constructor copies
        /// its ShowBookmarks value by chaining to this().
        /// </summary>
        static AppSettings appSettings = AppSettings.Instance;

        #region Private Members

        Guid? bookMarkId;
        byte? libraryId;
        byte? bookId;
        byte? chapterId;
        byte? verseId;
        bool showAll;
        #endregion

        #region Constructor

        public BookMarkExtendedReader()
        {
            this.showAll = appSettings.ShowBookmarks;
        }

        /// <summary>
        /// Chaining to this() sets showAll before the id is stored. A null id selects the filter
        /// form of the query.
        /// </summary>
        public BookMarkExtendedReader(Guid? bookMarkId)
            : this()
        {
            this.bookMarkId = bookMarkId;
        }

        /// <summary>
        /// Any filter may be null; with all of them null no filter is applied to the join.
        /// </summary>
        public BookMarkExtendedReader(byte? libraryId, byte? bookId, byte? chapterId, byte? verseId = null)
            : this()
        {
            this.libraryId = libraryId;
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
                sb.Append("r.BookMarkId, ");
                sb.Append("c.Type, ");
                sb.Append("c.SortOrder AS corder, ");
                sb.Append("c.LanguageId, ");
                sb.Append("b.SortOrder AS border, ");
                sb.Append("r.Footnote, ");
                sb.Append("v.Xml, ");
                sb.Append("v.XmlExtra, ");
                sb.Append("ch.Summary ");

                // Without a bookmark id, the filters go into the ON clause of the join from
                // Library to BookMark.
                if (this.bookMarkId == null)
                {
                    sb.Append("FROM Library c WITH (NOLOCK) ");
                    sb.Append("INNER JOIN BookMark r ON ");
                    // With no filter set, 1=1 gives the AND conditions that follow something to
                    // attach to.
                    if (this.libraryId == null && this.bookId == null && this.chapterId == null && this.verseId == null)
                    {
                        sb.Append("1=1 ");
                    }

                    if (this.libraryId != null)
                    {
                        sb.Append("r.LibraryId=@LibraryId ");
                        // Each filter adds AND only when a later filter is set, so the chain never
                        // ends with a dangling AND. For example, library 2 and chapter 5 give
                        // r.LibraryId=@LibraryId AND r.ChapterId=@ChapterId.
                        if (this.bookId != null || this.chapterId != null || this.verseId != null)
                        {
                            sb.Append("AND ");
                        }
                    }

                    if (this.bookId != null)
                    {
                        sb.Append("r.BookId=@BookId ");
                        if (this.chapterId != null || this.verseId != null)
                        {
                            sb.Append("AND ");
                        }
                    }

                    if (this.chapterId != null)
                    {
                        sb.Append("r.ChapterId=@ChapterId ");
                        if (this.verseId != null)
                        {
                            sb.Append("AND ");
                        }
                    }

                    if (this.verseId != null)
                    {
                        sb.Append("r.VerseId=@VerseId ");
                    }
                    
                    // Needs a condition before it, since it starts with AND.
                    if(!this.showAll)
                    {
                        sb.Append(" AND r.UserCreated=@UserCreated ");    
                    }

                    // This AND follows the last filter, the 1=1 condition or the UserCreated
                    // condition.
                    sb.Append("AND r.LibraryId=c.LibraryId ");
                    sb.Append("INNER JOIN Book b ON ");
                    sb.Append("r.LibraryId=b.LibraryId AND r.BookId=b.BookId ");
                    sb.Append("INNER JOIN chapter ch ON ");
                    sb.Append("r.LibraryId=ch.LibraryId AND r.BookId=ch.BookId AND r.ChapterId=ch.ChapterId ");
                    sb.Append("INNER JOIN verse v ON ");
                    // Matching on Addendum as well ties each bookmark to the verse row with the
                    // same addendum.
                    sb.Append("r.LibraryId=v.LibraryId AND r.BookId=v.BookId AND r.ChapterId=v.ChapterId AND r.VerseId=v.VerseId AND r.Addendum=v.Addendum ");
                }
                else
                {
                    // With an id, the id test and the UserCreated test sit in the ON clause of the
                    // Verse join. Library, Book and Chapter are joined afterwards for their
                    // columns and, being inner joins, also drop bookmarks with no matching row.
                    sb.Append("FROM BookMark r WITH (NOLOCK) ");
                    sb.Append("INNER JOIN Verse v ON ");
                    sb.Append("r.BookMarkId=@BookMarkId AND ");
                    if (!this.showAll)
                    {
                        sb.Append("r.UserCreated=@UserCreated AND ");
                    }

                    sb.Append("r.LibraryId=v.LibraryId AND r.BookId=v.BookId AND r.ChapterId=v.ChapterId AND r.VerseId=v.VerseId AND r.Addendum=v.Addendum ");
                    sb.Append("INNER JOIN Library c ON ");
                    sb.Append("r.LibraryId=c.LibraryId ");
                    sb.Append("INNER JOIN Book b ON ");
                    sb.Append("r.LibraryId=b.LibraryId AND r.BookId=b.BookId ");
                    sb.Append("INNER JOIN chapter ch ON ");
                    sb.Append("r.LibraryId=ch.LibraryId AND r.BookId=ch.BookId AND r.ChapterId=ch.ChapterId ");
                }
                // corder and border are the select-list aliases of the library and book sort
                // orders, which ORDER BY can refer to by name.
                sb.Append("ORDER BY corder, border, v.ChapterId, v.VerseId, v.Addendum");
                
                return sb.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        /// <summary>
        /// Each parameter is added exactly when its field is non-null, the same test CommandText
        /// uses to decide whether to name it.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            if (this.libraryId != null)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@LibraryId";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.libraryId;
                parameters.Add(parameter);
            }

            if (this.bookId != null)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@BookId";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.bookId;
                parameters.Add(parameter);
            }

            if (this.chapterId != null)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@ChapterId";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.chapterId;
                parameters.Add(parameter);
            }

            if (this.verseId != null)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@VerseId";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.verseId;
                parameters.Add(parameter);
            }

            if (this.bookMarkId != null)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@BookMarkId";
                parameter.DbType = DbType.Guid;
                parameter.Value = this.bookMarkId;
                parameters.Add(parameter);
            }

            // Bound to true, so with showAll false only user-created bookmarks are returned.
            if(!this.showAll)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@UserCreated";
                parameter.DbType = DbType.Boolean;
                parameter.Value = true;
                parameters.Add(parameter);
            }

            return parameters;
        }

        #endregion

        #region Mapping

        protected override MapperBase<BookMark> GetMapper()
        {
            MapperBase<BookMark> mapper = new BookMarkExtendedMapper();
            return mapper;
        }

        #endregion
    }
}
