/*
 * Builds a ChartData from one row holding LibraryId, BookId and Frequency, and maps DBNull to 0.
 */
using System;
using System.Data;

namespace Evvelia.Backend.DataModel.Mappers
{
    public class ChartDataMapper : MapperBase<Evvelia.Backend.DataModel.DataObjects.ChartData>
    {
        #region MapperBase<Evvelia.Backend.DataModel.DataObjects.ChartData> Members

        protected override Evvelia.Backend.DataModel.DataObjects.ChartData Map(IDataRecord record)
        {
            try
            {
                Evvelia.Backend.DataModel.DataObjects.ChartData chart = new Evvelia.Backend.DataModel.DataObjects.ChartData();
                chart.LibraryId =  (DBNull.Value == record["LibraryId"]) ? (byte)0 : (Byte)record["LibraryId"];
                chart.BookId =  (DBNull.Value == record["BookId"]) ? (byte)0 : (Byte)record["BookId"];
                // Frequency is unboxed as int, so the query must return it as a 32-bit integer; a
                // column of any other numeric type makes the cast throw.
                chart.Frequency =  (DBNull.Value == record["Frequency"]) ? 0 : (int)record["Frequency"];
                return chart;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
