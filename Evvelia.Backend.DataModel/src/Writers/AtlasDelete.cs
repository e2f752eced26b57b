/*
 * Removes one atlas row by id through a parameterized DELETE. The constructor stores the id,
 * CommandText returns fixed SQL that refers to it only as @AtlasId, and GetParameters binds the
 * stored value to that name, so the id never enters the SQL text itself.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;

using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;

namespace Evvelia.Backend.DataModel.Writers
{
    /// <summary>
    /// Deletes the atlas row whose AtlasId matches; an id with no row deletes nothing.
    /// </summary>
    public class AtlasDelete : ObjectWriter<Atlas>
    {
        /// <summary>
        /// Set once by the constructor and never changed, so every call to GetParameters binds the
        /// same row id.
        /// </summary>
        private Guid atlasId;
        public AtlasDelete(Guid atlasId)
        {
            this.atlasId = atlasId;
        }

        #region ObjectWriter<Atlas> Members

        protected override string CommandText
        {
            get
            {
                StringBuilder commandText = new StringBuilder();
                commandText.Append("DELETE FROM Atlas ");
                commandText.Append("WHERE ");
                commandText.Append("AtlasId=@AtlasId ");
                return commandText.ToString();
            }
        }

        protected override CommandType CommandType
        {
            // Text tells the provider to run the string as SQL rather than look it up as a stored
            // procedure name.
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            // The parameter name must match the @AtlasId placeholder in CommandText.
            List<IDataParameter> parms = new List<IDataParameter>();
            DbParameter atlasIdParam = DatabaseAdapter.CreateParameter();
            atlasIdParam.ParameterName = "@AtlasId";
            atlasIdParam.DbType = DbType.Guid;
            atlasIdParam.Value = atlasId;
            parms.Add(atlasIdParam);
            return parms;
        }
        #endregion
    }
}
