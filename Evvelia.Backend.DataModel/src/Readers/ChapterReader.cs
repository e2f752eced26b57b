/*
 * Reads every Chapter row sorted by library, book and chapter id, with no parameters, and maps
 * each row through ChapterMapper.
 */
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;
using Evvelia.Common.Configuration;

namespace Evvelia.Backend.DataModel.Readers
{
    public class ChapterReader : ObjectReader<Chapter>
    {
        #region ObjectReader<Chapter> Members

        protected override string CommandText
        {
            // SELECT * must still return LibraryId, BookId, ChapterId and Summary, because those
            // are the columns ChapterMapper reads by name.
            get { return "SELECT * FROM Chapter WITH (NOLOCK) ORDER BY LibraryId, BookId, ChapterId"; }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            // The list is empty because the query has no placeholders.
            List<IDataParameter> parms = new List<IDataParameter>();
            return parms;
        }

        protected override MapperBase<Chapter> GetMapper()
        {
            MapperBase<Chapter> mapper = new ChapterMapper();
            return mapper;
        }

        #endregion
    }
}
