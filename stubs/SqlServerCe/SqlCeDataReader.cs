// Stand-in for System.Data.SqlServerCe.SqlCeDataReader (SQL Server Compact): reads SQLite rows. As
// in SQL CE, an integer expression with no column type (COUNT(*)) is read as int, where SQLite
// gives a long.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Forward-only rows of a SqlCeCommand.
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;

        internal SqlCeDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public override int Depth { get { return this.inner.Depth; } }

        public override int FieldCount { get { return this.inner.FieldCount; } }

        public override bool HasRows { get { return this.inner.HasRows; } }

        public override bool IsClosed { get { return this.inner.IsClosed; } }

        public override int RecordsAffected { get { return this.inner.RecordsAffected; } }

        public override object this[int ordinal] { get { return this.GetValue(ordinal); } }

        public override object this[string name] { get { return this.GetValue(this.GetOrdinal(name)); } }

        public override bool Read() { return this.inner.Read(); }

        public override bool NextResult() { return this.inner.NextResult(); }

        public override void Close() { this.inner.Close(); }

        public override DataTable GetSchemaTable() { return this.inner.GetSchemaTable(); }

        public override string GetName(int ordinal) { return this.inner.GetName(ordinal); }

        public override int GetOrdinal(string name) { return this.inner.GetOrdinal(name); }

        public override string GetDataTypeName(int ordinal) { return this.inner.GetDataTypeName(ordinal); }

        public override Type GetFieldType(int ordinal)
        {
            return this.IsUntypedInteger(ordinal) ? typeof(int) : this.inner.GetFieldType(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            object value = this.inner.GetValue(ordinal);
            // For example, a COUNT(*) of 12 rows comes from SQLite as long 12 and is returned as
            // int 12. A long beyond int range makes Convert.ToInt32 throw OverflowException.
            return (value is long && this.IsUntypedInteger(ordinal)) ? (object)Convert.ToInt32(value) : value;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, this.FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = this.GetValue(i);
            }

            return count;
        }

        public override bool IsDBNull(int ordinal) { return this.inner.IsDBNull(ordinal); }

        public override bool GetBoolean(int ordinal) { return this.inner.GetBoolean(ordinal); }

        public override byte GetByte(int ordinal) { return this.inner.GetByte(ordinal); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return this.inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }

        public override char GetChar(int ordinal) { return this.inner.GetChar(ordinal); }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return this.inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }

        public override DateTime GetDateTime(int ordinal) { return this.inner.GetDateTime(ordinal); }

        public override decimal GetDecimal(int ordinal) { return this.inner.GetDecimal(ordinal); }

        public override double GetDouble(int ordinal) { return this.inner.GetDouble(ordinal); }

        public override float GetFloat(int ordinal) { return this.inner.GetFloat(ordinal); }

        public override Guid GetGuid(int ordinal) { return this.inner.GetGuid(ordinal); }

        public override short GetInt16(int ordinal) { return this.inner.GetInt16(ordinal); }

        /// <summary>
        /// Any value that Convert.ToInt32 accepts is returned here, including longs, numeric text
        /// and doubles. The library's reader instead throws InvalidCastException for a column that
        /// is not int.
        /// </summary>
        public override int GetInt32(int ordinal) { return Convert.ToInt32(this.inner.GetValue(ordinal)); }

        public override long GetInt64(int ordinal) { return this.inner.GetInt64(ordinal); }

        public override string GetString(int ordinal) { return this.inner.GetString(ordinal); }

        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.inner.Dispose();
            }

            base.Dispose(disposing);
        }

        private bool IsUntypedInteger(int ordinal)
        {
            return string.IsNullOrEmpty(this.inner.GetDataTypeName(ordinal)) && typeof(long) == this.inner.GetFieldType(ordinal);
        }
    }
}
