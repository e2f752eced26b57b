// Stand-in for System.Data.SqlServerCe.SqlCeTransaction (SQL Server Compact): a SQLite transaction.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A transaction on a SqlCeConnection.
    /// </summary>
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        private readonly SqliteTransaction inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        internal SqliteTransaction Inner
        {
            get { return this.inner; }
        }

        /// <summary>
        /// The level is whatever the SQLite transaction reports, not the level requested at
        /// BeginTransaction; SQL CE reports the requested level, ReadCommitted by default.
        /// </summary>
        public override IsolationLevel IsolationLevel
        {
            get { return this.inner.IsolationLevel; }
        }

        protected override DbConnection DbConnection
        {
            get { return this.connection; }
        }

        public override void Commit()
        {
            this.inner.Commit();
        }

        public override void Rollback()
        {
            this.inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.inner.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
