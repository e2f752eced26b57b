/*
 * Reads rows straight from the BookLink table, either all of them or, given an id, only the row
 * with that id. BookLinkMapper maps each row.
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
    /// Reads book links; a null id reads every link, otherwise the one with that id.
    /// </summary>
    public class BookLinkReader : ObjectReader<BookLink>
    {
        /// <summary>
        /// Null selects every link.
        /// </summary>
        Guid? bookLinkId;

        public BookLinkReader(Guid? bookLinkId)
        {
            this.bookLinkId = bookLinkId;
        }

        /// <summary>
        /// SELECT * returns the table's own columns, so BookLinkMapper depends on their names and
        /// not on their order. No ORDER BY is written.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT * FROM BookLink ");
                if (this.bookLinkId != null)
                {
                    sb.Append("WHERE BookLinkId=@BookLinkId ");
                }

                return sb.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            if (this.bookLinkId != null)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@BookLinkId";
                parameter.DbType = DbType.Guid;
                parameter.Value = this.bookLinkId;
                parameters.Add(parameter);
            }
            return parameters;
        }

        protected override MapperBase<BookLink> GetMapper()
        {
            MapperBase<BookLink> mapper = new BookLinkMapper();
            return mapper;
        }
    }
}
