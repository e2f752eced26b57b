/*
 * Inserts a single CrossReference row built from values given to the constructor. The constructor
 * stores them in fields, and CommandText supplies a fixed INSERT with one named placeholder per
 * column. GetParameters then turns each field into a typed parameter of the same name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Writers
{
	public class CrossReferenceInsert : ObjectWriter<DataObjects.CrossReference>
	{
        /// <summary>
        /// Values are held from construction until GetParameters copies them into parameters, and
        /// nothing changes them in between.
        /// </summary>
        private Guid crossReferenceId;
        private Guid parentId;
        private byte verseId;
        private byte chapterId;
        private byte bookId;
        private byte libraryId;
        private byte addendum;
        private byte range;
        private bool userCreated;

        /// <summary>
        /// Location arguments run library, book, chapter, verse, then addendum. Because they are
        /// all bytes, a swapped pair compiles and stores a wrong location.
        /// </summary>
        public CrossReferenceInsert(Guid crossReferenceId, Guid parentId, byte libraryId, byte bookId, byte chapterId, byte verseId, byte addendum, byte range, bool userCreated)
		{
            this.crossReferenceId = crossReferenceId;
            this.parentId = parentId;
            this.verseId = verseId;
            this.chapterId = chapterId;
            this.bookId = bookId;
            this.libraryId = libraryId;
            this.addendum = addendum;
            this.range = range;
            this.userCreated = userCreated;
		}

		/// <summary>
		/// The column list and the VALUES list line up one to one, and each placeholder needs a
		/// same-named parameter from GetParameters.
		/// </summary>
		protected override String CommandText
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("INSERT INTO CrossReference ");
                builder.Append("(CrossReferenceId, ParentId, LibraryId, BookId, ChapterId, VerseId, Addendum, Range, UserCreated) ");
                builder.Append(" VALUES(@CrossReferenceId, @ParentId, @LibraryId, @BookId, @ChapterId, @VerseId, @Addendum, @Range, @UserCreated) ");
                
                return builder.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        /// <summary>
        /// Builds nine parameters, one for each CommandText placeholder, each created through
        /// DatabaseAdapter.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            //set paramenters
            DbParameter crossReferenceIdParam = DatabaseAdapter.CreateParameter();
            crossReferenceIdParam.ParameterName = "@CrossReferenceId";
            // Both ids are sent as DbType.Guid, and Guid.Empty is passed on like any other value.
            crossReferenceIdParam.DbType = DbType.Guid;
            crossReferenceIdParam.Value = crossReferenceId;
            parameters.Add(crossReferenceIdParam);

            DbParameter parentIdParam = DatabaseAdapter.CreateParameter();
            parentIdParam.ParameterName = "@ParentId";
            parentIdParam.DbType = DbType.Guid;
            parentIdParam.Value = parentId;
            parameters.Add(parentIdParam);

            DbParameter verseIdParam = DatabaseAdapter.CreateParameter();
            verseIdParam.ParameterName = "@VerseId";
            // Location parts use DbType.Byte, matching the 0–255 range of the byte fields.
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
            // UserCreated goes in as DbType.Boolean, the same flag the mappers read back as bool.
            userCreatedParam.DbType = DbType.Boolean;
            userCreatedParam.Value = userCreated;
            parameters.Add(userCreatedParam);                    

            // The list comes back in creation order: the ids first, then verse, chapter, book,
            // library, addendum, range and the flag.
            return parameters;
        }
	}
}
