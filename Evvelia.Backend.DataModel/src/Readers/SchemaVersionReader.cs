/*
 * Gives the base reader a parameterless query over all SchemaVersion rows, sorted by
 * DatabaseVersion descending so the highest stored version comes first, and a SchemaVersionMapper
 * to build each row.
 */
using System.Collections.Generic;
using System.Data;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;

namespace Evvelia.Backend.DataModel.Readers {
    public class SchemaVersionReader : ObjectReader<SchemaVersion> {
        protected override string CommandText { get { return "SELECT * FROM SchemaVersion ORDER BY DatabaseVersion DESC"; } }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        /// <summary>
        /// The query has no placeholders, so the list is empty.
        /// </summary>
        protected override List<IDataParameter> GetParameters() {
            List<IDataParameter> list = new List<IDataParameter>();
            return list;
        }

        protected override MapperBase<SchemaVersion> GetMapper() {
            MapperBase<SchemaVersion> mapper = new SchemaVersionMapper();
            return mapper;
        }
    }
}
