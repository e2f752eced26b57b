/*
 * Reads every row of the BookMark table with a fixed, unfiltered text query and turns each row
 * into a BookMark through BookMarkMapper.
 */
using System.Collections.Generic;
using System.Data;

using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;

namespace Evvelia.Backend.DataModel.Readers
{
    /// <summary>
    /// Selects all bookmarks.
    /// SELECT * FROM BookMark.
    /// </summary>
    public class BookMarkReader
        : ObjectReader<BookMark>
    {
        protected override string CommandText
        {
            get
            {
                return "SELECT * FROM BookMark";
            }
        }
        protected override CommandType CommandType
        {
            get
            {
                return CommandType.Text;
            }
        }
        /// <summary>
        /// Returns a new empty list rather than null, because the query has no placeholders to
        /// fill.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();
            return parameters;
        }
        /// <summary>
        /// A new mapper is created on each call.
        /// </summary>
        protected override MapperBase<BookMark> GetMapper()
        {
            MapperBase<BookMark> mapper = new BookMarkMapper();
            return mapper;
        }
    }
}
