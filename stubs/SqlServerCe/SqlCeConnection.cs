// Stand-in for System.Data.SqlServerCe.SqlCeConnection (SQL Server Compact): opens the same file as
// a SQLite database through Mono.Data.Sqlite. The SQL CE connection string keys are read here; only
// the data source is handed on.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A connection to a database file.
    /// </summary>
    public sealed class SqlCeConnection : DbConnection
    {
        #region Member Variables

        private readonly SqliteConnection inner = new SqliteConnection();
        private string connectionString = string.Empty;
        private string dataSource = string.Empty;

        #endregion

        #region Constructors

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The SQLite connection that does the work.
        /// </summary>
        internal SqliteConnection Inner
        {
            get { return this.inner; }
        }

        public override string ConnectionString
        {
            get
            {
                return this.connectionString;
            }
            set
            {
                this.connectionString = value ?? string.Empty;
                this.dataSource = SqlCeConnection.GetDataSource(this.connectionString);
                this.inner.ConnectionString = "Data Source=" + this.dataSource;
            }
        }

        /// <summary>
        /// As in SQL CE, the path of the database file.
        /// </summary>
        public override string Database
        {
            get { return this.dataSource; }
        }

        public override string DataSource
        {
            get { return this.dataSource; }
        }

        public override string ServerVersion
        {
            get { return this.inner.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return this.inner.State; }
        }

        #endregion

        #region Public Functionality

        public override void Open()
        {
            try
            {
                this.inner.Open();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public override void Close()
        {
            this.inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("ChangeDatabase");
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return (SqlCeTransaction)this.BeginDbTransaction(IsolationLevel.Unspecified);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, this.inner.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(string.Empty, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.inner.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Utility functionality

        /// <summary>
        /// Reads "Data Source" the SQL CE way (quoted values, |DataDirectory|, backslashes) and
        /// gives the file path. Every other key is left to SQL CE and ignored here.
        /// </summary>
        private static string GetDataSource(string connectionString)
        {
            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object value;
            if (!builder.TryGetValue("Data Source", out value))
            {
                return string.Empty;
            }

            string path = Convert.ToString(value).Trim();
            if (path.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
            {
                string directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                path = directory.TrimEnd('\\', '/') + Path.DirectorySeparatorChar + path.Substring("|DataDirectory|".Length).TrimStart('\\', '/');
            }

            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        #endregion
    }
}
