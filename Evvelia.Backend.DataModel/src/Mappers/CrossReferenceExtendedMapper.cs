/*
 * Builds one CrossReference from a joined data record, filling its library, book, chapter and
 * verse keys, its XML text and its own identifiers. Where a column holds a database null it puts
 * in zero, an empty string, false, Guid.Empty or LibraryType.Scripture. The aliased columns corder
 * and border carry the library and book sort orders, so the query that feeds this mapper must
 * select them under those names.
 */
namespace Evvelia.Backend.DataModel.Mappers
{
    using System;
    using System.Data;

    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Common.Types;

    public class CrossReferenceExtendedMapper : MapperBase<CrossReference>
    {
        protected override CrossReference Map(IDataRecord record)
        {
            try
            {
                CrossReference crossReference = new CrossReference();
                // The library and book properties are set through variables typed as Book and
                // Library that are assigned from crossReference.
                Book book = crossReference;
                Library library = crossReference;
                // A direct unboxing cast like this needs the column to arrive as a boxed byte.
                // Type instead goes through Convert.ToByte, which also accepts wider integer
                // types.
                library.LibraryId = record["LibraryId"] == DBNull.Value ? (byte)0 : (byte)record["LibraryId"];
                library.Type = record["Type"] == DBNull.Value ? LibraryType.Scripture : (LibraryType)Convert.ToByte(record["Type"]);
                library.LanguageId = record["LanguageId"] == DBNull.Value ? (byte)0 : (byte)record["LanguageId"];
                library.SortOrder = record["corder"] == DBNull.Value ? 0 : (int)record["corder"];
                book.BookId = record["BookId"] == DBNull.Value ? (byte)0 : (byte)record["BookId"];
                book.SortOrder = record["border"] == DBNull.Value ? 0 : (int)record["border"];
                crossReference.ChapterId = record["ChapterId"] == DBNull.Value ? (byte)0 : (byte)record["ChapterId"];
                crossReference.Summary = record["Summary"] == DBNull.Value ? string.Empty : (string)record["Summary"];
                crossReference.VerseId = record["VerseId"] == DBNull.Value ? (byte)0 : (byte)record["VerseId"];
                crossReference.Addendum = record["Addendum"] == DBNull.Value ? (byte)0 : (byte)record["Addendum"];
                crossReference.Xml = record["Xml"] == DBNull.Value ? string.Empty : (string)record["Xml"];
                // The full XML is Xml followed by XmlExtra. A null in either part adds an empty
                // string, so two nulls give an empty Xml.
                crossReference.Xml += record["XmlExtra"] == DBNull.Value ? string.Empty : (string)record["XmlExtra"];
                // Guid.Parse on ToString accepts a column that comes back either as a Guid or as
                // its string form.
                crossReference.CrossReferenceId = record["CrossReferenceId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["CrossReferenceId"].ToString());
                crossReference.ParentId = record["ParentId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["ParentId"].ToString());
                crossReference.UserCreated = record["UserCreated"] == DBNull.Value ? false : (bool)record["UserCreated"];
                crossReference.Range = record["Range"] == DBNull.Value ? (byte)0 : (byte)record["Range"];
                return crossReference;
            }
            catch
            {
                // Rethrows without wrapping, so a missing column or a failed cast reaches the
                // caller with its stack trace.
                throw;
            }
        }
    }
}
