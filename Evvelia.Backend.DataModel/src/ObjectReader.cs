using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Evvelia.Backend.DataAdapter;
using Evvelia.Common.Configuration;

namespace Evvelia.Backend.DataModel
{
    /// <summary>
    /// A query whose rows become data objects. The subclass gives the SQL, its parameters and the
    /// mapper; the database is the one AppSettings names.
    /// </summary>
    /// <typeparam name="T">The data object type.</typeparam>
    public abstract class ObjectReader<T>
    {
        #region Member Variables

        private readonly DataAdapter.DataAdapter databaseAdapter;

        #endregion

        #region Constructors

        /// <summary>
        /// The adapter keeps its connection open, because the rows are read after ExecuteReader
        /// returns; Execute disposes it.
        /// </summary>
        protected ObjectReader()
        {
            this.databaseAdapter = new DataAdapter.DataAdapter(AppSettings.Instance.DatabaseType, AppSettings.Instance.ConnectionString, ConnectionLifetimeState.Persistent);
        }

        #endregion

        #region Properties

        protected abstract string CommandText { get; }

        protected abstract CommandType CommandType { get; }

        protected DataAdapter.DataAdapter DatabaseAdapter
        {
            get { return this.databaseAdapter; }
        }

        #endregion

        #region Public Functionality

        /// <summary>
        /// Runs the query and maps every row.
        /// </summary>
        public Collection<T> Execute()
        {
            using (this.databaseAdapter)
            {
                using (DbDataReader reader = this.databaseAdapter.ExecuteReader(this.CommandText, this.CommandType, this.GetParameters()))
                {
                    return this.GetMapper().MapAll(reader);
                }
            }
        }

        #endregion

        #region Protected Functionality

        protected abstract List<IDataParameter> GetParameters();

        protected abstract MapperBase<T> GetMapper();

        #endregion
    }
}
