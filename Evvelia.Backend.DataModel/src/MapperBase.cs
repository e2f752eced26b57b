using System.Collections.ObjectModel;
using System.Data;

namespace Evvelia.Backend.DataModel
{
    /// <summary>
    /// Turns database rows into data objects; each mapper maps one row.
    /// </summary>
    /// <typeparam name="T">The data object type.</typeparam>
    public abstract class MapperBase<T>
    {
        /// <summary>
        /// Maps the current row of the record.
        /// </summary>
        protected abstract T Map(IDataRecord record);

        /// <summary>
        /// Maps every remaining row of the reader, in order.
        /// </summary>
        public Collection<T> MapAll(IDataReader reader)
        {
            Collection<T> items = new Collection<T>();
            while (reader.Read())
            {
                items.Add(this.Map(reader));
            }

            return items;
        }
    }
}
