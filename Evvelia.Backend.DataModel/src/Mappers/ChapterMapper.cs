/*
 * Builds a Chapter from one data row by copying LibraryId, BookId, ChapterId and Summary by column
 * name. DBNull ids become 0 and a DBNull Summary becomes an empty string; non-null ids are unboxed
 * as byte, so those columns must be byte-typed.
 */
using System;
using System.Data;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    public class ChapterMapper : MapperBase<Chapter>
    {
        #region MapperBase<Chapter> Members

        protected override Chapter Map(IDataRecord record)
        {
            try
            {
                Chapter chapter = new Chapter();
                chapter.LibraryId = (DBNull.Value == record["LibraryId"]) ? (byte)0 : (Byte)record["LibraryId"];
                chapter.BookId = (DBNull.Value == record["BookId"]) ? (byte)0 : (Byte)record["BookId"];
                chapter.ChapterId = (DBNull.Value == record["ChapterId"]) ? (byte)0 : (Byte)record["ChapterId"];
                chapter.Summary = (DBNull.Value == record["Summary"]) ? string.Empty : (String)record["Summary"];
                return chapter;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
