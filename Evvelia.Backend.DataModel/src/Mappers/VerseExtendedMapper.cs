/*
 * Turns one joined record into a Verse, filling the verse's nested Library, Book and Chapter
 * objects as well as its own keys and XML. Null columns become zero, an empty string or
 * LibraryType.Scripture. The corder and border aliases supply the library and book sort orders.
 */
namespace Evvelia.Backend.DataModel.Mappers
{
    using System;
    using System.Data;

    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Common.Types;

    public class VerseExtendedMapper : MapperBase<Verse>
    {
        #region Mapper Members

        protected override Verse Map(IDataRecord record)
        {
            try
            {
                Verse verse = new Verse();
                // These lines write through verse.Library, verse.Book and verse.Chapter, so those
                // objects must already exist once the Verse constructor returns.
                verse.Library.LibraryId = record["LibraryId"] == DBNull.Value ? (byte)0 : (byte)record["LibraryId"];
                verse.Library.Type = record["Type"] == DBNull.Value ? LibraryType.Scripture : (LibraryType)Convert.ToByte(record["Type"]);
                verse.Library.SortOrder = record["corder"] == DBNull.Value ? 0 : (int)record["corder"];
                verse.Library.LanguageId = record["LanguageId"] == DBNull.Value ? (byte)0 : (byte)record["LanguageId"];
                verse.Book.BookId = record["BookId"] == DBNull.Value ? (byte)0 : (byte)record["BookId"];
                verse.Book.SortOrder = record["border"] == DBNull.Value ? 0 : (int)record["border"];
                verse.Chapter.ChapterId = record["ChapterId"] == DBNull.Value ? (byte)0 : (byte)record["ChapterId"];
                verse.Chapter.Summary = record["Summary"] == DBNull.Value ? string.Empty : (string)record["Summary"];
                verse.Addendum = record["Addendum"] == DBNull.Value ? (byte)0 : (byte)record["Addendum"];
                // Byte columns are unboxed directly, so the record must hold them as boxed bytes.
                verse.VerseId = record["VerseId"] == DBNull.Value ? (byte)0 : (byte)record["VerseId"];
                verse.Xml = record["Xml"] == DBNull.Value ? string.Empty : (string)record["Xml"];
                // Xml is the Xml column with XmlExtra appended, and each null counts as empty.
                verse.Xml += record["XmlExtra"] == DBNull.Value ? string.Empty : (string)record["XmlExtra"];

                return verse;
            }
            catch
            {
                // Rethrows unchanged, so mapping failures surface to the reader's caller.
                throw;
            }
        }

        #endregion
    }
}
