/*
 * Adds one bookmark row from values fixed at construction. The constructor copies nine arguments
 * into fields, CommandText returns a constant INSERT whose VALUES hold only placeholders, and
 * GetParameters builds one parameter per placeholder from those fields. Location values are bytes,
 * and the footnote is the only field that may be null.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;

using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;

namespace Evvelia.Backend.DataModel.Writers
{
    /// <summary>
    /// Adds one bookmark row under the id the caller supplies; a repeated id is left to the table's
    /// own constraints.
    /// </summary>
    public class BookMarkInsert : ObjectWriter<BookMark>
    {
        private Guid bookMarkId;
        /// <summary>
        /// Location parts are bytes, so each one ranges from 0 to 255, and each is sent under
        /// DbType.Byte to match.
        /// </summary>
        private byte verseId;
        private byte chapterId;
        private byte bookId;
        private byte libraryId;
        private byte addendum;
        private byte range;
        private bool userCreated;
        /// <summary>
        /// This is the only reference-typed field here, so it alone can arrive as null.
        /// </summary>
        private string footnote;

        /// <summary>
        /// Arguments run library, book, chapter, verse, while the fields are assigned in the
        /// reverse order; the six byte arguments share one type, so a swapped pair still compiles
        /// and lands in the wrong columns.
        /// </summary>
        public BookMarkInsert(Guid bookMarkId, byte libraryId, byte bookId, byte chapterId, byte verseId, byte addendum, byte range, bool userCreated, string footnote)
        {
            this.bookMarkId = bookMarkId;
            this.verseId = verseId;
            this.chapterId = chapterId;
            this.bookId = bookId;
            this.libraryId = libraryId;
            this.addendum = addendum;
            this.range = range;
            this.userCreated = userCreated;
            this.footnote = footnote;
        }

        #region ObjectWriter<BookMark> Members

        protected override string CommandText
        {
            get
            {
                StringBuilder commandText = new StringBuilder();

                commandText.Append("INSERT INTO BookMark ");
                // Columns and VALUES placeholders pair up by position, so a column added or moved
                // here must be mirrored in the next line and given a parameter in GetParameters.
                commandText.Append("(BookMarkId, LibraryId, BookId, ChapterId, VerseId, Addendum, Range, UserCreated, Footnote) ");
                commandText.Append(" VALUES(@BookMarkId, @LibraryId, @BookId, @ChapterId, @VerseId, @Addendum, @Range, @UserCreated, @Footnote) ");

                return commandText.ToString();
            }
        }

        protected override CommandType CommandType
        {
            // Text runs the string as SQL, not as a stored procedure name.
            get { return CommandType.Text; }
        }

        /// <summary>
        /// Parameter names must match the placeholders in VALUES; the order they are added in is
        /// free.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            // A new list is built on each call and filled with nine parameters, one for each
            // placeholder in VALUES.
            List<IDataParameter> parms = new List<IDataParameter>();

            DbParameter bookMarkIdParam = DatabaseAdapter.CreateParameter();
            bookMarkIdParam.ParameterName = "@BookMarkId";
            bookMarkIdParam.DbType = DbType.Guid;
            // The id goes in exactly as given; nothing here creates a new Guid, so the caller
            // chooses the key.
            bookMarkIdParam.Value = bookMarkId;
            parms.Add(bookMarkIdParam);

            DbParameter verseIdParam = DatabaseAdapter.CreateParameter();
            verseIdParam.ParameterName = "@VerseId";
            verseIdParam.DbType = DbType.Byte;
            verseIdParam.Value = verseId;
            parms.Add(verseIdParam);
            
            DbParameter chapterIdParam = DatabaseAdapter.CreateParameter();
            chapterIdParam.ParameterName = "@ChapterId";
            chapterIdParam.DbType = DbType.Byte;
            chapterIdParam.Value = chapterId;
            parms.Add(chapterIdParam);
            
            DbParameter bookIdParam = DatabaseAdapter.CreateParameter();
            bookIdParam.ParameterName = "@BookId";
            bookIdParam.DbType = DbType.Byte;
            bookIdParam.Value = bookId;
            parms.Add(bookIdParam);
            
            DbParameter libraryIdParam = DatabaseAdapter.CreateParameter();
            libraryIdParam.ParameterName = "@LibraryId";
            libraryIdParam.DbType = DbType.Byte;
            libraryIdParam.Value = libraryId;
            parms.Add(libraryIdParam);
            
            DbParameter addendumParam = DatabaseAdapter.CreateParameter();
            addendumParam.ParameterName = "@Addendum";
            addendumParam.DbType = DbType.Byte;
            addendumParam.Value = addendum;
            parms.Add(addendumParam);
            
            DbParameter rangeParam = DatabaseAdapter.CreateParameter();
            rangeParam.ParameterName = "@Range";
            rangeParam.DbType = DbType.Byte;
            rangeParam.Value = range;
            parms.Add(rangeParam);
            
            DbParameter userCreatedParam = DatabaseAdapter.CreateParameter();
            userCreatedParam.ParameterName = "@UserCreated";
            userCreatedParam.DbType = DbType.Byte;
            // A bool value is sent under DbType.Byte, as in BookMarkUpdate.
            userCreatedParam.Value = userCreated;
            parms.Add(userCreatedParam);

            DbParameter footnoteParam = DatabaseAdapter.CreateParameter();
            footnoteParam.ParameterName = "@Footnote";
            // DbType.String sends the footnote as Unicode text.
            footnoteParam.DbType = DbType.String;
            // A null footnote becomes SQL NULL, since a null Value would not be sent as a
            // parameter value.
            if (footnote == null)
            {
                footnoteParam.Value = DBNull.Value;
            }
            else
            {
                footnoteParam.Value = footnote;
            }
            // The parameter is added after both branches, so the footnote placeholder is bound
            // even when the value is null.
            parms.Add(footnoteParam);

            return parms;
        }

        #endregion
    }
}
