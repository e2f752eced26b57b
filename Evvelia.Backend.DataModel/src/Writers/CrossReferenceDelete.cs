/*
 * Deletes the CrossReference row that matches both the given CrossReferenceId and the given
 * ParentId, binding each id as a Guid parameter.
 */
namespace Evvelia.Backend.DataModel.Writers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    using Evvelia.Backend.DataModel.DataObjects;

    public class CrossReferenceDelete : ObjectWriter<CrossReference>
    {
        /// <summary>
        /// Both ids must match on the same row. The right id under a different parent removes
        /// nothing.
        /// </summary>
        Guid crossReferenceId;
        Guid parentId;

        public CrossReferenceDelete(Guid crossReferenceId, Guid parentId)
        {
            this.crossReferenceId = crossReferenceId;
            this.parentId = parentId;
        }

        protected override string CommandText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("DELETE FROM CrossReference ");
                sb.Append("WHERE ");
                // The parentheses group the two equality tests into one condition that both
                // parameters must satisfy.
                sb.Append("(CrossReferenceId=@CrossReferenceId AND ");
                sb.Append("ParentId=@ParentId) ");

                return sb.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            DbParameter parameter = base.DatabaseAdapter.CreateParameter();
            parameter.ParameterName = "@CrossReferenceId";
            parameter.DbType = DbType.Guid;
            parameter.Value = this.crossReferenceId;
            parameters.Add(parameter);

            // The variable is reused for a second parameter object. The first object is already in
            // the list, so it is not overwritten.
            parameter = base.DatabaseAdapter.CreateParameter();
            parameter.ParameterName = "@ParentId";
            parameter.DbType = DbType.Guid;
            parameter.Value = this.parentId;
            parameters.Add(parameter);

            return parameters;
        }
    }
}
