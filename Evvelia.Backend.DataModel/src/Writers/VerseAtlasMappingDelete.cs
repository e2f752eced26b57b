/*
 * Deletes the VerseAtlasMapping row whose VerseAtlasMappingId equals the Guid given at
 * construction, binding it as a typed parameter rather than writing it into the SQL text.
 */
namespace Evvelia.Backend.DataModel.Writers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    using Evvelia.Backend.DataModel.DataObjects;

    public class VerseAtlasMappingDelete : ObjectWriter<VerseAtlasMapping>
    {
        /// <summary>
        /// Compared against VerseAtlasMappingId. An id that matches no row leaves the table
        /// unchanged.
        /// </summary>
        Guid verseAtlasMappingId;

        public VerseAtlasMappingDelete(Guid verseAtlasMappingId)
        {
            this.verseAtlasMappingId = verseAtlasMappingId;
        }

        protected override string CommandText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("DELETE FROM VerseAtlasMapping ");
                sb.Append("WHERE ");
                sb.Append("VerseAtlasMappingId=@VerseAtlasMappingId ");

                return sb.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            // The parameter name must equal the @VerseAtlasMappingId placeholder in CommandText
            // for the value to bind.
            DbParameter parameter = base.DatabaseAdapter.CreateParameter();
            parameter.ParameterName = "@VerseAtlasMappingId";
            parameter.DbType = DbType.Guid;
            parameter.Value = this.verseAtlasMappingId;
            parameters.Add(parameter);

            return parameters;
        }
    }
}
