// Stand-in for System.Data.SqlServerCe.SqlCeProviderFactory, SqlCeDataAdapter, SqlCeEngine and
// SqlCeException (SQL Server Compact): the database is a SQLite file.
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Creates the SQL CE provider objects.
    /// </summary>
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection() { return new SqlCeConnection(); }

        public override DbCommand CreateCommand() { return new SqlCeCommand(); }

        public override DbParameter CreateParameter() { return new SqliteParameter(); }

        public override DbDataAdapter CreateDataAdapter() { return new SqlCeDataAdapter(); }
    }

    /// <summary>
    /// Fills data sets through a SqlCeCommand.
    /// </summary>
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
    }

    /// <summary>
    /// Creates database files.
    /// </summary>
    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Creates the empty database file; as in SQL CE, an existing file is an error.
        /// </summary>
        public void CreateDatabase()
        {
            using (var connection = new SqlCeConnection(this.connectionString))
            {
                if (File.Exists(connection.Database))
                {
                    throw new SqlCeException("The database file already exists: " + connection.Database);
                }

                connection.Open();
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// An error from the database engine.
    /// </summary>
    [Serializable]
    public sealed class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message)
        {
        }

        public SqlCeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
