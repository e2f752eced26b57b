/*
 * Queries the Project table, where any combination of project id, record id and type narrows the
 * result. Each given value adds one AND condition in CommandText and one parameter in
 * GetParameters, always under the same HasValue test. Rows come back sorted by Type and then Name,
 * and ProjectMapper maps them.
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

    /// <summary>
    /// Reads project rows; each id or type given narrows the rows read.
    /// </summary>
    public class ProjectReader : ObjectReader<Project>
    {
        /// <summary>
        /// A null field means that column is not filtered.
        /// </summary>
        Guid? projectId;
        Guid? recordId;
        byte? type;

        /// <summary>
        /// With no filters, every project row of every project is read.
        /// </summary>
        public ProjectReader()
        {
        }

        /// <summary>
        /// For example, (someProjectId, null, 0) reads only the type-0 rows of that project.
        /// </summary>
        public ProjectReader(Guid? projectId, Guid? recordId, byte? type)
        {
            this.projectId = projectId;
            this.recordId = recordId;
            this.type = type;
        }

        protected override string CommandText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The always-true "1=1" lets every optional filter begin with AND, whichever
                // filters are present and in whatever combination. With projectId and type given,
                // the text becomes "SELECT * FROM Project WHERE 1=1 AND ProjectId=@ProjectId AND
                // Type=@Type ORDER BY Type, Name".
                sb.Append("SELECT * FROM Project WHERE 1=1 ");
                if (this.projectId.HasValue)
                {
                    sb.Append("AND ProjectId=@ProjectId ");
                }
                if (this.recordId.HasValue)
                {
                    sb.Append("AND RecordId=@RecordId ");
                }
                if (this.type.HasValue)
                {
                    sb.Append("AND Type=@Type ");
                }
                // A project's own row (type Project, 0) comes before its records: the project tree
                // names each project from its first row.
                sb.Append("ORDER BY Type, Name");

                return sb.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        /// <summary>
        /// These are the same three HasValue tests as in CommandText, so each placeholder written
        /// there gets exactly one parameter. ProjectId and RecordId are sent as Guid and Type as
        /// Byte.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            if (this.projectId.HasValue)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@ProjectId";
                parameter.DbType = DbType.Guid;
                parameter.Value = this.projectId;
                parameters.Add(parameter);
            }

            if (this.recordId.HasValue)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@RecordId";
                parameter.DbType = DbType.Guid;
                parameter.Value = this.recordId;
                parameters.Add(parameter);
            }

            if (this.type.HasValue)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@Type";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.type;
                parameters.Add(parameter);
            }

            return parameters;
        }

        protected override MapperBase<Project> GetMapper()
        {
            MapperBase<Project> mapper = new ProjectMapper();
            return mapper;
        }
    }
}
