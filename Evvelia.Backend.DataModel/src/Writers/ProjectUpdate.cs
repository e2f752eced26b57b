/*
 * Renames a Project row: the UPDATE sets only Name and finds the row by both ProjectId and Type.
 * Because Type is part of the WHERE clause, an update whose type differs from the stored one
 * matches no row and changes nothing. CommandText and GetParameters are the overrides through
 * which the base writer gets the statement and its values.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Types;

namespace Evvelia.Backend.DataModel.Writers {
    /// <summary>
    ///   Update of Project rows.
    /// </summary>
    public class ProjectUpdate : ObjectWriter<Project> {
        private Guid projectId;
        /// <summary>
        /// This is used only to narrow the WHERE clause; the stored Type itself is never changed.
        /// </summary>
        private ProjectType projectType;
        private string name;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ProjectUpdate" /> class.
        /// </summary>
        /// <param name="projectId"> the project id </param>
        /// <param name="projectType"> the project type </param>
        /// <param name="name"> the name </param>
        public ProjectUpdate(Guid projectId, ProjectType projectType, string name) {
            this.projectId = projectId;
            this.projectType = projectType;
            this.name = name;
        }

        protected override string CommandText {
            get {
                var builder = new StringBuilder();
                builder.Append("UPDATE Project SET ");
                builder.Append("Name=@Name ");
                builder.Append("WHERE ProjectId=@ProjectId AND Type=@Type");
                return builder.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        /// <summary>
        /// All three parameters are added on every call; none is optional.
        /// </summary>
        protected override List<IDataParameter> GetParameters() {
            var list = new List<IDataParameter>();

            var paramProjectId = DatabaseAdapter.CreateParameter();
            paramProjectId.ParameterName = "@ProjectId";
            paramProjectId.DbType = DbType.Guid;
            paramProjectId.Value = projectId;
            list.Add(paramProjectId);

            var paramProjectType = DatabaseAdapter.CreateParameter();
            paramProjectType.ParameterName = "@Type";
            paramProjectType.DbType = DbType.Byte;
            // The enum is cast to byte to fit the DbType.Byte parameter, matching the byte that
            // ProjectInsert writes for Type.
            paramProjectType.Value = (byte)projectType;
            list.Add(paramProjectType);

            var paramName = DatabaseAdapter.CreateParameter();
            paramName.ParameterName = "@Name";
            paramName.DbType = DbType.String;
            paramName.Value = name;
            list.Add(paramName);

            return list;
        }
    }
}
