/*
 * Builds a Verse from one record that carries its library, book and chapter columns along with the
 * verse's own. NULL numbers become zero and NULL text becomes empty. Every numeric column except
 * Type must hold exactly a byte or an int, or its unboxing cast throws.
 */
using System;
using System.Data;

using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    public class VerseBlockMapper : MapperBase<Verse>
    {
        protected override Verse Map(IDataRecord record)
        {
            try
            {
                Verse verse = new Verse();
                verse.LibraryId = (Convert.IsDBNull(record["LibraryId"])) ? (byte)0 : (byte)record["LibraryId"];
                // Just below, corder is written through a Library cast, while border later goes
                // through the Verse itself. This mirrors the library and book sort orders in
                // BookExtendedMapper.
                verse.Type = (Common.Types.LibraryType)((!Convert.IsDBNull(record["Type"])) ? Convert.ToByte(record["Type"]) : 0);
                ((Library)verse).SortOrder = (Convert.IsDBNull(record["corder"])) ? 0 : (int)record["corder"];
                verse.LanguageId = (Convert.IsDBNull(record["LanguageId"])) ? (byte)0 : (byte)record["LanguageId"];
                verse.BookId = (Convert.IsDBNull(record["BookId"])) ? (byte)0 : (byte)record["BookId"];
                verse.SortOrder = (Convert.IsDBNull(record["border"])) ? 0 : (int)record["border"];
                verse.ChapterId = (Convert.IsDBNull(record["ChapterId"])) ? (byte)0 : (byte)record["ChapterId"];
                verse.Summary = (Convert.IsDBNull(record["Summary"])) ? String.Empty : (string)record["Summary"];
                // A NULL Addendum becomes 0 here, unlike NoteBookExtendedMapper, which keeps it
                // null.
                verse.Addendum = (Convert.IsDBNull(record["Addendum"])) ? (byte)0 : (byte)record["Addendum"];
                verse.VerseId = (Convert.IsDBNull(record["VerseId"])) ? (byte)0 : (byte)record["VerseId"];
                verse.Xml = (Convert.IsDBNull(record["Xml"])) ? String.Empty : (string)record["Xml"];
                // Xml is the two columns joined: Xml "<v>text" and XmlExtra "</v>" give
                // "<v>text</v>". A NULL in either column adds nothing.
                verse.Xml += (Convert.IsDBNull(record["XmlExtra"])) ? String.Empty : (string)record["XmlExtra"];
                return verse;
            }
            catch
            {
                throw;
            }
        }
    }
}
