using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Writers
{
    /// <summary>
    /// Deletes project rows. A project id alone deletes the whole project (its own row and every
    /// record filed in it); with a record id only that record leaves the project.
    /// </summary>
    public class ProjectDelete : ObjectWriter<Project>
    {
        private Guid? projectId;
        private Guid? recordId;

        public ProjectDelete(Guid? projectId, Guid? recordId)
        {
            this.projectId = projectId;
            this.recordId = recordId;
        }

        #region ObjectWriter<Project> Members

        protected override string CommandText
        {
            get
            {
                StringBuilder commandText = new StringBuilder();
                commandText.Append("DELETE FROM Project WHERE 1=1 ");
                if (this.projectId.HasValue)
                {
                    commandText.Append("AND ProjectId=@ProjectId ");
                }
                if (this.recordId.HasValue)
                {
                    commandText.Append("AND RecordId=@RecordId ");
                }

                return commandText.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parms = new List<IDataParameter>();
            if (this.projectId.HasValue)
            {
                DbParameter prm0 = DatabaseAdapter.CreateParameter();
                prm0.ParameterName = "@ProjectId";
                prm0.DbType = DbType.Guid;
                prm0.Value = this.projectId.Value;
                parms.Add(prm0);
            }
            if (this.recordId.HasValue)
            {
                DbParameter prm1 = DatabaseAdapter.CreateParameter();
                prm1.ParameterName = "@RecordId";
                prm1.DbType = DbType.Guid;
                prm1.Value = this.recordId.Value;
                parms.Add(prm1);
            }
            return parms;
        }

        #endregion
    }
}
