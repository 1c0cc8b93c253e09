// Stands in for SQL Server: the commands EF runs (SQLite commands with the SQL Server command's parameters) and
// a reader that hands back each column as the CLR type EF expects (SQLite keeps only integer, real, text, blob).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal sealed class StandInCommandDefinition : DbCommandDefinition
    {
        private readonly string _text;
        private readonly CommandType _type;
        private readonly DbParameter[] _parameters;
        private readonly Type[] _resultTypes;

        public StandInCommandDefinition(string text, DbCommand sqlCommand, Type[] resultTypes)
        {
            _text = text;
            _type = sqlCommand.CommandType;
            _parameters = sqlCommand.Parameters.Cast<DbParameter>().ToArray();
            _resultTypes = resultTypes;
        }

        public override DbCommand CreateCommand()
        {
            var command = new SqliteCommand(_text) { CommandType = _type };
            foreach (var source in _parameters)
            {
                // Copied by their own names (no '@' added): EF sets the values by these names.
                var parameter = command.CreateParameter();
                parameter.ParameterName = source.ParameterName;
                parameter.Direction = source.Direction;
                StandInValues.SetParameter(parameter, source.Value);
                command.Parameters.Add(parameter);
            }
            return new StandInCommand(command, _resultTypes);
        }
    }

    internal sealed class StandInCommand : DbCommand
    {
        private readonly DbCommand _inner;
        private readonly Type[] _resultTypes;

        public StandInCommand(DbCommand inner, Type[] resultTypes)
        {
            _inner = inner;
            _resultTypes = resultTypes;
        }

        public override string CommandText { get { return _inner.CommandText; } set { _inner.CommandText = value; } }
        public override int CommandTimeout { get { return _inner.CommandTimeout; } set { _inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return _inner.CommandType; } set { _inner.CommandType = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return _inner.UpdatedRowSource; } set { _inner.UpdatedRowSource = value; } }
        public override bool DesignTimeVisible { get { return _inner.DesignTimeVisible; } set { _inner.DesignTimeVisible = value; } }
        protected override DbConnection DbConnection { get { return _inner.Connection; } set { _inner.Connection = value; } }
        // EF sets the transaction before the connection; Mono.Data.Sqlite's command fails on a null one (inside a
        // TransactionScope, where EF starts none) while it has no connection yet, and there is nothing to clear then.
        protected override DbTransaction DbTransaction { get { return _inner.Transaction; } set { if (value != null || _inner.Connection != null) { _inner.Transaction = value; } } }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return _inner.Parameters; }
        }

        public override void Cancel()
        {
            _inner.Cancel();
        }

        public override void Prepare()
        {
            _inner.Prepare();
        }

        protected override DbParameter CreateDbParameter()
        {
            return _inner.CreateParameter();
        }

        public override int ExecuteNonQuery()
        {
            return _inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return _inner.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var reader = _inner.ExecuteReader(behavior);
            return _resultTypes == null ? reader : new StandInReader(reader, _resultTypes);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    internal sealed class StandInReader : DbDataReader
    {
        private readonly DbDataReader _inner;
        private readonly Type[] _types;

        public StandInReader(DbDataReader inner, Type[] types)
        {
            _inner = inner;
            _types = types;
        }

        public override int Depth { get { return _inner.Depth; } }
        public override int FieldCount { get { return _inner.FieldCount; } }
        public override bool HasRows { get { return _inner.HasRows; } }
        public override bool IsClosed { get { return _inner.IsClosed; } }
        public override int RecordsAffected { get { return _inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override object GetValue(int ordinal)
        {
            var value = _inner.GetValue(ordinal);
            var type = ordinal < _types.Length ? _types[ordinal] : null;
            return type == null ? value : StandInValues.FromStore(value, type);
        }

        public override int GetValues(object[] values)
        {
            var count = Math.Min(values.Length, FieldCount);
            for (var i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        private T Get<T>(int ordinal)
        {
            return (T)StandInValues.FromStore(_inner.GetValue(ordinal), typeof(T));
        }

        public override bool GetBoolean(int ordinal) { return Get<bool>(ordinal); }
        public override byte GetByte(int ordinal) { return Get<byte>(ordinal); }
        public override char GetChar(int ordinal) { return Get<char>(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return Get<DateTime>(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Get<decimal>(ordinal); }
        public override double GetDouble(int ordinal) { return Get<double>(ordinal); }
        public override float GetFloat(int ordinal) { return Get<float>(ordinal); }
        public override Guid GetGuid(int ordinal) { return Get<Guid>(ordinal); }
        public override short GetInt16(int ordinal) { return Get<short>(ordinal); }
        public override int GetInt32(int ordinal) { return Get<int>(ordinal); }
        public override long GetInt64(int ordinal) { return Get<long>(ordinal); }
        public override string GetString(int ordinal) { return Get<string>(ordinal); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override string GetDataTypeName(int ordinal) { return _inner.GetDataTypeName(ordinal); }

        public override Type GetFieldType(int ordinal)
        {
            return (ordinal < _types.Length ? _types[ordinal] : null) ?? _inner.GetFieldType(ordinal);
        }

        public override string GetName(int ordinal) { return _inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return _inner.GetOrdinal(name); }
        public override bool IsDBNull(int ordinal) { return _inner.IsDBNull(ordinal); }
        public override bool NextResult() { return _inner.NextResult(); }
        public override bool Read() { return _inner.Read(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override DataTable GetSchemaTable() { return _inner.GetSchemaTable(); }
        public override void Close() { _inner.Close(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// How values are kept in the SQLite file: DateTime as text 'yyyy-MM-dd HH:mm:ss.fffffff' (so text order is time
    /// order and SQLite's date functions read it), bool as 0/1, Guid as lower-case text 'xxxxxxxx-xxxx-...'.
    /// </summary>
    internal static class StandInValues
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

        private static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy.MM.dd", "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd"
        };

        public static string FormatDate(DateTime value)
        {
            return value.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        public static DateTime ParseDate(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            var text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            DateTime result;
            return DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
                ? result
                : DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        public static object ToStore(object value)
        {
            if (value is DateTime)
            {
                return FormatDate((DateTime)value);
            }
            if (value is bool)
            {
                return (bool)value ? 1L : 0L;
            }
            if (value is Guid)
            {
                return value.ToString();
            }
            return value ?? DBNull.Value;
        }

        public static void SetParameter(DbParameter parameter, object value)
        {
            var stored = ToStore(value);
            if (stored is string)
            {
                parameter.DbType = DbType.String;
            }
            else if (stored is long)
            {
                parameter.DbType = DbType.Int64;
            }
            parameter.Value = stored;
        }

        public static object FromStore(object value, Type type)
        {
            if (value == null || value is DBNull || type.IsInstanceOfType(value))
            {
                return value;
            }
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(DateTime))
            {
                return ParseDate(value);
            }
            if (type == typeof(Guid))
            {
                return value is byte[] ? new Guid((byte[])value) : Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            if (type == typeof(bool))
            {
                var text = value as string;
                return text != null
                    ? text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase)
                    : Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
