/*
 * Deletes the booklink row whose BookLinkId equals the id given at construction, passing the id as
 * a typed Guid parameter.
 */
namespace Evvelia.Backend.DataModel.Writers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    using Evvelia.Backend.DataModel.DataObjects;

    public class BookLinkDelete : ObjectWriter<BookLink>
    {
        Guid bookLinkId;

        public BookLinkDelete(Guid bookLinkId)
        {
            this.bookLinkId = bookLinkId;
        }

        protected override string CommandText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("DELETE FROM booklink ");
                sb.Append("WHERE ");
                sb.Append("BookLinkId=@BookLinkId ");

                return sb.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            // The id goes in as a parameter with DbType.Guid rather than as text in the SQL, so
            // the CommandText stays the same for every id.
            DbParameter parameter = base.DatabaseAdapter.CreateParameter();
            parameter.ParameterName = "@BookLinkId";
            parameter.DbType = DbType.Guid;
            parameter.Value = this.bookLinkId;
            parameters.Add(parameter);
            return parameters;
        }
    }
}
