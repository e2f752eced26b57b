/*
 * Reads Atlas rows filtered by whichever of six optional criteria were given to the constructor.
 * CommandText builds the WHERE clause from the same HasValue checks that GetParameters uses to add
 * parameters, so each placeholder in the SQL gets a matching parameter. AtlasMapper turns each row
 * into an Atlas. With no criteria, the query selects every row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;

namespace Evvelia.Backend.DataModel.Readers
{
    /// <summary>
    /// Selects based on where selectors.
    /// SELECT * FROM atlases.
    /// </summary>
    public class AtlasExtendedReader
        : ObjectReader<Atlas>
    {
        /// <summary>
        /// A null argument means no filter on that column. Only this constructor sets the fields,
        /// so the filters stay fixed for the reader's lifetime.
        /// </summary>
        public AtlasExtendedReader(int? atlasId, byte? matchId, byte? type, byte? weight, byte? zoomVisible, bool? userCreated)
        {
            this.atlasId = atlasId;
            this.matchId = matchId;
            this.type = type;
            this.weight = weight;
            this.zoomVisible = zoomVisible;
            this.userCreated = userCreated;
        }

        private int? atlasId;
        private byte? matchId;
        private byte? type;
        private byte? weight;
        private byte? zoomVisible;
        private bool? userCreated;

        protected override string CommandText
        {
            get
            {
                StringBuilder commandText = new StringBuilder();
                // The NOLOCK hint makes SQL Server read without taking shared locks, so rows from
                // uncommitted transactions can appear.
                commandText.Append("SELECT * FROM Atlas WITH (NOLOCK) ");

                // Without this flag, an empty "WHERE ()" would be emitted.
                bool hasFilter = this.atlasId.HasValue || this.matchId.HasValue || this.type.HasValue || this.weight.HasValue || this.zoomVisible.HasValue || this.userCreated.HasValue;
                if (hasFilter)
                    commandText.Append("WHERE (");

                // The conditions are first joined with commas, and every comma is turned into "
                // AND " at the end. The SELECT text contains no commas, so the final replace only
                // touches this list.
                if (this.atlasId.HasValue)
                    commandText.Append("AtlasId=@AtlasId,");

                if (this.matchId.HasValue)
                    commandText.Append("MatchId=@MatchId,");

                if (this.type.HasValue)
                    commandText.Append("Type=@Type,");

                if (this.weight.HasValue)
                    commandText.Append("Weight=@Weight,");

                if (this.zoomVisible.HasValue)
                    commandText.Append("ZoomVisible=@ZoomVisible,");

                // UserCreated comes last and is appended without a comma, so when it is present
                // there is nothing to trim.
                if (this.userCreated.HasValue)
                    commandText.Append("UserCreated=@UserCreated");

                if (hasFilter)
                {
                    // Only one trailing comma is stripped: the one left by the last condition when
                    // UserCreated is absent.
                    if (commandText[commandText.Length - 1] == ',')
                        commandText.Length--;
                    commandText.Append(")");
                }

                // Example with matchId and weight set: "WHERE (MatchId=@MatchId,Weight=@Weight,"
                // is trimmed to "...Weight=@Weight)" and then becomes "WHERE (MatchId=@MatchId AND
                // Weight=@Weight)".
                return commandText.Replace(",", " AND ").ToString();
            }
        }
        protected override CommandType CommandType
        {
            get
            {
                return CommandType.Text;
            }
        }
        protected override List<IDataParameter> GetParameters()
        {
            // Adds one parameter per supplied criterion, in CommandText's order and with names
            // that match its placeholders. An unset criterion adds neither a parameter nor a
            // condition.
            List<IDataParameter> parameters = new List<IDataParameter>();
            if (this.atlasId.HasValue)
            {
                DbParameter parameter = DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@AtlasId";
                parameter.DbType = DbType.Int32;
                // HasValue is true here, so boxing the nullable stores the plain int value rather
                // than a null.
                parameter.Value = this.atlasId;
                parameters.Add(parameter);
            }
            if (this.matchId.HasValue)
            {
                DbParameter parameter = DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@MatchId";
                parameter.DbType = DbType.String;
                parameter.Value = this.matchId;
                parameters.Add(parameter);
            }
            if (this.type.HasValue)
            {
                DbParameter parameter = DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@Type";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.type;
                parameters.Add(parameter);
            }
            if (this.weight.HasValue)
            {
                DbParameter parameter = DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@Weight";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.weight;
                parameters.Add(parameter);
            }
            if (this.zoomVisible.HasValue)
            {
                DbParameter parameter = DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@ZoomVisible";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.zoomVisible;
                parameters.Add(parameter);
            }
            if (this.userCreated.HasValue)
            {
                DbParameter parameter = DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@UserCreated";
                parameter.DbType = DbType.Boolean;
                parameter.Value = this.userCreated;
                parameters.Add(parameter);
            }

            return parameters;
        }
        /// <summary>
        /// Each call returns a new AtlasMapper.
        /// </summary>
        protected override MapperBase<Atlas> GetMapper()
        {
            MapperBase<Atlas> mapper = new AtlasMapper();
            return mapper;
        }
    }
}
