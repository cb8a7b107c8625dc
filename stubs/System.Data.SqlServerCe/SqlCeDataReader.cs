// Stand-in for SQL Server Compact's reader, updatable result set and parameters over SQLite
// (Mono.Data.Sqlite): the reader hands on to SQLite's reader; the result set holds the rows of its
// range and writes each change back by SQLite's rowid.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : DbDataReader
    {
        private DbDataReader reader;
        // the SQLite command that the reader came from: closed with the reader, so that its statements end here and
        // not later on the finalizer's thread
        private IDisposable command;

        internal SqlCeDataReader(DbDataReader reader, IDisposable command = null)
        {
            this.reader = reader;
            this.command = command;
        }

        /// <summary>
        /// The range set on the command has already placed the reader; true when the range holds a row.
        /// </summary>
        public bool Seek(DbSeekOptions dbSeekOptions)
        {
            return reader.HasRows;
        }

        public override int Depth { get { return reader.Depth; } }
        public override int FieldCount { get { return reader.FieldCount; } }
        public override bool HasRows { get { return reader.HasRows; } }
        public override bool IsClosed { get { return reader.IsClosed; } }
        public override int RecordsAffected { get { return reader.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool GetBoolean(int ordinal) { return reader.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return reader.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return reader.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return reader.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return reader.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return reader.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return reader.GetEnumerator(); }
        public override Type GetFieldType(int ordinal) { return reader.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return reader.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return reader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return reader.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return reader.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return reader.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return reader.GetSchemaTable(); }
        public override string GetString(int ordinal) { return reader.GetString(ordinal); }
        public override object GetValue(int ordinal) { return reader.GetValue(ordinal); }
        public override int GetValues(object[] values) { return reader.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
        public override bool NextResult() { return reader.NextResult(); }
        public override bool Read() { return reader.Read(); }
        public override void Close()
        {
            reader.Close();
            if (command != null)
            {
                command.Dispose();
            }
        }
    }

    /// <summary>
    /// Rows of a table-direct command; SetValue + Update, Delete and Insert write to the table.
    /// </summary>
    public sealed class SqlCeResultSet : SqlCeDataReader
    {
        private SqlCeCommand command;
        private string table;
        private IList<long> rowIds;
        private int position = -1;
        private Dictionary<int, object> changes = new Dictionary<int, object>();

        internal SqlCeResultSet(SqlCeCommand command, string table, DbDataReader rows, IList<long> rowIds)
            : base(rows)
        {
            this.command = command;
            this.table = table;
            this.rowIds = rowIds;
        }

        public override bool Read()
        {
            changes.Clear();
            bool read = base.Read();
            if (read)
            {
                position++;
            }
            return read;
        }

        public void SetValue(int ordinal, object value)
        {
            changes[ordinal] = value;
        }

        /// <summary>
        /// The record starts with no columns, and only the names set through the indexer go into
        /// the INSERT. SQL Server Compact's record instead carries the result set's fields and also
        /// takes values by ordinal.
        /// </summary>
        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord();
        }

        public void Update()
        {
            IList<string> sets = new List<string>();
            IList<object> values = new List<object>();
            foreach (KeyValuePair<int, object> change in changes)
            {
                sets.Add("[" + GetName(change.Key) + "] = @v" + values.Count);
                values.Add(change.Value);
            }
            if (sets.Count > 0)
            {
                Execute("UPDATE [" + table + "] SET " + string.Join(", ", sets) + " WHERE rowid = @v" + values.Count, values, rowIds[position]);
            }
            changes.Clear();
        }

        public void Delete()
        {
            Execute("DELETE FROM [" + table + "] WHERE rowid = @v0", new List<object>(), rowIds[position]);
        }

        public void Insert(SqlCeUpdatableRecord record)
        {
            IList<string> names = new List<string>();
            IList<string> marks = new List<string>();
            IList<object> values = new List<object>();
            foreach (KeyValuePair<string, object> value in record.Values)
            {
                names.Add("[" + value.Key + "]");
                marks.Add("@v" + values.Count);
                values.Add(value.Value);
            }
            Execute("INSERT INTO [" + table + "] (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", marks) + ")", values, null);
        }

        private void Execute(string sql, IList<object> values, object rowId)
        {
            if (rowId != null)
            {
                values.Add(rowId);
            }
            try
            {
                using (SqliteCommand cmd = command.Connection.Inner.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Count; i++)
                    {
                        cmd.Parameters.Add(new SqliteParameter("@v" + i, values[i] ?? DBNull.Value));
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqliteException ex)
            {
                throw SqlCeCommand.Error(ex);
            }
        }
    }

    /// <summary>
    /// A new row for SqlCeResultSet.Insert: the values set by column name.
    /// </summary>
    public sealed class SqlCeUpdatableRecord
    {
        internal Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string name]
        {
            get { return Values[name]; }
            set { Values[name] = value; }
        }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        /// <summary>
        /// DbType and SqlDbType are two unrelated auto-properties here, and neither follows Value.
        /// In SQL Server Compact, setting one also sets the other, and both are inferred from Value
        /// while unset.
        /// </summary>
        public override DbType DbType { get; set; }
        public SqlDbType SqlDbType { get; set; }
        /// <summary>
        /// Starts as default(ParameterDirection), which is 0 and not a named member, whereas SQL
        /// Server Compact parameters start as Input.
        /// </summary>
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            // Always falls back to String, whereas SQL Server Compact goes back to the type
            // inferred from Value.
            DbType = DbType.String;
        }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private List<SqlCeParameter> list = new List<SqlCeParameter>();

        public new SqlCeParameter this[string parameterName]
        {
            get { return list[IndexOf(parameterName)]; }
        }

        public override int Count { get { return list.Count; } }
        public override object SyncRoot { get { return list; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override int Add(object value) { list.Add((SqlCeParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object value in values) Add(value); }
        public override void Clear() { list.Clear(); }
        public override bool Contains(object value) { return list.Contains((SqlCeParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return list[index]; }
        protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
        public override int IndexOf(object value) { return list.IndexOf((SqlCeParameter)value); }
        public override int IndexOf(string parameterName) { return list.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
        public override void Insert(int index, object value) { list.Insert(index, (SqlCeParameter)value); }
        public override void Remove(object value) { list.Remove((SqlCeParameter)value); }
        public override void RemoveAt(int index) { list.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { list.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { list[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { list[IndexOf(parameterName)] = (SqlCeParameter)value; }
    }
}
