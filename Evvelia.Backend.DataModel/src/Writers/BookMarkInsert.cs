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
        private byte verseId;
        private byte chapterId;
        private byte bookId;
        private byte libraryId;
        private byte addendum;
        private byte range;
        private bool userCreated;
        private string footnote;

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
                commandText.Append("(BookMarkId, LibraryId, BookId, ChapterId, VerseId, Addendum, Range, UserCreated, Footnote) ");
                commandText.Append(" VALUES(@BookMarkId, @LibraryId, @BookId, @ChapterId, @VerseId, @Addendum, @Range, @UserCreated, @Footnote) ");

                return commandText.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        /// <summary>
        /// Parameter names must match the placeholders in VALUES; the order they are added in is
        /// free.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parms = new List<IDataParameter>();

            DbParameter prm0 = DatabaseAdapter.CreateParameter();
            prm0.ParameterName = "@BookMarkId";
            prm0.DbType = DbType.Guid;
            prm0.Value = bookMarkId;
            parms.Add(prm0);

            DbParameter prm1 = DatabaseAdapter.CreateParameter();
            prm1.ParameterName = "@VerseId";
            prm1.DbType = DbType.Byte;
            prm1.Value = verseId;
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
            // A bool value is sent under DbType.Byte, as in BookMarkUpdate.
            prm7.Value = userCreated;
            parms.Add(prm7);

            DbParameter prm8 = DatabaseAdapter.CreateParameter();
            prm8.ParameterName = "@Footnote";
            prm8.DbType = DbType.String;
            // A null footnote becomes SQL NULL, since a null Value would not be sent as a
            // parameter value.
            if (footnote == null)
            {
                prm8.Value = DBNull.Value;
            }
            else
            {
                prm8.Value = footnote;
            }
            parms.Add(prm8);

            return parms;
        }

        #endregion
    }
}
