/*
 * Builds a Book from a record's LibraryId, BookId and SortOrder, with 0 for any null column.
 */
using System;
using System.Data;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    /// <summary>
    /// Maps a Book row; SortOrder is the book's own.
    /// </summary>
    public class BookMapper : MapperBase<Book>
    {
        protected override Book Map(IDataRecord record)
        {
            Book book = new Book();
            book.LibraryId = (record["LibraryId"] == DBNull.Value ? (byte)0 : (byte)record["LibraryId"]);
            book.BookId = (record["BookId"] == DBNull.Value ? (byte)0 : (byte)record["BookId"]);
            // Reads the plain SortOrder column, not an alias such as border, and unboxes it
            // straight to int, so the column must be an int.
            book.SortOrder = (record["SortOrder"] == DBNull.Value ? 0 : (int)record["SortOrder"]);
            return book;
        }
    }
}
