/*
 * Builds a single INSERT into booklink from eleven values given to the constructor. The
 * constructor only stores them. CommandText returns the same statement every time, with named
 * placeholders, and GetParameters turns each stored field into a parameter of the matching name
 * and DbType. No step checks or changes the values, so a duplicate BookLinkId or an out-of-range
 * value is left to the database to accept or reject.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Writers
{
	/// <summary>
	/// Inserts a link from a verse position to an outside book, with its title, author and url.
	/// </summary>
	public class BookLinkInsert : ObjectWriter<DataObjects.BookLink>
	{
        /// <summary>
        /// Written to BookLinkId exactly as the caller passed it. Guid.Empty is not checked for and
        /// would be stored as it is.
        /// </summary>
        private Guid bookLinkId;
        /// <summary>
        /// The location fields are bytes, so each one can only hold 0 to 255, and each is sent as a
        /// DbType.Byte parameter.
        /// </summary>
        private byte verseId;
        private byte chapterId;
        private byte bookId;
        private byte libraryId;
        private byte addendum;
        /// <summary>
        /// Stored as given, with no check against the verse position.
        /// </summary>
        private byte range;
        private bool userCreated;
        /// <summary>
        /// Title, author and url may be null. GetParameters sends a null as DBNull instead of
        /// leaving the parameter value null.
        /// </summary>
        private string title;
        private string author;
        private string url;

        /// <summary>
        /// The caller supplies bookLinkId. Title, author and url are passed through unchanged, with
        /// no length checks.
        /// </summary>
        public BookLinkInsert(Guid bookLinkId, byte libraryId, byte bookId, byte chapterId, byte verseId, byte addendum, byte range, bool userCreated, string title, string author, string url)
		{
            // The constructor takes libraryId, bookId, chapterId and verseId in that order, not in
            // this field order. Swapping two byte arguments still compiles, but it stores a
            // different position.
            this.bookLinkId = bookLinkId;
            this.verseId = verseId;
            this.chapterId = chapterId;
            this.bookId = bookId;
            this.libraryId = libraryId;
            this.addendum = addendum;
            this.range = range;
            this.userCreated = userCreated;
            this.title = title;
            this.author = author;
            this.url = url;
		}

		protected override String CommandText
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // The column order must match the VALUES order.
                builder.Append("INSERT INTO booklink ");
                // Keep this list, the VALUES list and the parameter names in GetParameters in
                // step. A placeholder that has no parameter of the same name makes the insert fail
                // when it runs.
                builder.Append("(BookLinkId, LibraryId, BookId, ChapterId, VerseId, Addendum, Range, UserCreated, Title, Author, Url) ");
                builder.Append(" VALUES(@BookLinkId, @LibraryId, @BookId, @ChapterId, @VerseId, @Addendum, @Range, @UserCreated, @Title, @Author, @Url) ");
                
                return builder.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        /// <summary>
        /// Parameters are bound by name, since they are not added in the VALUES order.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            //set paramenters
            DbParameter bookLinkIdParam = DatabaseAdapter.CreateParameter();
            // All eleven placeholders in CommandText need a parameter of the same name here.
            bookLinkIdParam.ParameterName = "@BookLinkId";
            bookLinkIdParam.DbType = DbType.Guid;
            bookLinkIdParam.Value = bookLinkId;
            parameters.Add(bookLinkIdParam);            

            DbParameter verseIdParam = DatabaseAdapter.CreateParameter();
            verseIdParam.ParameterName = "@VerseId";
            verseIdParam.DbType = DbType.Byte;
            verseIdParam.Value = verseId;
            parameters.Add(verseIdParam);

            DbParameter chapterIdParam = DatabaseAdapter.CreateParameter();
            chapterIdParam.ParameterName = "@ChapterId";
            chapterIdParam.DbType = DbType.Byte;
            chapterIdParam.Value = chapterId;
            parameters.Add(chapterIdParam);

            DbParameter bookIdParam = DatabaseAdapter.CreateParameter();
            bookIdParam.ParameterName = "@BookId";
            bookIdParam.DbType = DbType.Byte;
            bookIdParam.Value = bookId;
            parameters.Add(bookIdParam);

            DbParameter libraryIdParam = DatabaseAdapter.CreateParameter();
            libraryIdParam.ParameterName = "@LibraryId";
            libraryIdParam.DbType = DbType.Byte;
            libraryIdParam.Value = libraryId;
            parameters.Add(libraryIdParam);

            DbParameter addendumParam = DatabaseAdapter.CreateParameter();
            addendumParam.ParameterName = "@Addendum";
            addendumParam.DbType = DbType.Byte;
            addendumParam.Value = addendum;
            parameters.Add(addendumParam);
            
            DbParameter rangeParam = DatabaseAdapter.CreateParameter();
            rangeParam.ParameterName = "@Range";
            rangeParam.DbType = DbType.Byte;
            rangeParam.Value = range;
            parameters.Add(rangeParam);
           
            DbParameter userCreatedParam = DatabaseAdapter.CreateParameter();
            userCreatedParam.ParameterName = "@UserCreated";
            // A bool sent as DbType.Boolean. How it is stored depends on the column type.
            userCreatedParam.DbType = DbType.Boolean;
            userCreatedParam.Value = userCreated;
            parameters.Add(userCreatedParam);

            // The string parameters store a null as SQL NULL.
            DbParameter titleParam = DatabaseAdapter.CreateParameter();
            titleParam.ParameterName = "@Title";
            titleParam.DbType = DbType.String;
            // The cast to object is needed because the ?? operator needs a common type for string
            // and DBNull. Without it, this line does not compile.
            titleParam.Value = (object)title ?? DBNull.Value;
            parameters.Add(titleParam);


            DbParameter authorParam = DatabaseAdapter.CreateParameter();
            authorParam.ParameterName = "@Author";
            authorParam.DbType = DbType.String;
            authorParam.Value = (object)author ?? DBNull.Value;
            parameters.Add(authorParam);

            DbParameter urlParam = DatabaseAdapter.CreateParameter();
            urlParam.ParameterName = "@Url";
            urlParam.DbType = DbType.String;
            urlParam.Value = (object)url ?? DBNull.Value;
            parameters.Add(urlParam);           

            // The list holds one parameter for each placeholder, in the order they were added here
            // rather than the VALUES order.
            return parameters;
        }
	}
}
