/*
 * Plain record of one schema version row, holding the version, database type and date under an
 * integer id.
 */
using System;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel.DataObjects;

// ReSharper disable once CheckNamespace
namespace Evvelia.Backend.DataModel.DataObjects {
    public class SchemaVersion {
        public int SchemaVersionId { get; set; }
        public Version DatabaseVersion { get; set; }
        public DatabaseType DatabaseType { get; set; }
        public DateTime VersionDate { get; set; }
    }
}
