/*
 * Reads Atlas rows, either all of them or only the one whose AtlasId matches, and AtlasMapper
 * turns each row into an Atlas. The nullable id chosen at construction decides both the WHERE
 * clause in CommandText and whether GetParameters supplies @AtlasId, so the two stay in step.
 */
namespace Evvelia.Backend.DataModel.Readers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Backend.DataModel.Mappers;

    public class AtlasReader : ObjectReader<Atlas>
    {
        Guid? atlasId;

        /// <summary>
        /// A null id reads the whole Atlas table.
        /// </summary>
        public AtlasReader(Guid? atlasId)
        {
            this.atlasId = atlasId;
        }

        protected override string CommandText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT * FROM Atlas ");
                if (this.atlasId != null)
                {
                    sb.Append("WHERE AtlasId=@AtlasId ");
                }

                return sb.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            // Added only when CommandText included the WHERE clause that names @AtlasId.
            if (this.atlasId != null)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@AtlasId";
                parameter.DbType = DbType.Guid;
                parameter.Value = this.atlasId;
                parameters.Add(parameter);
            }
            return parameters;
        }

        protected override MapperBase<Atlas> GetMapper()
        {
            MapperBase<Atlas> mapper = new AtlasMapper();
            return mapper;
        }
    }
}
