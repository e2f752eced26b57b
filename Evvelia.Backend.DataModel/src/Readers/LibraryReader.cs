/*
 * Reads every Library row ordered by SortOrder, with no parameters, and maps each row through
 * LibraryMapper.
 */
namespace Evvelia.Backend.DataModel.Readers
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Backend.DataModel.Mappers;

    public class LibraryReader : ObjectReader<Library>
    {
        protected override string CommandText
        {
            get
            {
                // The NOLOCK hint lets the read go ahead without waiting on locks held by other
                // transactions.
                return "SELECT * FROM Library WITH (NOLOCK) ORDER BY SortOrder";
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            return parameters;
        }

        protected override MapperBase<Library> GetMapper()
        {
            MapperBase<Library> mapper = new LibraryMapper();
            return mapper;
        }
    }
}
