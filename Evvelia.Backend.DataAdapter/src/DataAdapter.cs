/*
 * Wraps one ADO.NET connection and one reusable command for the provider chosen at construction,
 * and runs text or stored-procedure calls through them, returning row counts, scalars, readers,
 * data sets or tables. Each query method sets the shared command's text and type and attaches the
 * caller's parameters. Its finally block closes the connection when ClosesAfterCall allows and
 * clears the parameters so the next call starts empty. BeginTransaction puts a transaction on that
 * shared command, so later calls run inside it and keep the connection open until
 * CommitTransaction or RollbackTransaction. Failures pass through HandleExceptions, which logs
 * them and then either rethrows or records LastError and lets the method return its default.
 * Module import and export move one table's user-created rows to and from XML files, and the
 * schema methods build a SQL CE database from SqlScripts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Evvelia.Backend.DataAdapter.BulkCopy;
using Evvelia.Backend.DataAdapter.Resources;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Types;
using Evvelia.Common.Utility;
using Mono.Data.Sqlite;

namespace Evvelia.Backend.DataAdapter
{
    /// <summary>
    /// One instance holds a single command whose text, type and parameters each call overwrites, so
    /// calls on one instance must not overlap.
    /// </summary>
    public class DataAdapter : IDisposable
    {
        #region Member Variables

        /// <summary>
        /// Created by the factory in the constructor and closed and disposed by Dispose(true); the
        /// query methods reach it through command.
        /// </summary>
        DbConnection connection;
        /// <summary>
        /// Shared by every query method; the Transaction that BeginTransaction stores here is how
        /// later calls join the transaction.
        /// </summary>
        DbCommand command;
        DatabaseType databaseType;
        DbProviderFactory factory;
        string connectionString;
        /// <summary>
        /// Written only when ErrorsHandled is true and never cleared by a successful call, so it
        /// can still hold the message of an earlier failure.
        /// </summary>
        string lastError;
        bool errorsHandled;
        bool disposed;
        /// <summary>
        /// The constructor always overwrites this default with the caller's state.
        /// </summary>
        ConnectionLifetimeState connectionState = ConnectionLifetimeState.CloseOnExit;
        /// <summary>
        /// On by default, so every failure handled by HandleExceptions is written to the shared Log
        /// unless a caller turns it off.
        /// </summary>
        bool logErrors = true;
        Log log = Log.Instance;

        #endregion

        #region Constructors

        /// <summary>
        /// MicrosoftSqlServer and MicrosoftSqlExpress share the SqlClient factory. SqlLite opens the
        /// file that the SQL CE style connection string names. The connection is created here but
        /// not opened; each call opens it as needed.
        /// </summary>
        public DataAdapter(DatabaseType provider, string connectionString, ConnectionLifetimeState state)
        {
            // An unknown value throws before any field is set, so no connection or command is
            // created.
            switch (provider)
            {
                case DatabaseType.MicrosoftSqlServer:
                case DatabaseType.MicrosoftSqlExpress:
                    factory = SqlClientFactory.Instance;
                    break;
                case DatabaseType.MicrosoftSqlCompact:
                    factory = SqlCeProviderFactory.Instance;
                    break;
                case DatabaseType.OleDb:
                    factory = OleDbFactory.Instance;
                    break;
                case DatabaseType.ODBC:
                    factory = OdbcFactory.Instance;
                    break;
                case DatabaseType.SqlLite:
                    factory = SqliteFactory.Instance;
                    break;
                default:
                    throw new ArgumentException("DatabaseType not recognized.");
            }

            databaseType = provider;
            this.connectionString = connectionString;
            connection = factory.CreateConnection();
            command = factory.CreateCommand();
            connectionState = state;

            // For SqlLite the caller's SQL CE style string is reduced to its file path and rebuilt
            // as "Data Source=" plus that path; every other provider takes the string unchanged.
            connection.ConnectionString = (DatabaseType.SqlLite == provider) ? "Data Source=" + DatabaseFilePath : this.connectionString;
            // Binding here lets every later call use command without setting its connection again.
            command.Connection = connection;
        }

        ~DataAdapter()
        {
            // Passes false, so the finalizer leaves the managed command and connection alone,
            // since they may already have been finalized themselves.
            Dispose(false);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // must call Dispose(true), since this is called manually
            Dispose(true);
            // supress the finalizer from calling Dispose since we're doing everything we need to here
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing">disposing = false, means the method is being called from the finalizer</param>
        protected virtual void Dispose(bool disposing)
        {
            // Makes a second Dispose call a no-op, because the fields are nulled below and would
            // throw if touched again.
            if (!disposed)
            {
                if (disposing)
                {
                    // The command is disposed before the connection is closed and disposed; both
                    // fields are nulled afterwards.
                    command.Dispose();
                    command = null;
                    connection.Close();
                    connection.Dispose();
                    connection = null;
                }
                disposed = true;
            }
        }

        #endregion

        #region Properties

        public DbConnection Connection
        {
            get
            {
                // Reading this property opens a closed connection as a side effect and doesn't
                // close it again, so the caller decides when it closes.
                if (ConnectionState.Closed == connection.State)
                {
                    connection.Open();
                }

                return connection;
            }
            set { connection = value; }
        }

        public bool ErrorsHandled
        {
            get { return errorsHandled; }
            set { errorsHandled = value; }
        }

        public string LastError
        {
            get { return lastError; }
        }

        public bool LogErrors
        {
            get { return logErrors; }
            set { logErrors = value; }
        }

        /// <summary>
        /// The database file that the connection string names, read the SQL CE way for both file
        /// databases (a SQLite connection's Database is "main", not the path).
        /// </summary>
        private string DatabaseFilePath
        {
            get
            {
                using (var fileConnection = new SqlCeConnection(connectionString))
                {
                    return fileConnection.Database;
                }
            }
        }

        #endregion

        #region Public Functionality

        #region Transaction Management

        public void BeginTransaction()
        {
            // Both checks throw ArgumentNullException with the field name as text, which happens
            // after Dispose has nulled the fields.
            if (null == connection)
            {
                throw new ArgumentNullException("null == this.connection");
            }

            if (null == command)
            {
                throw new ArgumentNullException("null == this.command");
            }

            // A transaction needs an open connection, so this opens it whatever the lifetime
            // state.
            if (ConnectionState.Closed == connection.State)
            {
                connection.Open();
            }

            // Storing the transaction on the shared command makes later Execute calls run inside
            // it, and keeps ClosesAfterCall false until the transaction has ended.
            command.Transaction = connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            // Throws if BeginTransaction was never called, because command.Transaction is then
            // null.
            command.Transaction.Commit();

            // Closes the connection whatever the lifetime state, so the next call reopens it.
            if (ConnectionState.Open == connection.State)
            {
                connection.Close();
            }
        }

        public void RollbackTransaction()
        {
            if (null == connection)
            {
                throw new ArgumentNullException("null == this.connection");
            }

            if (null == command)
            {
                throw new ArgumentNullException("null == this.command");
            }

            // Rollback ends the transaction; the connection is then closed without a state check,
            // even under a lifetime state that would otherwise keep it open.
            command.Transaction.Rollback();
            connection.Close();
        }

        /// <summary>
        /// Whether a call closes the connection when it ends: only CloseOnExit does, and not while a
        /// transaction is active; otherwise it stays open for the next call.
        /// </summary>
        private bool ClosesAfterCall
        {
            get
            {
                // Example: CloseOnExit with an open connection and no transaction gives true. The
                // same during an active transaction gives false, because closing would end the
                // transaction. A transaction left on the command whose Connection is null is
                // treated as finished.
                return ConnectionLifetimeState.CloseOnExit == connectionState && ConnectionState.Open == connection.State && (null == command.Transaction || null == command.Transaction.Connection);
            }
        }

        #endregion

        #region Parameter Creation

        public DbParameter CreateParameter()
        {
            // Coming from the same factory as the command, the parameter matches the provider the
            // adapter was built for.
            return factory.CreateParameter();
        }

        #endregion

        #region Query functionality

        public int ExecuteNonQuery(string commandText, CommandType commandtype, List<IDataParameter> parameters)
        {
            // Stays -1 when the call fails and ErrorsHandled swallows the exception.
            var result = -1;

            try
            {
                command.CommandText = commandText;
                command.CommandType = commandtype;

                // An empty list adds nothing; the same count check in finally decides whether
                // there is anything to clear.
                if (parameters.Count > 0)
                {
                    command.Parameters.AddRange(parameters.ToArray());
                }

                if (ConnectionState.Closed == connection.State)
                {
                    connection.Open();
                }

                // Returns the affected-row count the provider reports for the statement.
                result = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                HandleExceptions(ex);
            }
            finally
            {
                // Runs on failure too, so a failed call still closes the connection under
                // CloseOnExit.
                if (this.ClosesAfterCall)
                {
                    connection.Close();
                }

                if (parameters.Count > 0)
                {
                    // Detaches the caller's parameters so they don't carry into the next call on
                    // this shared command.
                    command.Parameters.Clear();
                }
            }

            return result;
        }

        public T ExecuteScalar<T>(string commandText, CommandType commandtype, List<IDataParameter> parameters)
        {
            object result = null;

            try
            {
                command.CommandText = commandText;
                command.CommandType = commandtype;

                if (parameters.Count > 0)
                {
                    command.Parameters.AddRange(parameters.ToArray());
                }

                if (ConnectionState.Closed == connection.State)
                {
                    connection.Open();
                }

                // Gives the first column of the first row; it stays null when the call fails and
                // the error is handled.
                result = command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                HandleExceptions(ex);
            }
            finally
            {
                if (this.ClosesAfterCall)
                {
                    connection.Close();
                }

                if (parameters.Count > 0)
                {
                    command.Parameters.Clear();
                }
            }

            // For a reference type T, a null result converts to null; for a value type T,
            // Convert.ChangeType throws on null.
            return (T) Convert.ChangeType(result, typeof (T));
        }

        public DbDataReader ExecuteReader(string commandText, CommandType commandtype, List<IDataParameter> parameters)
        {
            DbDataReader reader = null;

            try
            {
                command.CommandText = commandText;
                command.CommandType = commandtype;

                if (parameters.Count > 0)
                {
                    command.Parameters.AddRange(parameters.ToArray());
                }

                if (ConnectionState.Closed == connection.State)
                {
                    connection.Open();
                }

                // Under CloseOnExit the reader takes over the connection and closes it when the
                // reader is closed, so the caller must close or dispose the returned reader.
                reader = command.ExecuteReader(ConnectionLifetimeState.CloseOnExit == connectionState ? CommandBehavior.CloseConnection : CommandBehavior.Default);
            }
            catch (Exception ex)
            {
                HandleExceptions(ex);
            }
            finally
            {
                // Closes here only when no reader was made; a returned reader still needs the open
                // connection to read its rows.
                if (null == reader && ConnectionLifetimeState.CloseOnExit == connectionState && ConnectionState.Open == connection.State)
                {
                    connection.Close();
                }

                if (parameters.Count > 0)
                {
                    command.Parameters.Clear();
                }
            }

            // Null when the call failed and the error was handled, so callers must check before
            // reading.
            return reader;
        }

        public DataSet ExecuteDataSet(string commandText, CommandType commandtype, List<IDataParameter> parameters)
        {
            var set = new DataSet();
            try
            {
                // A fresh adapter per call wraps the shared command for this one Fill.
                DbDataAdapter adapter = factory.CreateDataAdapter();

                command.CommandText = commandText;
                command.CommandType = commandtype;

                if (parameters.Count > 0)
                {
                    command.Parameters.AddRange(parameters.ToArray());
                }

                adapter.SelectCommand = command;
                // Fill opens a closed connection itself and closes it again afterward, which is
                // why this method has no explicit Open.
                adapter.Fill(set);
            }
            catch (Exception ex)
            {
                HandleExceptions(ex);
            }
            finally
            {
                if (this.ClosesAfterCall)
                {
                    connection.Close();
                }

                if (parameters.Count > 0)
                {
                    command.Parameters.Clear();
                }
            }

            // An empty DataSet comes back when the call fails and the error is handled.
            return set;
        }

        public DataTable ExecuteDataTable(string commandText, CommandType commandtype, List<IDataParameter> parameters)
        {
            var table = new DataTable();
            try
            {
                command.CommandText = commandText;
                command.CommandType = commandtype;

                if (parameters.Count > 0)
                {
                    command.Parameters.AddRange(parameters.ToArray());
                }

                if (ConnectionState.Closed == connection.State)
                {
                    connection.Open();
                }

                // ReSharper disable AssignNullToNotNullAttribute
                table.Load(command.ExecuteReader());
                // ReSharper restore AssignNullToNotNullAttribute
            }
            catch (Exception ex)
            {
                HandleExceptions(ex);
            }
            finally
            {
                if (this.ClosesAfterCall)
                {
                    connection.Close();
                }

                if (parameters.Count > 0)
                {
                    command.Parameters.Clear();
                }
            }

            // An empty table comes back when the call fails and the error is handled.
            return table;
        }

        #endregion

        /// <summary>
        /// Appends the rows of the stream's first table to the target through a bulk copy opened
        /// from the connection string, apart from this adapter's connection and transaction; unlike
        /// the path overload, there is no merge and no delete.
        /// </summary>
        public void ImportModule(MemoryStream sourceStream, string targetTableName)
        {
            using (var data = new DataSet())
            {
                using (factory.CreateDataAdapter())
                {
                    using (factory.CreateCommand())
                    {
                        try
                        {
                            using (var bulk = new SqlCeBulkCopy(connectionString, SqlCeBulkCopyOptions.None))
                            {
                                bulk.DestinationTableName = targetTableName;

                                // ReadXml reads from the stream's current position, so the caller
                                // must rewind a stream it has just written.
                                data.ReadXml(sourceStream);
                                
                                bulk.WriteToServer(data.Tables[0]);
                            }
                        }
                        catch (Exception ex)
                        {
                            HandleExceptions(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges the file's rows with the target's existing user-created rows, deletes those rows
        /// from the database and bulk-writes the merged set, all in one transaction.
        /// </summary>
        public void ImportModule(string sourceFullPathName, string targetTableName)
        {
            using (var data = new DataSet())
            {
                using (factory.CreateDataAdapter())
                {
                    using (factory.CreateCommand())
                    {
                        try
                        {
                            // The delete and the bulk write below run in one transaction on this
                            // adapter's connection, so a failed write leaves the old rows in place.
                            BeginTransaction();
                            // The casts require this adapter's connection and transaction to be
                            // SQL CE objects, so the bulk copy writes inside the transaction
                            // started just above.
                            using (var bulk = new SqlCeBulkCopy((SqlCeConnection)connection, SqlCeBulkCopyOptions.None, (SqlCeTransaction)command.Transaction))
                            {
                                bulk.DestinationTableName = targetTableName;
                                // Check to see if the sourceFullPathName contains the XML extension (legacy users)
                                if (Path.HasExtension(sourceFullPathName) && Path.GetExtension(sourceFullPathName) == ".xml")
                                {
                                    // Reached only for an exact lowercase ".xml" extension,
                                    // because GetExtension keeps the dot and the comparison is
                                    // case-sensitive; "a.XML" or "a.cmx" goes through the masked
                                    // branch.
                                    data.ReadXml(sourceFullPathName);
                                }
                                else
                                {
                                    // Read from the sourceFullPathName entire cmx file into a byte array
                                    var buffer = File.ReadAllBytes(sourceFullPathName);
                                    // Read from that byte array into a memory backed stream
                                    using (MemoryStream sourceStream = new MemoryStream(buffer))
                                    {
                                        // UnMask the byte buffer as our module has been masked
                                        using (MemoryStream module = Encryption.MaskFile(sourceStream, 238))
                                        {
                                            // read the data from the stream just like we did when we used a file for source data
                                            data.ReadXml(module);
                                        }
                                    }
                                }
                                
                                {
                                    // Runs on the shared command inside the open transaction, so
                                    // ClosesAfterCall is false and the connection stays open for
                                    // the bulk copy.
                                    DataSet target = ExecuteDataSet(string.Format("SELECT * FROM {0} WHERE UserCreated=1", QuoteTableName(targetTableName)), CommandType.Text, new List<IDataParameter>());

                                    // Both tables get the target name so that Load below writes
                                    // into data's table and GetPrimaryKeys can match them by name.
                                    target.Tables[0].TableName = targetTableName;
                                    data.Tables[0].TableName = targetTableName;
                                    // Keys are set on both sides before the merge; for a table
                                    // GetPrimaryKeys doesn't know, both keys are null.
                                    data.Tables[0].PrimaryKey = GetPrimaryKeys(data.Tables[0]);
                                    target.Tables[0].PrimaryKey = GetPrimaryKeys(target.Tables[0]);

                                    // Upsert matches rows by primary key and overwrites the
                                    // imported values with the database's. Example: the file has
                                    // BookMarkId 5 and 7 and the database has 5 and 9, giving 5
                                    // with database values, 7 and 9. With no key, every database
                                    // row is appended.
                                    data.Load(target.CreateDataReader(), LoadOption.Upsert, targetTableName);
                                    // The old user-created rows are removed so the bulk write of
                                    // the merged set doesn't duplicate them.
                                    ExecuteNonQuery(string.Format("DELETE FROM {0} WHERE UserCreated=1", QuoteTableName(targetTableName)), CommandType.Text, new List<IDataParameter>());
                                    bulk.WriteToServer(data.Tables[0]);
                                    // Commit also closes the connection.
                                    CommitTransaction();
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            // A transaction stays on the command only if BeginTransaction got far
                            // enough to set one, so this guards the rollback.
                            if (null != command.Transaction)
                            {
                                RollbackTransaction();
                            }

                            // The rollback comes first, so when HandleExceptions rethrows, the
                            // target table already holds its old rows.
                            HandleExceptions(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the source table's user-created rows to a file, as plain XML for a ".xml" name
        /// and otherwise masked.
        /// </summary>
        public void ExportModule(string targetFullPathName, string sourceTableName)
        {
            using (new DataSet())
            {
                using (factory.CreateDataAdapter())
                {
                    using (factory.CreateCommand())
                    {
                        try
                        {
                            var sqlText = new StringBuilder();

                            sqlText.AppendFormat("SELECT * FROM {0} WHERE UserCreated=1", QuoteTableName(sourceTableName));

                            // Goes through the shared command and honours ClosesAfterCall, so
                            // under CloseOnExit the connection is closed again afterward.
                            var data = ExecuteDataTable(sqlText.ToString(), CommandType.Text, new List<IDataParameter>());
                            // WriteXml needs a table name; it is also the row element ImportModule reads.
                            data.TableName = sourceTableName;

                            using (var sourceStream = new MemoryStream())
                            {
                                // first we write the datatable data out to a memory backed stream as xml
                                data.WriteXml(sourceStream);

                                // Check to see if the targetFullPathName contains the XML extension (legacy users)
                                if (Path.HasExtension(targetFullPathName) && Path.GetExtension(targetFullPathName) == ".xml")
                                {
                                    // now we write the stream into the targetFullPathName as raw bytes
                                    File.WriteAllBytes(targetFullPathName, sourceStream.ToArray());    
                                }
                                else
                                {
                                    // Mask the xml data before writing it out
                                    using (MemoryStream module = Encryption.MaskFile(sourceStream, 238))
                                    {
                                        // now we write the stream into the targetFullPathName as raw bytes
                                        File.WriteAllBytes(targetFullPathName, module.ToArray());                                        
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            HandleExceptions(ex);
                        }
                    }
                }
            }
        }

        #region CreateDatabase, CreateTables, CreatePrimaryKeys, CreateForeignKeys, CreateIndexes

        // ReSharper disable InconsistentNaming
        public void CreateDatabase()
        {
            // An existing file is deleted so the engine creates a new, empty database.
            if (File.Exists(DatabaseFilePath))
            {
                // The path is read again inside DeleteDatabase, so a second SqlCeConnection is
                // built just to parse it.
                DeleteDatabase();
            }

            // Both file types are created by the SQL CE engine from the caller's raw connection
            // string; any other type throws.
            if (DatabaseType.MicrosoftSqlCompact == databaseType || DatabaseType.SqlLite == databaseType)
            {
                using (var engine = new SqlCeEngine(connectionString))
                {
                    engine.CreateDatabase();
                }
            }
            else
            {
                throw new NotImplementedException("CreateDatabase() -> Only MicrosoftSqlCompact and SqlLite supported at this time.");
            }
        }

        public void DeleteDatabase()
        {
            if (File.Exists(DatabaseFilePath))
            {
                File.Delete(DatabaseFilePath);
            }
        }

        public void CreateTables()
        {
            RunScript(SqlScripts.table);
        }

        public void CreatePrimaryKeys()
        {
            RunScript(SqlScripts.pkey);
        }

        public void CreateForeignKeys()
        {
            RunScript(SqlScripts.fkey);
        }

        public void CreateIndexes()
        {
            RunScript(SqlScripts.index);
        }
        // ReSharper restore InconsistentNaming

        #endregion

        public bool RunScript(string script)
        {
            // Example: "CREATE TABLE A (x int)\r\nGO\r\nCREATE TABLE B (y int)\r\nGO\r\n" splits
            // into the two CREATE statements plus one empty trailing piece.
            var scriptCommands = ParseScriptToCommands(script);

            // A separate SQL CE connection from the connection string, so this method ignores the
            // adapter's connection, its transaction and its lifetime state.
            using (var connection = new SqlCeConnection(connectionString))
            {
                using (var command = new SqlCeCommand())
                {
                    connection.Open();
                    using (var transaction = connection.BeginTransaction())
                    {
                        foreach (var scriptCommand in scriptCommands)
                        {
                            try
                            {
                                // Skips whitespace-only pieces such as the empty tail left by a
                                // final GO.
                                if (scriptCommand.Trim().Length > 0)
                                {
                                    command.Connection = connection;
                                    command.Transaction = transaction;
                                    command.CommandText = scriptCommand;
                                    command.ExecuteNonQuery();
                                }
                            }
                            catch (SqlCeException ex)
                            {
                                // Undoes every earlier command of the script as well, then throws
                                // with the whole script and the failing piece. Other exception
                                // types leave through the using blocks without this explicit
                                // rollback.
                                transaction.Rollback();
                                throw new Exception(string.Format("Unable to run Script:\\r\\n{0}\\r\\nFailed at\\r\\n{1}", script, scriptCommand), ex);
                            }
                        }

                        // Commits only after every piece has run, so the script applies as a
                        // whole.
                        transaction.Commit();
                    }
                    connection.Close();
                    // Success returns true; a failure throws instead, so false is never returned.
                    return true;
                }
            }
        }

        #endregion

        #region Private Utility functionality

        private void HandleExceptions(Exception ex)
        {
            // Logging happens before the decision below, so a rethrown error is logged too.
            if (LogErrors)
            {
                log.Write(Log.MsgType.Error, ex.Message);
            }

            if (ErrorsHandled)
            {
                // When errors are handled, only the message is kept and the caller gets the
                // method's default return value.
                lastError = ex.Message;
            }
            else
            {
                // Rethrows to the caller of the public method when ErrorsHandled is false.
                throw ex;
            }
        }

        private static string[] ParseScriptToCommands(string script)
        {
            // The separator is the text "GO" followed by CRLF in any case; a script that uses bare
            // "\n" line endings stays one piece.
            return Regex.Split(script, "GO\r\n", RegexOptions.IgnoreCase);
        }

        private static string QuoteTableName(string tableName)
        {
            // Bracket-quotes the name and doubles any closing bracket, so "Order]x" becomes
            // "[Order]]x]" and null becomes "[]".
            return "[" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Only these seven table names get a key. Any other name returns null, which clears the
        /// table's key. In VerseAtlasMapping, rows sharing an AtlasId count as the same record.
        /// </summary>
        static DataColumn[] GetPrimaryKeys(DataTable table)
        {
            // Any table name not listed below returns null, which leaves the table without a key.
            DataColumn[] primaryKeys = null;

            if ("CrossReference" == table.TableName)
            {
              // CrossReference and Project use two-column keys, so rows match only when both
              // values agree.
              primaryKeys = new []{table.Columns["CrossReferenceId"], table.Columns["ParentId"]};
            }
            else if ("BookMark" == table.TableName)
            {
              primaryKeys = new[] { table.Columns["BookMarkId"] };
            }
            else if ("NoteBook" == table.TableName)
            {
              primaryKeys = new[] { table.Columns["NoteBookId"] };
            }
            else if ("Atlas" == table.TableName)
            {
              primaryKeys = new[] { table.Columns["AtlasId"] };
            }
            else if ("VerseAtlasMapping" == table.TableName)
            {
              primaryKeys = new[] { table.Columns["AtlasId"] };
            }
            else if ("Project" == table.TableName)
            {
              primaryKeys = new[] { table.Columns["ProjectId"], table.Columns["RecordId"] };
            }
            else if ("CalendarDay" == table.TableName)
            {
              primaryKeys = new[] { table.Columns["CalendarDayId"] };
            }

            return primaryKeys;
        }

        #endregion
    }
}
