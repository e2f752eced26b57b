using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Evvelia.Backend.DataAdapter.BulkCopy
{
    /// <summary>
    /// Writes many rows into one table over its own connection or the caller's. Values are
    /// matched to the table's columns by name, so columns the source lacks keep their defaults and
    /// source members the table lacks are left out; each value is converted to its column's type
    /// (XML read without a schema gives only strings).
    /// </summary>
    public sealed class SqlCeBulkCopy : IDisposable
    {
        #region Member Variables

        private readonly SqlCeConnection connection;
        private readonly SqlCeTransaction transaction;
        private readonly SqlCeBulkCopyOptions options;
        private string destinationTableName;

        #endregion

        #region Constructors

        public SqlCeBulkCopy(string connectionString, SqlCeBulkCopyOptions options)
        {
            this.connection = new SqlCeConnection(connectionString);
            this.options = options;
        }

        /// <summary>
        /// Writes over an open connection that stays the caller's, inside the caller's transaction.
        /// </summary>
        public SqlCeBulkCopy(SqlCeConnection connection, SqlCeBulkCopyOptions options, SqlCeTransaction transaction)
        {
            this.connection = connection;
            this.options = options;
            this.transaction = transaction;
        }

        #endregion

        #region Properties

        public string DestinationTableName
        {
            get { return this.destinationTableName; }
            set { this.destinationTableName = value; }
        }

        #endregion

        #region Public Functionality

        /// <summary>
        /// Writes every row of the table, reading each value from the column of the same name.
        /// </summary>
        public void WriteToServer(DataTable table)
        {
            this.Write(table.Rows, delegate(object row, string name)
            {
                DataRow dataRow = (DataRow)row;
                return dataRow.Table.Columns.Contains(name) ? new Func<object>(() => dataRow[name]) : null;
            });
        }

        /// <summary>
        /// Writes every object, reading each value from the public property of the same name. Where
        /// a subclass hides a property with new, its own one is used.
        /// </summary>
        public void WriteToServer(IEnumerable items)
        {
            this.Write(items, delegate(object item, string name)
            {
                for (Type type = item.GetType(); null != type; type = type.BaseType)
                {
                    PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.IgnoreCase);
                    if (null != property)
                    {
                        return () => property.GetValue(item, null);
                    }
                }

                return null;
            });
        }

        public void Dispose()
        {
            if (null == this.transaction)
            {
                this.connection.Dispose();
            }
        }

        #endregion

        #region Private Utility functionality

        /// <summary>
        /// Inserts the rows in one transaction, its own or the caller's. getter gives, for a source
        /// row and a column name, the value reader, or null when the source has no such member.
        /// </summary>
        private void Write(IEnumerable rows, Func<object, string, Func<object>> getter)
        {
            if (ConnectionState.Closed == this.connection.State)
            {
                this.connection.Open();
            }

            string quotedTable = "[" + this.destinationTableName.Replace("]", "]]") + "]";
            List<string> names = new List<string>();
            List<Type> types = new List<Type>();
            using (SqlCeCommand schema = new SqlCeCommand("SELECT * FROM " + quotedTable + " WHERE 1=0", this.connection))
            {
                schema.Transaction = this.transaction;
                using (DbDataReader reader = schema.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        names.Add(reader.GetName(i));
                        types.Add(reader.GetFieldType(i));
                    }
                }
            }

            using (SqlCeTransaction ownTransaction = null == this.transaction ? this.connection.BeginTransaction() : null)
            {
                using (SqlCeCommand command = new SqlCeCommand(string.Empty, this.connection))
                {
                    command.Transaction = ownTransaction ?? this.transaction;
                    foreach (object row in rows)
                    {
                        StringBuilder columns = new StringBuilder();
                        StringBuilder values = new StringBuilder();
                        command.Parameters.Clear();
                        for (int i = 0; i < names.Count; i++)
                        {
                            Func<object> value = getter(row, names[i]);
                            if (null == value)
                            {
                                continue;
                            }

                            DbParameter parameter = command.CreateParameter();
                            parameter.ParameterName = "@p" + i;
                            parameter.Value = SqlCeBulkCopy.ConvertValue(value(), types[i]);
                            if (typeof(Guid) == types[i])
                            {
                                parameter.DbType = DbType.Guid;
                            }

                            command.Parameters.Add(parameter);
                            columns.Append(columns.Length > 0 ? ", [" : "[").Append(names[i]).Append("]");
                            values.Append(values.Length > 0 ? ", @p" : "@p").Append(i);
                        }

                        command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", quotedTable, columns, values);
                        command.ExecuteNonQuery();
                    }
                }

                if (null != ownTransaction)
                {
                    ownTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Converts a source value (a string from XML, an enum, a number) to the column's type.
        /// </summary>
        private static object ConvertValue(object value, Type columnType)
        {
            if (null == value || DBNull.Value == value)
            {
                return DBNull.Value;
            }

            if (typeof(Guid) == columnType)
            {
                return (value is Guid) ? value : new Guid(value.ToString());
            }

            if (value.GetType().IsEnum)
            {
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
            }

            if (typeof(object) == columnType || columnType.IsInstanceOfType(value))
            {
                return value;
            }

            return Convert.ChangeType(value, columnType, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
