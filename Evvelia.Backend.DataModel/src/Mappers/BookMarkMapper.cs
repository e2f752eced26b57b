/*
 * Turns one bookmark record into a BookMark that holds its id, verse position, range, footnote and
 * UserCreated flag, with defaults for null columns.
 */
using System;
using System.Data;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    /// <summary>
    /// Maps a BookMark row (without the verse text).
    /// </summary>
    public class BookMarkMapper : MapperBase<BookMark>
    {
        /// <summary>
        /// The position columns (LibraryId through Addendum) and Range are unboxed directly to
        /// byte, so they must be stored as byte. A null becomes 0 and a null Footnote becomes an
        /// empty string. BookMarkId is parsed from its string form and becomes Guid.Empty when
        /// null.
        /// </summary>
        protected override BookMark Map(IDataRecord record)
        {
            return new BookMark
            {
                BookMarkId = (record["BookMarkId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["BookMarkId"].ToString())),
                LibraryId = (record["LibraryId"] == DBNull.Value ? (byte)0 : (byte)record["LibraryId"]),
                BookId = (record["BookId"] == DBNull.Value ? (byte)0 : (byte)record["BookId"]),
                ChapterId = (record["ChapterId"] == DBNull.Value ? (byte)0 : (byte)record["ChapterId"]),
                VerseId = (record["VerseId"] == DBNull.Value ? (byte)0 : (byte)record["VerseId"]),
                Addendum = (record["Addendum"] == DBNull.Value ? (byte)0 : (byte)record["Addendum"]),
                Range = (record["Range"] == DBNull.Value ? (byte)0 : (byte)record["Range"]),
                UserCreated = (record["UserCreated"] != DBNull.Value ? (bool)record["UserCreated"] : false),
                Footnote = (record["Footnote"] == DBNull.Value ? string.Empty : (string)record["Footnote"])
            };
        }
    }
}
