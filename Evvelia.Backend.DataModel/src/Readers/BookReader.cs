/*
 * Supplies the base object reader with a fixed, parameterless query for every Book row in
 * SortOrder order, and with a BookMapper that turns each row into a Book.
 */
using System.Collections.Generic;
using System.Data;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;

namespace Evvelia.Backend.DataModel.Readers {
    public class BookReader : ObjectReader<Book> {
        protected override string CommandText { get { return "SELECT * FROM Book ORDER BY SortOrder"; } }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        /// <summary>
        /// The query has no placeholders, so the list stays empty.
        /// </summary>
        protected override List<IDataParameter> GetParameters() {
            List<IDataParameter> list = new List<IDataParameter>();
            return list;
        }

        protected override MapperBase<Book> GetMapper() {
            MapperBase<Book> mapper = new BookMapper();
            return mapper;
        }
    }
}
