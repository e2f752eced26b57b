/*
 * Turns one grouped row of ChartDataReader's query into a ChartData, treating null columns as 0.
 */
using System;
using System.Data;
using System.Data.Common;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Utility;

namespace Evvelia.Backend.DataModel.Mappers
{
	public class ChartDataMapper : MapperBase<DataObjects.ChartData>
	{
		protected override DataObjects.ChartData Map(IDataRecord record)
		{
			try
			{
				ChartData chartData = new ChartData();

                //from Library table
                chartData.LibraryId = (record["LibraryId"] == DBNull.Value) ? ((byte)0) : ((byte)record["LibraryId"]);
                chartData.BookId = (record["BookId"] == DBNull.Value) ? ((byte)0) : ((byte)record["BookId"]);
                // Frequency carries the COUNT(*) for the library and book, and unboxing to int
                // requires the column to arrive as an int.
                chartData.Frequency = (record["Frequency"] == DBNull.Value) ? (0) : ((int)record["Frequency"]);
                
				return chartData;
				
			}
			catch
			{
				throw;
			}
		}
	}
}
