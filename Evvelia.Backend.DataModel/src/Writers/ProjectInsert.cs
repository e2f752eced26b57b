/*
 * Writes one new Project row from the four values given to the constructor. CommandText and
 * GetParameters are the overrides through which the base writer gets the INSERT statement and its
 * values, with each of the four placeholders bound to the matching field by name. The project type
 * is taken here as a raw byte, whereas ProjectUpdate takes a ProjectType and casts it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Writers {
    /// <summary>
    ///   Insert of rows for Project table.
    /// </summary>
    public class ProjectInsert : ObjectWriter<Project> {
        /// <summary>
        /// These fields are set only in the constructor, so each instance writes one fixed row.
        /// </summary>
        private Guid projectId;
        private Guid recordId;
        private byte type;
        private string name;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ProjectInsert" /> class.
        /// </summary>
        /// <param name="projectId"> the project id </param>
        /// <param name="recordId"> the record id </param>
        /// <param name="type"> the type </param>
        /// <param name="name"> the name </param>
        public ProjectInsert(Guid projectId, Guid recordId, byte type, string name) {
            this.projectId = projectId;
            this.recordId = recordId;
            this.type = type;
            this.name = name;
        }
        
        protected override string CommandText {

            get {
                var builder = new StringBuilder();
                builder.Append("INSERT INTO Project ");
                builder.Append("(ProjectId, RecordId, Type, Name) ");
                // The column list and the VALUES placeholders are matched by position, so their
                // order must stay aligned.
                builder.Append(" VALUES(@ProjectId, @RecordId, @Type, @Name) ");
                return builder.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        /// <summary>
        /// ProjectId and RecordId go as DbType.Guid, Type as DbType.Byte and Name as DbType.String.
        /// Any new column needs both a placeholder and a parameter here.
        /// </summary>
        protected override List<IDataParameter> GetParameters() {
            var list = new List<IDataParameter>();

            var paramProjectId = DatabaseAdapter.CreateParameter();
            paramProjectId.ParameterName = "@ProjectId";
            paramProjectId.DbType = DbType.Guid;
            paramProjectId.Value = projectId;
            list.Add(paramProjectId);

            var paramRecordId = DatabaseAdapter.CreateParameter();
            paramRecordId.ParameterName = "@RecordId";
            paramRecordId.DbType = DbType.Guid;
            paramRecordId.Value = recordId;
            list.Add(paramRecordId);

            var paramType = DatabaseAdapter.CreateParameter();
            paramType.ParameterName = "@Type";
            paramType.DbType = DbType.Byte;
            paramType.Value = type;
            list.Add(paramType);

            var paramName = DatabaseAdapter.CreateParameter();
            paramName.ParameterName = "@Name";
            paramName.DbType = DbType.String;
            paramName.Value = name;
            list.Add(paramName);

            return list;
        }
    }
}
