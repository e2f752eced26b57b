/*
 * Turns one data row into a BookLink by reading each column by name and replacing database nulls
 * with defaults. The id falls back to Guid.Empty, the byte address columns to 0, UserCreated to
 * false and the text columns to an empty string. The id is parsed from the column's text form, so
 * it works whether the column holds a Guid or a string.
 */
using System;
using System.Data;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers {
    public class BookLinkMapper : MapperBase<BookLink> {
        protected override BookLink Map(IDataRecord record) {
            try {
                // Byte columns are unboxed with (byte), so a value stored as any other numeric
                // type throws InvalidCastException instead of being converted.
                return new BookLink {
                    BookLinkId = (record["BookLinkId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["BookLinkId"].ToString())),
                    LibraryId = (record["LibraryId"] == DBNull.Value ? (byte)0 : (byte)record["LibraryId"]),
                    BookId = (record["BookId"] == DBNull.Value ? (byte)0 : (byte)record["BookId"]),
                    ChapterId = (record["ChapterId"] == DBNull.Value ? (byte)0 : (byte)record["ChapterId"]),
                    VerseId = (record["VerseId"] == DBNull.Value ? (byte)0 : (byte)record["VerseId"]),
                    Addendum = (record["Addendum"] == DBNull.Value ? (byte)0 : (byte)record["Addendum"]),
                    UserCreated = (record["UserCreated"] != DBNull.Value ? (bool)record["UserCreated"] : false),
                    Range = (record["Range"] == DBNull.Value ? (byte)0 : (byte)record["Range"]),
                    Url = (record["Url"] == DBNull.Value ? string.Empty : (string)record["Url"]),
                    Author = (record["Author"] == DBNull.Value ? string.Empty : (string)record["Author"]),
                    Title = (record["Title"] == DBNull.Value ? string.Empty : (string)record["Title"])
                };
            } catch {
                throw;
            }
        }
    }
}
