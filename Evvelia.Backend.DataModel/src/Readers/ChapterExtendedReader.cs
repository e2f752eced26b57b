/*
 * Reads chapters joined with their book and library, optionally narrowed to one library and to one
 * book. The two nullable ids set in the constructor drive both CommandText and GetParameters, so a
 * filter clause appears in the SQL only when its parameter is also supplied. Rows come back
 * ordered by library sort order, then book sort order, then chapter number, and
 * ChapterExtendedMapper turns each row into a Chapter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;

using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;
using Evvelia.Common.Configuration;

namespace Evvelia.Backend.DataModel.Readers
{
    public class ChapterExtendedReader : ObjectReader<Chapter>
    {
        /// <summary>
        /// Null means no filter on that id; the parameterless constructor leaves both ids null and
        /// so returns every chapter.
        /// </summary>
        private byte? libraryId;
        private byte? bookId;

        public ChapterExtendedReader()
        {
        }

        public ChapterExtendedReader(byte? libraryId, byte? bookId = null)
        {
            this.libraryId = libraryId;
            this.bookId = bookId;
        }

        #region ObjectReader<Chapter> Members

        protected override string CommandText
        {
            get
            {
                StringBuilder commandText = new StringBuilder();

                commandText.Append("SELECT ch.LibraryId, ");
                commandText.Append("ch.BookId, ");
                commandText.Append("ch.ChapterId, ");
                commandText.Append("ch.Summary, ");
                commandText.Append("c.Type, ");
                commandText.Append("c.SortOrder AS corder, ");
                commandText.Append("c.LanguageId, ");
                commandText.Append("b.SortOrder AS border ");
                commandText.Append("FROM Library c WITH (NOLOCK) ");
                commandText.Append("INNER JOIN Book b ON c.LibraryId=b.LibraryId ");
                // The filters sit in the join conditions rather than in a WHERE clause, which with
                // inner joins drops the same rows. For libraryId 3 and bookId null, the text gains
                // only AND c.LibraryId=@LibraryId and one parameter is sent.
                if (libraryId != null)
                    commandText.Append("AND c.LibraryId=@LibraryId ");
                commandText.Append("INNER JOIN Chapter ch ON b.LibraryId=ch.LibraryId AND b.BookId=ch.BookId ");
                if (bookId != null)
                    commandText.Append("AND b.BookId=@BookId ");
                // corder and border are the select-list aliases for the library and book SortOrder
                // columns.
                commandText.Append("ORDER BY corder, border, ch.ChapterId");

                return commandText.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parms = new List<IDataParameter>();
            if (libraryId != null)
            {
                DbParameter prm = DatabaseAdapter.CreateParameter();
                prm.ParameterName = "@LibraryId";
                prm.DbType = DbType.Byte;
                prm.Value = libraryId;
                parms.Add(prm);
            }
            if (bookId != null)
            {
                DbParameter prm = DatabaseAdapter.CreateParameter();
                prm.ParameterName = "@BookId";
                prm.DbType = DbType.Byte;
                prm.Value = bookId;
                parms.Add(prm);
            }
            return parms;
        }

        protected override MapperBase<Chapter> GetMapper()
        {
            MapperBase<Chapter> mapper = new ChapterExtendedMapper();
            return mapper;
        }

        #endregion
    }
}
