/*
 * Builds a NoteBook from one data record. NULL location columns stay null rather than becoming
 * zero, so an unset anchor can be told apart from an anchor of 0. NULL text columns become empty
 * strings, a NULL NoteBookId becomes Guid.Empty and a NULL UserCreated becomes false.
 */
using System;
using System.Data;

using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    public class NoteBookExtendedMapper : MapperBase<NoteBook>
    {
        protected override NoteBook Map(IDataRecord record)
        {
            try
            {
                // The initializer runs after the field defaults, so Author and Title from the
                // record replace the user name and timestamp defaults. A NULL column replaces them
                // with an empty string. Document is not set, so it later falls back to the file at
                // PathName.
                return new NoteBook()
                {
                    LibraryId = (Convert.IsDBNull(record["LibraryId"])) ? (byte?)null : (byte)record["LibraryId"],
                    BookId = (Convert.IsDBNull(record["BookId"])) ? (byte?)null : (byte)record["BookId"],
                    ChapterId = (Convert.IsDBNull(record["ChapterId"])) ? (byte?)null : (byte)record["ChapterId"],
                    VerseId = (Convert.IsDBNull(record["VerseId"])) ? (byte?)null : (byte)record["VerseId"],
                    Addendum = (Convert.IsDBNull(record["Addendum"])) ? (byte?)null : (byte)record["Addendum"],
                    Range = (Convert.IsDBNull(record["Range"])) ? (byte?)null : (byte)record["Range"],
                    NoteBookId = (Convert.IsDBNull(record["NoteBookId"])) ? Guid.Empty : Guid.Parse(record["NoteBookId"].ToString()),
                    UserCreated = (!Convert.IsDBNull(record["UserCreated"]) && (bool)record["UserCreated"]),
                    Author = (Convert.IsDBNull(record["Author"])) ? String.Empty : (string)record["Author"],
                    Title = (Convert.IsDBNull(record["Title"])) ? String.Empty : (string)record["Title"],
                    PathName = (Convert.IsDBNull(record["PathName"])) ? String.Empty : (string)record["PathName"]
                };
            }
            catch
            {
                throw;
            }
        }
    }
}
