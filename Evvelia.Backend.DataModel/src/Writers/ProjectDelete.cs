/*
 * Builds a DELETE on the Project table whose WHERE clause grows with the ids supplied, along with
 * the matching parameters. CommandText and GetParameters test the same HasValue conditions, so the
 * placeholders and parameters always agree.
 */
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
        /// <summary>
        /// Either id may be null; a null id adds no condition.
        /// </summary>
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
                // WHERE 1=1 lets each optional condition begin with AND. With both ids null
                // nothing else is appended, and the statement deletes every Project row.
                commandText.Append("DELETE FROM Project WHERE 1=1 ");
                // Example: projectId set and recordId null gives DELETE FROM Project WHERE 1=1 AND
                // ProjectId=@ProjectId, which removes all rows of that project.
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
            // Each parameter is added only under the same condition as its AND clause, so no
            // unused parameter is sent.
            if (this.projectId.HasValue)
            {
                DbParameter projectIdParam = DatabaseAdapter.CreateParameter();
                projectIdParam.ParameterName = "@ProjectId";
                projectIdParam.DbType = DbType.Guid;
                projectIdParam.Value = this.projectId.Value;
                parms.Add(projectIdParam);
            }
            if (this.recordId.HasValue)
            {
                DbParameter recordIdParam = DatabaseAdapter.CreateParameter();
                recordIdParam.ParameterName = "@RecordId";
                recordIdParam.DbType = DbType.Guid;
                recordIdParam.Value = this.recordId.Value;
                parms.Add(recordIdParam);
            }
            return parms;
        }

        #endregion
    }
}
