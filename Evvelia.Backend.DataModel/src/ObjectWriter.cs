using System.Collections.Generic;
using System.Data;
using Evvelia.Backend.DataAdapter;
using Evvelia.Common.Configuration;

namespace Evvelia.Backend.DataModel
{
    /// <summary>
    /// An insert, update or delete of data objects. The subclass gives the SQL and its parameters;
    /// the database is the one AppSettings names.
    /// </summary>
    /// <typeparam name="T">The data object type written.</typeparam>
    public abstract class ObjectWriter<T>
    {
        #region Member Variables

        private readonly DataAdapter.DataAdapter databaseAdapter;

        #endregion

        #region Constructors

        protected ObjectWriter()
        {
            this.databaseAdapter = new DataAdapter.DataAdapter(AppSettings.Instance.DatabaseType, AppSettings.Instance.ConnectionString, ConnectionLifetimeState.CloseOnExit);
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
        /// Runs the statement and gives the number of rows it changed.
        /// </summary>
        public int ExecuteNonQuery()
        {
            using (this.databaseAdapter)
            {
                return this.databaseAdapter.ExecuteNonQuery(this.CommandText, this.CommandType, this.GetParameters());
            }
        }

        #endregion

        #region Protected Functionality

        protected abstract List<IDataParameter> GetParameters();

        #endregion
    }
}
