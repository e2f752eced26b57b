/*
 * Reads every row of the CrossReference table with a fixed, parameterless query, and GetMapper
 * supplies CrossReferenceMapper for the rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;
using Evvelia.Common.Types;

namespace Evvelia.Backend.DataModel.Readers
{
	public class CrossReferenceReader : ObjectReader<DataObjects.CrossReference>
	{
		protected override String CommandText
        {
            get
            {                
                // There is no WHERE clause or ordering, so the whole table comes back in whatever
                // order the database returns.
                return "SELECT * FROM CrossReference";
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
        /// The query has no placeholders, so an empty list is returned.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();
            return parameters;
        }
        
        protected override MapperBase<DataObjects.CrossReference> GetMapper()
        {
            MapperBase< CrossReference> mapper = new CrossReferenceMapper();

            return mapper;
        }
	}
}
