/*
 * Turns one data record into a Book, filling the library-level columns and then the book-level
 * ones. NULL numeric columns become zero.
 */
using System;
using System.Data;

using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    public class BookExtendedMapper : MapperBase<Book>
    {
        protected override Book Map(IDataRecord record)
        {
            try
            {
                Book book = new Book();
                // corder is written through this Library-typed reference and border through book,
                // though both targets are named SortOrder.
                Library library = book;
                // A direct (byte) unboxing cast throws InvalidCastException unless the column's
                // value is exactly a byte. Type, by contrast, goes through Convert.ToByte and
                // accepts any numeric type in range.
                library.LibraryId = (Convert.IsDBNull(record["LibraryId"])) ? (byte)0 : (byte)record["LibraryId"];
                library.Type = (Common.Types.LibraryType)((!Convert.IsDBNull(record["Type"])) ? Convert.ToByte(record["Type"]) : 0);
                library.SortOrder = (Convert.IsDBNull(record["corder"])) ? 0 : (int)record["corder"];
                library.LanguageId = (Convert.IsDBNull(record["LanguageId"])) ? (byte)0 : (byte)record["LanguageId"];
                book.BookId = (Convert.IsDBNull(record["BookId"])) ? (byte)0 : (byte)record["BookId"];
                book.SortOrder = (Convert.IsDBNull(record["border"])) ? 0 : (int)record["border"];
                return book;
            }
            catch
            {
                throw;
            }
        }
    }
}
