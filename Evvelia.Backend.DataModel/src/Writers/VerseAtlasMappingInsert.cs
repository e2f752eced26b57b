/*
 * Writes one VerseAtlasMapping row from constructor values. The fields hold those values,
 * CommandText gives a fixed INSERT with a named placeholder per column, and GetParameters produces
 * the typed parameters for those placeholders. Its shape matches CrossReferenceInsert, with
 * AtlasId in place of ParentId.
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
    /// Inserts one row into VerseAtlasMapping: the place AtlasId marked on a verse.
    /// </summary>
    public class VerseAtlasMappingInsert : ObjectWriter<DataObjects.VerseAtlasMapping>
	{
        /// <summary>
        /// Fixed at construction; only GetParameters reads them afterwards.
        /// </summary>
        private Guid verseAtlasMappingId;
        private Guid atlasId;
        private byte verseId;
        private byte chapterId;
        private byte bookId;
        private byte libraryId;
        private byte addendum;
        private byte range;
        private bool userCreated;

        /// <summary>
        /// Argument order is library, book, chapter, verse, addendum, range. Since these are all
        /// bytes, the compiler cannot catch two of them being swapped.
        /// </summary>
        public VerseAtlasMappingInsert(Guid verseAtlasMappingId, Guid atlasId, byte libraryId, byte bookId, byte chapterId, byte verseId, byte addendum, byte range, bool userCreated)
		{
            this.verseAtlasMappingId = verseAtlasMappingId;
            this.atlasId = atlasId;
            this.verseId = verseId;
            this.chapterId = chapterId;
            this.bookId = bookId;
            this.libraryId = libraryId;
            this.addendum = addendum;
            this.range = range;
            this.userCreated = userCreated;
		}

		/// <summary>
		/// Nine columns and nine placeholders appear in the same order, so renaming one side means
		/// renaming the matching parameter too.
		/// </summary>
		protected override String CommandText
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("INSERT INTO VerseAtlasMapping ");
                builder.Append("(VerseAtlasMappingId, AtlasId, LibraryId, BookId, ChapterId, VerseId, Addendum, Range, UserCreated) ");
                builder.Append(" VALUES(@VerseAtlasMappingId, @AtlasId, @LibraryId, @BookId, @ChapterId, @VerseId, @Addendum, @Range, @UserCreated) ");
                
                return builder.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        /// <summary>
        /// Creates one parameter per placeholder through DatabaseAdapter, giving each a name, a
        /// DbType and a value from the fields.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            //set paramenters
            DbParameter verseAtlasMappingIdParam = DatabaseAdapter.CreateParameter();
            verseAtlasMappingIdParam.ParameterName = "@VerseAtlasMappingId";
            // The mapping's own id and the AtlasId are both sent as DbType.Guid.
            verseAtlasMappingIdParam.DbType = DbType.Guid;
            verseAtlasMappingIdParam.Value = verseAtlasMappingId;
            parameters.Add(verseAtlasMappingIdParam);            

            DbParameter atlasIdParam = DatabaseAdapter.CreateParameter();
            atlasIdParam.ParameterName = "@AtlasId";
            atlasIdParam.DbType = DbType.Guid;
            atlasIdParam.Value = atlasId;
            parameters.Add(atlasIdParam);

            DbParameter verseIdParam = DatabaseAdapter.CreateParameter();
            verseIdParam.ParameterName = "@VerseId";
            // Each location part is sent as DbType.Byte, the same type as its field.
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
            // The flag is sent as DbType.Boolean.
            userCreatedParam.DbType = DbType.Boolean;
            userCreatedParam.Value = userCreated;
            parameters.Add(userCreatedParam);                    

            // The list holds nine parameters, with verse id before chapter, book and library, the
            // reverse of the column order.
            return parameters;
        }
	}
}
