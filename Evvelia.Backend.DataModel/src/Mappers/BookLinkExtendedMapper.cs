/*
 * Builds a BookLink from one data row by reading each column by name and using a default when the
 * column holds DBNull. Ids fall back to 0, text to an empty string, BookLinkId to Guid.Empty,
 * UserCreated to false and Type to the enum default. The corder and border aliases fill two
 * separate SortOrder properties, reached through casts to Library and to Book. Every named column
 * must be present in the result set, because a missing name makes the record lookup throw.
 */
using System;
using System.Data;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    public class BookLinkExtendedMapper : MapperBase<Evvelia.Backend.DataModel.DataObjects.BookLink>
    {
        #region MapperBase<Evvelia.Backend.DataModel.DataObjects.BookLink> Members

        protected override Evvelia.Backend.DataModel.DataObjects.BookLink Map(IDataRecord record)
        {
            try
            {
                Evvelia.Backend.DataModel.DataObjects.BookLink link = new Evvelia.Backend.DataModel.DataObjects.BookLink();
                // Non-null ids are unboxed directly, so these columns must arrive as byte; a wider
                // integer column would throw InvalidCastException.
                link.LibraryId = (DBNull.Value == record["LibraryId"]) ? (byte)0 : (Byte)record["LibraryId"];
                // Type goes through Convert.ToByte before the enum cast, so any numeric column
                // type is accepted here.
                link.Type = (DBNull.Value != record["Type"]) ? (Evvelia.Common.Types.LibraryType)(Convert.ToByte(record["Type"])) : default(Evvelia.Common.Types.LibraryType);
                link.LanguageId = (DBNull.Value == record["LanguageId"]) ? (byte)0 : (Byte)record["LanguageId"];
                ((Library)link).SortOrder = (DBNull.Value == record["corder"]) ? 0 : (int)record["corder"];
                link.BookId = (DBNull.Value == record["BookId"]) ? (byte)0 : (Byte)record["BookId"];
                ((Book)link).SortOrder = (DBNull.Value == record["border"]) ? 0 : (int)record["border"];
                link.ChapterId = (DBNull.Value == record["ChapterId"]) ? (byte)0 : (Byte)record["ChapterId"];
                link.Summary = (DBNull.Value == record["Summary"]) ? string.Empty : (String)record["Summary"];
                link.VerseId = (DBNull.Value == record["VerseId"]) ? (byte)0 : (Byte)record["VerseId"];
                link.Addendum = (DBNull.Value == record["Addendum"]) ? (byte)0 : (Byte)record["Addendum"];
                link.Xml = (DBNull.Value == record["Xml"]) ? string.Empty : (String)record["Xml"];
                // XmlExtra is appended to Xml; for example, Xml "<v>a" with XmlExtra DBNull yields
                // "<v>a", and if both are DBNull the result is an empty string.
                link.Xml += (DBNull.Value == record["XmlExtra"]) ? string.Empty : (String)record["XmlExtra"];
                // Parsing the ToString text accepts the id whether the column arrives as a Guid or
                // as its string form.
                link.BookLinkId = (DBNull.Value == record["BookLinkId"]) ? Guid.Empty : Guid.Parse(record["BookLinkId"].ToString());
                link.UserCreated = DBNull.Value != record["UserCreated"] && (bool)record["UserCreated"];
                link.Range = (DBNull.Value == record["Range"]) ? (byte)0 : (Byte)record["Range"];
                link.Url = (DBNull.Value == record["Url"]) ? string.Empty : (String)record["Url"];
                link.Author = (DBNull.Value == record["Author"]) ? string.Empty : (String)record["Author"];
                link.Title = (DBNull.Value == record["Title"]) ? string.Empty : (String)record["Title"];
                return link;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
