/*
 * Maps one data row to a CrossReference: its own id and ParentId, the verse address and Range, and
 * the UserCreated flag. Nulls become Guid.Empty, 0 or false. The Guid columns are parsed from
 * their text form, and the byte columns must hold boxed bytes or the unboxing cast throws.
 */
using System;
using System.Data;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers {
    public class CrossReferenceMapper : MapperBase<CrossReference> {
        protected override CrossReference Map(IDataRecord record) {
            try {
                // A null ParentId reads as Guid.Empty, the same value an empty stored Guid gives.
                return new CrossReference {
                    CrossReferenceId = (record["CrossReferenceId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["CrossReferenceId"].ToString())),
                    ParentId = (record["ParentId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["ParentId"].ToString())),

                    VerseId = (record["VerseId"] == DBNull.Value ? (byte)0 : (byte)record["VerseId"]),
                    ChapterId = (record["ChapterId"] == DBNull.Value ? (byte)0 : (byte)record["ChapterId"]),
                    BookId = (record["BookId"] == DBNull.Value ? (byte)0 : (byte)record["BookId"]),
                    LibraryId = (record["LibraryId"] == DBNull.Value ? (byte)0 : (byte)record["LibraryId"]),
                    Addendum = (record["Addendum"] == DBNull.Value ? (byte)0 : (byte)record["Addendum"]),
                    UserCreated = (record["UserCreated"] != DBNull.Value ? (bool)record["UserCreated"] : false),
                    Range = (record["Range"] == DBNull.Value ? (byte)0 : (byte)record["Range"])
                };
            } catch {
                throw;
            }
        }
    }
}
