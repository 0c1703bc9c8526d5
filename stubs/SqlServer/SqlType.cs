// T-SQL declared types (variables, parameters, columns): their PostgreSQL spelling and value conversions.
using System;
using System.Globalization;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    class SqlType
    {
        public string Name = "sql_variant"; // lower-case T-SQL base name
        public int Len = -2;                 // -1 = max, -2 = not given
        public int Prec = 18, Scale = 0;

        public static SqlType Of(DataTypeReference dt, bool inCast = false)
        {
            var t = new SqlType();
            if (dt == null) return t;
            t.Name = dt.Name.BaseIdentifier.Value.ToLowerInvariant();
            if (dt is ParameterizedDataTypeReference p && p.Parameters.Count > 0)
            {
                if (p.Parameters[0] is MaxLiteral) t.Len = -1;
                else if (int.TryParse(p.Parameters[0].Value, out var a))
                {
                    t.Len = a; t.Prec = a;
                    if (p.Parameters.Count > 1 && int.TryParse(p.Parameters[1].Value, out var b)) t.Scale = b;
                }
            }
            if (t.Len == -2 && (t.Name == "varchar" || t.Name == "nvarchar" || t.Name == "char" || t.Name == "nchar" || t.Name == "varbinary" || t.Name == "binary")) t.Len = inCast ? 30 : 1;
            if (t.Name == "numeric" || t.Name == "decimal") { if (t.Len == -2) { t.Prec = 18; t.Scale = 0; } }
            if (t.Name == "sysname") { t.Name = "nvarchar"; t.Len = 128; }
            return t;
        }
        public static SqlType Named(string n, int len = -2) => new SqlType { Name = n, Len = len };

        public bool IsString => Name == "varchar" || Name == "nvarchar" || Name == "char" || Name == "nchar" || Name == "text" || Name == "ntext" || Name == "xml" || Name == "sysname";
        public bool IsInt => Name == "int" || Name == "bigint" || Name == "smallint" || Name == "tinyint";
        public bool IsDate => Name == "datetime" || Name == "datetime2" || Name == "smalldatetime" || Name == "date" || Name == "datetimeoffset" || Name == "time";

        /// <summary>PostgreSQL type for a column/variable of this type.</summary>
        public string Pg(bool forCast = false)
        {
            switch (Name)
            {
                case "int": return "integer";
                case "bigint": return "bigint";
                case "smallint": case "tinyint": return "smallint";
                case "bit": return "boolean";
                case "decimal": case "numeric": return "numeric(" + Prec + "," + Scale + ")";
                case "money": return "numeric(19,4)";
                case "smallmoney": return "numeric(10,4)";
                case "float": return Len > 0 && Len <= 24 ? "real" : "double precision";
                case "real": return "real";
                case "datetime": case "datetime2": case "smalldatetime": return "timestamp";
                case "datetimeoffset": return "timestamptz";
                case "date": return "date";
                case "time": return "time";
                case "uniqueidentifier": return "uuid";
                case "varchar": case "nvarchar": return Len > 0 ? "varchar(" + Len + ")" : "text";
                case "char": case "nchar": return Len > 0 ? "char(" + Len + ")" : "text";
                case "text": case "ntext": case "xml": case "sql_variant": case "sysname": case "hierarchyid": return "text";
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": return "bytea";
                default: return "text";
            }
        }

        public NpgsqlDbType Npg()
        {
            switch (Name)
            {
                case "int": return NpgsqlDbType.Integer;
                case "bigint": return NpgsqlDbType.Bigint;
                case "smallint": case "tinyint": return NpgsqlDbType.Smallint;
                case "bit": return NpgsqlDbType.Boolean;
                case "decimal": case "numeric": case "money": case "smallmoney": return NpgsqlDbType.Numeric;
                case "float": return NpgsqlDbType.Double;
                case "real": return NpgsqlDbType.Real;
                case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": return NpgsqlDbType.Timestamp;
                case "date": return NpgsqlDbType.Date;
                case "time": return NpgsqlDbType.Time;
                case "uniqueidentifier": return NpgsqlDbType.Uuid;
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": return NpgsqlDbType.Bytea;
                default: return NpgsqlDbType.Unknown;
            }
        }

        /// <summary>Converts a value to this type as SQL Server would on assignment.</summary>
        public object Convert(object v)
        {
            if (v == null || v is DBNull) return null;
            var ci = CultureInfo.InvariantCulture;
            switch (Name)
            {
                case "int": return v is bool b1 ? (b1 ? 1 : 0) : v is string s1 ? int.Parse(s1.Trim(), NumberStyles.Any, ci) : (int)Math.Truncate(System.Convert.ToDecimal(v));
                case "bigint": return v is bool b2 ? (b2 ? 1L : 0L) : v is string s2 ? long.Parse(s2.Trim(), NumberStyles.Any, ci) : (long)Math.Truncate(System.Convert.ToDecimal(v));
                // tinyint shares the smallint branch with no range check, so a value such as 300
                // or -5 comes back as a short, whereas SQL Server raises an arithmetic overflow
                // error for any tinyint outside 0 to 255.
                case "smallint": case "tinyint": return v is bool b3 ? (short)(b3 ? 1 : 0) : v is string s3 ? short.Parse(s3.Trim(), NumberStyles.Any, ci) : (short)Math.Truncate(System.Convert.ToDecimal(v));
                case "bit": return TdsType.ToBool(v);
                case "decimal": case "numeric": case "money": case "smallmoney":
                    {
                        var d = v is string s4 ? decimal.Parse(s4.Trim(), NumberStyles.Any, ci) : v is bool b4 ? (b4 ? 1m : 0m) : System.Convert.ToDecimal(v);
                        // Only the scale is applied here; a value with more integer digits than
                        // Prec allows is returned unchanged, whereas SQL Server raises an
                        // arithmetic overflow error when a value exceeds the declared precision.
                        return Math.Round(d, Name == "decimal" || Name == "numeric" ? Scale : 4, MidpointRounding.AwayFromZero);
                    }
                case "float": return v is string s5 ? double.Parse(s5, ci) : System.Convert.ToDouble(v);
                case "real": return v is string s6 ? float.Parse(s6, ci) : System.Convert.ToSingle(v);
                case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": return TdsType.ToDate(v);
                case "date": return TdsType.ToDate(v).Date;
                case "time": return v is TimeSpan ? v : TdsType.ToDate(v).TimeOfDay;
                case "uniqueidentifier": return v is Guid ? v : Guid.Parse(v.ToString().Trim());
                // Len is ignored for these types, so binary(n) is never padded with zero bytes to
                // n as SQL Server does for fixed-length binary.
                case "varbinary": case "binary": case "image": return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(v.ToString());
            }
            if (IsString)
            {
                var s = v is Guid g ? g.ToString().ToUpperInvariant() : TdsType.ToStr(v);
                if (Len > 0 && s.Length > Len) s = s.Substring(0, Len);
                if ((Name == "char" || Name == "nchar") && Len > 0 && s.Length < Len) s = s.PadRight(Len);
                return s;
            }
            return v;
        }

        /// <summary>TDS type for returning a value of this type (output parameters).</summary>
        public TdsType Tds()
        {
            switch (Name)
            {
                case "int": return TdsType.Int(4);
                case "bigint": return TdsType.Int(8);
                case "smallint": return TdsType.Int(2);
                case "tinyint": return TdsType.Int(1);
                case "bit": return new TdsType { Tag = TdsType.BITN, Len = 1 };
                case "decimal": case "numeric": return TdsType.Decimal(Math.Max(1, Prec), Scale);
                case "money": case "smallmoney": return TdsType.Decimal(19, 4);
                case "float": return new TdsType { Tag = TdsType.FLTN, Len = 8 };
                case "real": return new TdsType { Tag = TdsType.FLTN, Len = 4 };
                case "datetime": case "smalldatetime": return new TdsType { Tag = TdsType.DATETIMN, Len = 8 };
                case "datetime2": case "datetimeoffset": return new TdsType { Tag = TdsType.DATETIME2N, Scale = 7 };
                case "date": return new TdsType { Tag = TdsType.DATEN };
                case "time": return new TdsType { Tag = TdsType.TIMEN, Scale = 7 };
                case "uniqueidentifier": return new TdsType { Tag = TdsType.GUID, Len = 16 };
                case "varbinary": case "binary": case "image": case "timestamp": return TdsType.VarBinary(Len < 0 ? 9000 : Len);
                default: return TdsType.NVarChar(Len < 0 ? 5000 : Math.Max(Len, 1));
            }
        }
        public override string ToString() => Name + (Len == -1 ? "(max)" : Len > 0 ? "(" + Len + ")" : "");
    }
}
