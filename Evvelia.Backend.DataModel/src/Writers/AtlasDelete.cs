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
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            // The parameter name must match the @AtlasId placeholder in CommandText.
            List<IDataParameter> parms = new List<IDataParameter>();
            DbParameter prm0 = DatabaseAdapter.CreateParameter();
            prm0.ParameterName = "@AtlasId";
            prm0.DbType = DbType.Guid;
            prm0.Value = atlasId;
            parms.Add(prm0);
            return parms;
        }
        #endregion
    }
}
