/*
 * Builds a parameterized INSERT that adds one NoteBook row from values captured in the
 * constructor. ObjectWriter<NoteBook> reads CommandText, CommandType and GetParameters from it to
 * run the statement. The eleven column names, the @ placeholders and the parameters added in
 * GetParameters must stay matched one to one. Nullable values become database nulls through
 * AddParameter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Writers
{
    /// <summary>
    /// Inserts one notebook row; the document itself is a file at PathName, written by the
    /// caller. The verse location may be left null. Note that author comes before title.
    /// </summary>
    public class NoteBookInsert : ObjectWriter<NoteBook>
    {
        /// <summary>
        /// Primary-key value for the new row; the caller chooses it, and NoteBookUpdate matches
        /// rows on the same column.
        /// </summary>
        private Guid noteBookId;
        /// <summary>
        /// Each nullable location byte stays null when not given and is then stored as a database
        /// null.
        /// </summary>
        private byte? libraryId;
        private byte? bookId;
        private byte? chapterId;
        private byte? verseId;
        private byte? addendum;
        private byte? range;
        private bool userCreated;
        private string author;
        private string title;
        private string pathName;

        /// <summary>
        /// Only stores the values; the statement and its parameters are built later, in CommandText
        /// and GetParameters.
        /// </summary>
        public NoteBookInsert(Guid noteBookId, byte? libraryId, byte? bookId, byte? chapterId, byte? verseId, byte? addendum, byte? range, bool userCreated, string author, string title, string pathName)
        {
            this.noteBookId = noteBookId;
            this.libraryId = libraryId;
            this.bookId = bookId;
            this.chapterId = chapterId;
            this.verseId = verseId;
            this.addendum = addendum;
            this.range = range;
            this.userCreated = userCreated;
            this.author = author;
            this.title = title;
            this.pathName = pathName;
        }

        #region ObjectWriter<NoteBook> Members

        protected override string CommandText
        {
            get
            {
                // Columns and placeholders are listed in the same order; a new column needs a
                // column name, a placeholder and a matching AddParameter call.
                return "INSERT INTO NoteBook (NoteBookId, LibraryId, BookId, ChapterId, VerseId, Addendum, Range, UserCreated, Author, Title, PathName) " +
                       "VALUES(@NoteBookId, @LibraryId, @BookId, @ChapterId, @VerseId, @Addendum, @Range, @UserCreated, @Author, @Title, @PathName)";
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parms = new List<IDataParameter>();
            // Each nullable byte is boxed either as its value or as null; for null, AddParameter
            // substitutes DBNull.Value.
            this.AddParameter(parms, "@NoteBookId", DbType.Guid, this.noteBookId);
            this.AddParameter(parms, "@LibraryId", DbType.Byte, this.libraryId);
            this.AddParameter(parms, "@BookId", DbType.Byte, this.bookId);
            this.AddParameter(parms, "@ChapterId", DbType.Byte, this.chapterId);
            this.AddParameter(parms, "@VerseId", DbType.Byte, this.verseId);
            this.AddParameter(parms, "@Addendum", DbType.Byte, this.addendum);
            this.AddParameter(parms, "@Range", DbType.Byte, this.range);
            this.AddParameter(parms, "@UserCreated", DbType.Boolean, this.userCreated);
            this.AddParameter(parms, "@Author", DbType.String, this.author);
            this.AddParameter(parms, "@Title", DbType.String, this.title);
            this.AddParameter(parms, "@PathName", DbType.String, this.pathName);
            return parms;
        }

        #endregion

        /// <summary>
        /// Creates a provider-specific parameter through DatabaseAdapter and maps null to
        /// DBNull.Value, because an ADO.NET parameter whose Value is null counts as not supplied
        /// rather than as SQL NULL.
        /// </summary>
        private void AddParameter(List<IDataParameter> parms, string name, DbType dbType, object value)
        {
            DbParameter parameter = DatabaseAdapter.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            // Example: verseId with no value arrives as null and is sent as DBNull.Value, while
            // userCreated false arrives as a boxed false and is kept as is.
            parameter.Value = value ?? DBNull.Value;
            parms.Add(parameter);
        }
    }
}
