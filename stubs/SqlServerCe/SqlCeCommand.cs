// Stand-in for System.Data.SqlServerCe.SqlCeCommand (SQL Server Compact): runs the given SQL on
// SQLite unchanged, apart from what SQLite cannot parse (the WITH (NOLOCK) table hint and N'...'
// Unicode literals).
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A SQL statement run against a SqlCeConnection.
    /// </summary>
    public sealed class SqlCeCommand : DbCommand
    {
        #region Member Variables

        private static readonly Regex NoLock = new Regex(@"\s+WITH\s*\(\s*NOLOCK\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex UnicodeLiteral = new Regex(@"(?<![\w'])N'");

        private readonly SqliteCommand inner = new SqliteCommand();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        private string commandText = string.Empty;

        #endregion

        #region Constructors

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            this.CommandText = commandText;
            this.Connection = connection;
        }

        #endregion

        #region Properties

        public override string CommandText
        {
            get { return this.commandText; }
            set { this.commandText = value ?? string.Empty; }
        }

        public override int CommandTimeout
        {
            get { return this.inner.CommandTimeout; }
            set { this.inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return this.inner.CommandType; }
            set { this.inner.CommandType = value; }
        }

        public new SqlCeConnection Connection
        {
            get { return this.connection; }
            set { this.DbConnection = value; }
        }

        protected override DbConnection DbConnection
        {
            get
            {
                return this.connection;
            }
            set
            {
                this.connection = (SqlCeConnection)value;
                this.inner.Connection = (null == this.connection) ? null : this.connection.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return this.inner.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get
            {
                return this.transaction;
            }
            set
            {
                this.transaction = (SqlCeTransaction)value;
                this.inner.Transaction = (null == this.transaction) ? null : this.transaction.Inner;
            }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return this.inner.UpdatedRowSource; }
            set { this.inner.UpdatedRowSource = value; }
        }

        #endregion

        #region Public Functionality

        public override void Cancel()
        {
            this.inner.Cancel();
        }

        /// <summary>
        /// Prepare is empty here, unlike the library's, which prepares the statement before it
        /// runs.
        /// </summary>
        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery()
        {
            try
            {
                // Each run rewrites only the NOLOCK hint and N'' literals. Other T-SQL that SQL
                // Server Compact accepts reaches SQLite unchanged and can fail there as a
                // SqlCeException.
                this.inner.CommandText = SqlCeCommand.Translate(this.commandText);
                return this.inner.ExecuteNonQuery();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public override object ExecuteScalar()
        {
            using (DbDataReader reader = this.ExecuteDbDataReader(CommandBehavior.Default))
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            try
            {
                this.inner.CommandText = SqlCeCommand.Translate(this.commandText);
                return new SqlCeDataReader(this.inner.ExecuteReader(behavior));
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        protected override DbParameter CreateDbParameter()
        {
            // Parameters are SQLite ones here, so callers get a SqliteParameter where the library
            // gives a SqlCeParameter.
            return new SqliteParameter();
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
        /// The T-SQL that SQLite does not parse: the NOLOCK hint is dropped (SQLite readers do not
        /// block) and N'x' becomes 'x' (SQLite text is Unicode already).
        /// </summary>
        private static string Translate(string sql)
        {
            return UnicodeLiteral.Replace(NoLock.Replace(sql, string.Empty), "'");
        }

        #endregion
    }
}
