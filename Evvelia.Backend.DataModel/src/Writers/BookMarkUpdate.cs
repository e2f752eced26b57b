/*
 * Updates one BookMark row, found by BookMarkId, with the location, range, user-created flag and
 * footnote given to the constructor. The constructor stores each value in a field, CommandText
 * names a placeholder for each one, and GetParameters builds one parameter per placeholder, nine
 * in all. Every column in the SET list is overwritten, so callers must pass the full current
 * values and not only the ones that change.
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
    public class BookMarkUpdate : ObjectWriter<BookMark>
    {
        private Guid bookMarkId;
        private byte verseId;
        private byte chapterId;
        private byte bookId;
        private byte libraryId;
        private byte addendum;
        private byte range;
        private bool userCreated;
        private string footnote;

        /// <summary>
        /// All arguments are required, and footnote is the only one that can be null.
        /// </summary>
        public BookMarkUpdate(Guid bookMarkId, byte libraryId, byte bookId, byte chapterId, byte verseId, byte addendum, byte range, bool userCreated, string footnote)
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

                commandText.Append("UPDATE BookMark SET ");
                commandText.Append("LibraryId=@LibraryId, BookId=@BookId, ChapterId=@ChapterId, VerseId=@VerseId, Addendum=@Addendum, Range=@Range, UserCreated=@UserCreated, Footnote=@Footnote ");
                // If no row has this BookMarkId, the statement changes nothing; because BookMarkId
                // appears only in the WHERE clause, this update cannot change it.
                commandText.Append("WHERE BookMarkId=@BookMarkId ");

                return commandText.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            // Parameters are added in a different order from the placeholders in CommandText, and
            // each one is identified by its name.
            List<IDataParameter> parms = new List<IDataParameter>();

            // Each parameter is created through DatabaseAdapter.CreateParameter and given an
            // explicit DbType; the ids, addendum and range are single bytes.
            DbParameter verseIdParam = DatabaseAdapter.CreateParameter();
            verseIdParam.ParameterName = "@VerseId";
            verseIdParam.DbType = DbType.Byte;
            verseIdParam.Value = verseId;
            parms.Add(verseIdParam);

            DbParameter bookMarkIdParam = DatabaseAdapter.CreateParameter();
            bookMarkIdParam.ParameterName = "@BookMarkId";
            bookMarkIdParam.DbType = DbType.Guid;
            bookMarkIdParam.Value = bookMarkId;
            parms.Add(bookMarkIdParam);
            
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
            userCreatedParam.Value = userCreated;
            parms.Add(userCreatedParam);

            DbParameter footnoteParam = DatabaseAdapter.CreateParameter();
            footnoteParam.ParameterName = "@Footnote";
            footnoteParam.DbType = DbType.String;
            // A null footnote is sent as DBNull.Value, so the column is set to SQL NULL instead of
            // the parameter being left without a value.
            footnoteParam.Value = (object)footnote ?? DBNull.Value;
            parms.Add(footnoteParam);

            return parms;
        }

        #endregion
    }
}
