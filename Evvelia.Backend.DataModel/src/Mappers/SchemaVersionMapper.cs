/*
 * Turns one data record into a SchemaVersion holding its id, database version, database type and
 * version date.
 */
namespace Evvelia.Backend.DataModel.Mappers
{
    using System;
    using System.Data;

    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Common.Types;

    public class SchemaVersionMapper : MapperBase<SchemaVersion>
    {
        protected override SchemaVersion Map(IDataRecord record)
        {
            try
            {
                SchemaVersion schemaVersion = new SchemaVersion();
                schemaVersion.SchemaVersionId = record["SchemaVersionId"] == DBNull.Value ? 0 : (int)record["SchemaVersionId"];
                // A null version reads as 1.0.0.0. Otherwise the column text must parse as a
                // Version, or Version.Parse throws.
                schemaVersion.DatabaseVersion = record["DatabaseVersion"] == DBNull.Value ? Version.Parse("1.0.0.0") : Version.Parse(record["DatabaseVersion"].ToString());
                // A null gives default(DatabaseType), the enum value zero.
                schemaVersion.DatabaseType = record["DatabaseType"] == DBNull.Value ? default(DatabaseType) : (DatabaseType)Convert.ToByte(record["DatabaseType"]);
                // A null date becomes the current UTC time at mapping, so two reads of the same
                // row can differ.
                schemaVersion.VersionDate = record["VersionDate"] == DBNull.Value ? DateTime.UtcNow : Convert.ToDateTime(record["VersionDate"]);
                return schemaVersion;
            }
            catch
            {
                throw;
            }
        }
    }
}
