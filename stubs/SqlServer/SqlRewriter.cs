// Stands in for SQL Server: turns the T-SQL that EF6's SQL Server provider writes into SQL that SQLite runs,
// and gives SQLite the SQL Server functions that this T-SQL calls.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal static class SqlRewriter
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        private static readonly Regex Top = new Regex(@"\bSELECT\s+(DISTINCT\s+)?TOP\s*\(\s*([^)]+?)\s*\)\s*", Options);

        private static readonly Regex Cast = new Regex(@"\bCAST\s*\(", Options);

        private static readonly Regex CastType = new Regex(@"\s+AS\s+(\w+)\s*(\([\d,\s]*\))?\s*$", Options);

        public static string Rewrite(string sql)
        {
            sql = sql.Replace("[dbo].", string.Empty);
            sql = Regex.Replace(sql, @"(?<![\w\]'])N'", "'");
            sql = Regex.Replace(sql, @"^(\s*)INSERT\s+\[", "$1INSERT INTO [", Options | RegexOptions.Multiline);
            sql = Regex.Replace(sql, @"^(\s*)DELETE\s+\[", "$1DELETE FROM [", Options | RegexOptions.Multiline);
            if (Regex.IsMatch(sql, @"^\s*(INSERT|UPDATE|DELETE)\b", Options))
            {
                // T-SQL runs the statements of a batch without separators; SQLite needs ';' between them.
                sql = Regex.Replace(sql, @"\s*\n(?=SELECT\b)", ";\n", Options);
                // SQLite names a selected column as its table declares it ([Id]); EF reads the generated key back by
                // the mapped name ([id]), so the columns selected after the write keep that name as an alias.
                sql = Regex.Replace(sql, @"(?<=;\n\s*SELECT\s+(?:\[\w+\]\s*,\s*)*)\[(\w+)\](?=\s*(?:,|FROM\b))", "[$1] AS [$1]", Options);
            }
            sql = Regex.Replace(sql, @"@@ROWCOUNT", "changes()", Options);
            sql = Regex.Replace(sql, @"\bscope_identity\s*\(\s*\)", "last_insert_rowid()", Options);
            // DATEDIFF (day, a, b), DATEADD (day, n, a), DATEPART (year, a), convert (datetime2, a, 102): the first
            // argument becomes a string for the functions in StandInFunction.
            sql = Regex.Replace(sql, @"\b(DATEDIFF|DATEADD|DATEPART|CONVERT)\s*\(\s*(\w+)(\s*\(\s*\w+\s*\))?\s*,", "$1('$2',", Options);
            sql = Regex.Replace(sql, @"\(\s*max\s*\)", string.Empty, Options);
            var casts = Cast.Matches(sql);
            for (var i = casts.Count - 1; i >= 0; i--)
            {
                sql = RewriteCast(sql, casts[i].Index, casts[i].Index + casts[i].Length);
            }
            sql = Regex.Replace(sql, @"\b(LEN|DATALENGTH)\s*\(", "length(", Options);
            sql = Regex.Replace(sql, @"\bOFFSET\s+(\S+)\s+ROWS\s+FETCH\s+NEXT\s+(\S+)\s+ROWS\s+ONLY", "LIMIT $2 OFFSET $1", Options);
            sql = Regex.Replace(sql, @"\bOFFSET\s+(\S+)\s+ROWS\b", "LIMIT -1 OFFSET $1", Options);
            for (var match = Top.Match(sql); match.Success; match = Top.Match(sql))
            {
                sql = MoveTop(sql, match);
            }
            return sql;
        }

        /// <summary>SELECT TOP (n) ... becomes SELECT ... LIMIT n, at the end of the same SELECT (EF nests SELECTs).</summary>
        private static string MoveTop(string sql, Match match)
        {
            var start = match.Index + match.Length;
            var body = sql.Substring(start, End(sql, start) - start).TrimEnd();
            var select = "SELECT " + match.Groups[1].Value;
            return new StringBuilder(sql.Substring(0, match.Index)).Append(select).Append(body)
                .Append(" LIMIT ").Append(match.Groups[2].Value).Append(sql.Substring(start + body.Length)).ToString();
        }

        /// <summary>
        /// CAST(x AS a date type) becomes CONVERT('type', x) (SQLite would make the date text a number; CAST to date is
        /// EF's TruncateTime); CAST(x AS uniqueidentifier) keeps the text.
        /// </summary>
        private static string RewriteCast(string sql, int castIndex, int start)
        {
            var end = End(sql, start);
            var type = end < sql.Length ? CastType.Match(sql.Substring(start, end - start)) : Match.Empty;
            if (!type.Success)
            {
                return sql;
            }
            var name = type.Groups[1].Value.ToLowerInvariant();
            var expression = sql.Substring(start, end - start - type.Length);
            if (name == "uniqueidentifier")
            {
                return sql.Substring(0, start) + expression + " AS text" + sql.Substring(end);
            }
            if (name.Contains("date") || name == "time")
            {
                return sql.Substring(0, castIndex) + "CONVERT('" + name + "', " + expression + sql.Substring(end);
            }
            return sql;
        }

        /// <summary>Where the SQL opened before start ends: the ')' that closes it, a ';' or the end of the text.</summary>
        private static int End(string sql, int start)
        {
            var depth = 0;
            for (var i = start; i < sql.Length; i++)
            {
                var c = sql[i];
                if (c == '\'' || c == '[' || c == '"')
                {
                    i = sql.IndexOf(c == '[' ? ']' : c, i + 1);
                    if (i < 0)
                    {
                        break;
                    }
                }
                else if (c == '(')
                {
                    depth++;
                }
                else if ((c == ')' && --depth < 0) || (c == ';' && depth == 0))
                {
                    return i;
                }
            }
            return sql.Length;
        }
    }

    /// <summary>The SQL Server functions EF's SQL uses, for SQLite; dates as text (see StandInValues).</summary>
    internal abstract class StandInFunction : SqliteFunction
    {
        private static bool _registered;

        public static void Register()
        {
            lock (typeof(StandInFunction))
            {
                if (!_registered)
                {
                    _registered = true;
                    foreach (var type in new[]
                    {
                        typeof(SysDateTimeFunction), typeof(GetDateFunction), typeof(SysUtcDateTimeFunction), typeof(DateDiffFunction),
                        typeof(DateAddFunction), typeof(DatePartFunction), typeof(ConvertFunction), typeof(CharIndexFunction), typeof(ReverseFunction)
                    })
                    {
                        SqliteFunction.RegisterFunction(type);
                    }
                }
            }
        }

        /// <summary>SQL Server's NULL in, NULL out.</summary>
        public override object Invoke(object[] args)
        {
            return Array.Exists(args, a => a == null || a is DBNull) ? null : Call(args);
        }

        protected abstract object Call(object[] args);

        /// <summary>Ticks of the units EF names in DATEDIFF/DATEADD below a month.</summary>
        protected static long Ticks(object unit)
        {
            switch (((string)unit).ToLowerInvariant())
            {
                case "day": return TimeSpan.TicksPerDay;
                case "hour": return TimeSpan.TicksPerHour;
                case "minute": return TimeSpan.TicksPerMinute;
                case "second": return TimeSpan.TicksPerSecond;
                case "millisecond": return TimeSpan.TicksPerMillisecond;
                case "microsecond": return 10;
                case "nanosecond": return 1;
                default: throw new NotSupportedException("Date unit " + unit);
            }
        }

        protected static DateTime Date(object value)
        {
            return StandInValues.ParseDate(value);
        }
    }

    /// <summary>SysDateTime(): local now (EF writes it for DateTime.Now).</summary>
    [SqliteFunction(Name = "SysDateTime", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class SysDateTimeFunction : StandInFunction
    {
        protected override object Call(object[] args)
        {
            return StandInValues.FormatDate(DateTime.Now);
        }
    }

    [SqliteFunction(Name = "GetDate", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class GetDateFunction : SysDateTimeFunction
    {
    }

    [SqliteFunction(Name = "SysUtcDateTime", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class SysUtcDateTimeFunction : StandInFunction
    {
        protected override object Call(object[] args)
        {
            return StandInValues.FormatDate(DateTime.UtcNow);
        }
    }

    /// <summary>DATEDIFF(unit, a, b): the number of unit boundaries crossed from a to b, as SQL Server counts them.</summary>
    [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class DateDiffFunction : StandInFunction
    {
        protected override object Call(object[] args)
        {
            DateTime a = Date(args[1]), b = Date(args[2]);
            switch (((string)args[0]).ToLowerInvariant())
            {
                case "year": return (long)(b.Year - a.Year);
                case "month": return (long)(b.Year * 12 + b.Month - a.Year * 12 - a.Month);
                default: return b.Ticks / Ticks(args[0]) - a.Ticks / Ticks(args[0]);
            }
        }
    }

    /// <summary>DATEADD(unit, n, a).</summary>
    [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class DateAddFunction : StandInFunction
    {
        protected override object Call(object[] args)
        {
            var n = Convert.ToInt32(args[1], CultureInfo.InvariantCulture);
            var a = Date(args[2]);
            switch (((string)args[0]).ToLowerInvariant())
            {
                case "year": return StandInValues.FormatDate(a.AddYears(n));
                case "month": return StandInValues.FormatDate(a.AddMonths(n));
                default: return StandInValues.FormatDate(a.AddTicks(n * Ticks(args[0])));
            }
        }
    }

    /// <summary>DATEPART(unit, a), for DateTime's Year, Month, Day, Hour, ... in a query.</summary>
    [SqliteFunction(Name = "DATEPART", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class DatePartFunction : StandInFunction
    {
        protected override object Call(object[] args)
        {
            var a = Date(args[1]);
            switch (((string)args[0]).ToLowerInvariant())
            {
                case "year": return (long)a.Year;
                case "month": return (long)a.Month;
                case "day": return (long)a.Day;
                case "dayofyear": return (long)a.DayOfYear;
                case "hour": return (long)a.Hour;
                case "minute": return (long)a.Minute;
                case "second": return (long)a.Second;
                case "millisecond": return (long)a.Millisecond;
                default: throw new NotSupportedException("DATEPART " + args[0]);
            }
        }
    }

    /// <summary>
    /// CONVERT(type, value[, style]): to a date type gives the stored date text (to date: its day); to a character
    /// type with style 102 (an older TruncateTime form) 'yyyy.MM.dd'; other types keep the value.
    /// </summary>
    [SqliteFunction(Name = "CONVERT", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class ConvertFunction : StandInFunction
    {
        protected override object Call(object[] args)
        {
            var type = ((string)args[0]).ToLowerInvariant();
            if (type.Contains("date") || type == "time")
            {
                return StandInValues.FormatDate(type == "date" ? Date(args[1]).Date : Date(args[1]));
            }
            if (type.Contains("char") && args.Length > 2 && Convert.ToInt32(args[2], CultureInfo.InvariantCulture) == 102)
            {
                return Date(args[1]).ToString("yyyy.MM.dd", CultureInfo.InvariantCulture);
            }
            return args[1];
        }
    }

    /// <summary>CHARINDEX(find, text[, start]): 1-based position of find in text (case-insensitive), 0 when absent.</summary>
    [SqliteFunction(Name = "CHARINDEX", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class CharIndexFunction : StandInFunction
    {
        protected override object Call(object[] args)
        {
            var text = Convert.ToString(args[1], CultureInfo.InvariantCulture);
            var start = args.Length > 2 ? Math.Max(Convert.ToInt32(args[2], CultureInfo.InvariantCulture) - 1, 0) : 0;
            return start > text.Length ? 0L : text.IndexOf(Convert.ToString(args[0], CultureInfo.InvariantCulture), start, StringComparison.OrdinalIgnoreCase) + 1L;
        }
    }

    /// <summary>REVERSE(text) (EF's EndsWith on a column).</summary>
    [SqliteFunction(Name = "REVERSE", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class ReverseFunction : StandInFunction
    {
        protected override object Call(object[] args)
        {
            var text = Convert.ToString(args[0], CultureInfo.InvariantCulture).ToCharArray();
            Array.Reverse(text);
            return new string(text);
        }
    }
}
