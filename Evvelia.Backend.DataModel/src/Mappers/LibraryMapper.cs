/*
 * Maps a Library row from its id, type, language and sort order columns, turning nulls into 0.
 * Type is converted through Convert.ToByte and then cast to LibraryType, so a null type becomes
 * the enum's zero value.
 */
using System;
using System.Data;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers {
    public class LibraryMapper : MapperBase<Library> {
        protected override Library Map(IDataRecord record) {
            try {
                return new Library {
                    LibraryId = (record["LibraryId"] == DBNull.Value ? (byte)0 : (byte)record["LibraryId"]),
                    Type =
                        (LibraryType)(record["Type"] != DBNull.Value ? Convert.ToByte(record["Type"]) : (byte)0),
                    LanguageId = (record["LanguageId"] == DBNull.Value ? (byte)0 : (byte)record["LanguageId"]),
                    SortOrder = (record["SortOrder"] == DBNull.Value ? 0 : (int)record["SortOrder"])
                };
            } catch {
                throw;
            }
        }
    }
}
