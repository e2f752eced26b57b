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
    /// Overwrites every stored column of one bookmark, chosen by BookMarkId; fields left at
    /// defaults are written as zero or false.
    /// </summary>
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

        /// <summary>
        /// An id that matches no row updates nothing and raises no error from this text.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                StringBuilder commandText = new StringBuilder();

                commandText.Append("UPDATE BookMark SET ");
                commandText.Append("LibraryId=@LibraryId, BookId=@BookId, ChapterId=@ChapterId, VerseId=@VerseId, Addendum=@Addendum, Range=@Range, UserCreated=@UserCreated, Footnote=@Footnote ");
                commandText.Append("WHERE BookMarkId=@BookMarkId ");

                return commandText.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        /// <summary>
        /// Parameters are matched by name, so the order they are added in does not need to follow
        /// the SET list.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parms = new List<IDataParameter>();

            DbParameter prm0 = DatabaseAdapter.CreateParameter();
            prm0.ParameterName = "@VerseId";
            prm0.DbType = DbType.Byte;
            prm0.Value = verseId;
            parms.Add(prm0);

            DbParameter prm1 = DatabaseAdapter.CreateParameter();
            prm1.ParameterName = "@BookMarkId";
            prm1.DbType = DbType.Guid;
            prm1.Value = bookMarkId;
            parms.Add(prm1);
            
            DbParameter prm2 = DatabaseAdapter.CreateParameter();
            prm2.ParameterName = "@ChapterId";
            prm2.DbType = DbType.Byte;
            prm2.Value = chapterId;
            parms.Add(prm2);
            
            DbParameter prm3 = DatabaseAdapter.CreateParameter();
            prm3.ParameterName = "@BookId";
            prm3.DbType = DbType.Byte;
            prm3.Value = bookId;
            parms.Add(prm3);
            
            DbParameter prm4 = DatabaseAdapter.CreateParameter();
            prm4.ParameterName = "@LibraryId";
            prm4.DbType = DbType.Byte;
            prm4.Value = libraryId;
            parms.Add(prm4);
            
            DbParameter prm5 = DatabaseAdapter.CreateParameter();
            prm5.ParameterName = "@Addendum";
            prm5.DbType = DbType.Byte;
            prm5.Value = addendum;
            parms.Add(prm5);
            
            DbParameter prm6 = DatabaseAdapter.CreateParameter();
            prm6.ParameterName = "@Range";
            prm6.DbType = DbType.Byte;
            prm6.Value = range;
            parms.Add(prm6);
            
            DbParameter prm7 = DatabaseAdapter.CreateParameter();
            prm7.ParameterName = "@UserCreated";
            prm7.DbType = DbType.Byte;
            // A bool value is sent under DbType.Byte, so the provider converts it when building
            // the command.
            prm7.Value = userCreated;
            parms.Add(prm7);

            DbParameter prm8 = DatabaseAdapter.CreateParameter();
            prm8.ParameterName = "@Footnote";
            prm8.DbType = DbType.String;
            // A null footnote is stored as SQL NULL, since a null Value would not be sent as a
            // parameter value.
            prm8.Value = (object)footnote ?? DBNull.Value;
            parms.Add(prm8);

            return parms;
        }

        #endregion
    }
}
