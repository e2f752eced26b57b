/*
 * Builds a Chapter from a joined verse-query row, in which the book and library sort orders arrive
 * under the aliases border and corder. Type goes through Convert.ToByte, so any numeric column
 * type works there, while the other byte and int columns are unboxed and must match exactly.
 */
using System;
using System.Data;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers {
    public class ChapterExtendedMapper : MapperBase<Chapter> {
        protected override Chapter Map(IDataRecord record) {
            try {
                // border fills the SortOrder visible on Chapter, and the cast to Library that
                // follows writes corder to the SortOrder member as Library declares it, which is a
                // separate value.
                var chapter = new Chapter {
                    LibraryId = (record["LibraryId"] == DBNull.Value ? (byte)0 : (byte)record["LibraryId"]),
                    Type =
                        (LibraryType)(record["Type"] != DBNull.Value ? Convert.ToByte(record["Type"]) : (byte)0),
                    LanguageId = (record["LanguageId"] == DBNull.Value ? (byte)0 : (byte)record["LanguageId"]),
                    BookId = (record["BookId"] == DBNull.Value ? (byte)0 : (byte)record["BookId"]),
                    SortOrder = (record["border"] == DBNull.Value ? 0 : (int)record["border"]),
                    ChapterId = (record["ChapterId"] == DBNull.Value ? (byte)0 : (byte)record["ChapterId"]),
                    Summary = (record["Summary"] == DBNull.Value ? string.Empty : (string)record["Summary"])
                };
                ((Library)chapter).SortOrder = (record["corder"] == DBNull.Value ? 0 : (int)record["corder"]);
                return chapter;
            } catch {
                throw;
            }
        }
    }
}
