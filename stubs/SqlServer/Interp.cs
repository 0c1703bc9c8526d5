// The T-SQL interpreter: control flow, variables, procedures and DDL run here; each query runs on PostgreSQL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    class ExecArg { public string Name; public object Value; public bool Output; public RpcParam Rpc; public Var OutVar; public VariableReference Target; public bool IsDefault; }

    partial class Session
    {
        // ===================================================================== translator context
        List<NpgsqlParameter> sp = new List<NpgsqlParameter>();
        Dictionary<string, string> spIdx = new Dictionary<string, string>();
        Translator Begin() { sp = new List<NpgsqlParameter>(); spIdx = new Dictionary<string, string>(); return new Translator(this); }

        public string Db => (frame?.Db ?? db).ToLowerInvariant();
        public string Var(string name)
        {
            name = name.ToLowerInvariant();
            if (spIdx.TryGetValue(name, out var s)) return s;
            SqlType t; object v;
            switch (name)
            {
                case "@@rowcount": t = SqlType.Named("int"); v = rowcount; break;
                case "@@error": t = SqlType.Named("int"); v = lastError; break;
                case "@@trancount": t = SqlType.Named("int"); v = tranCount; break;
                case "@@fetch_status": t = SqlType.Named("int"); v = fetchStatus; break;
                case "@@identity": t = new SqlType { Name = "numeric", Prec = 38, Scale = 0 }; v = identity; break;
                case "@@error_message": t = SqlType.Named("nvarchar", 4000); v = frame?.Caught != null ? Describe(frame.Caught).msg : null; break;
                case "@@error_number": t = SqlType.Named("int"); v = frame?.Caught != null ? Describe(frame.Caught).num : (object)null; break;
                default:
                    if (frame == null || !frame.Vars.TryGetValue(name, out var vr)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
                    t = vr.T; v = vr.V; break;
            }
            var p = new NpgsqlParameter();
            var nt = t.Npg();
            p.NpgsqlDbType = nt;
            p.Value = v == null ? DBNull.Value : nt == NpgsqlDbType.Unknown ? TdsType.ToStr(v) : v;
            sp.Add(p);
            var r = "$" + sp.Count;
            spIdx[name] = r;
            return r;
        }
        public string TableVar(string name)
        {
            if (frame != null && frame.TableVars.TryGetValue(name, out var t)) return t;
            throw new SqlError(1087, "Must declare the table variable \"" + name + "\".", 15);
        }
        static readonly Dictionary<string, string[]> funcArgs = new Dictionary<string, string[]>();
        public string[] FuncArgs(string schema, string name)
        {
            var key = schema + "." + name;
            lock (funcArgs) if (funcArgs.TryGetValue(key, out var a)) return a;
            using var c = new NpgsqlCommand("SELECT array(SELECT t.typname::text FROM unnest(p.proargtypes) WITH ORDINALITY u(o, n) JOIN pg_type t ON t.oid = u.o ORDER BY u.n) FROM pg_proc p JOIN pg_namespace ns ON ns.oid = p.pronamespace WHERE ns.nspname = $1 AND p.proname = $2 LIMIT 1", Pg);
            c.Parameters.Add(new NpgsqlParameter { Value = schema }); c.Parameters.Add(new NpgsqlParameter { Value = name });
            var r = c.ExecuteScalar() as string[];
            if (r != null) lock (funcArgs) funcArgs[key] = r;
            return r;
        }
        public static void ForgetFuncs() { lock (funcArgs) funcArgs.Clear(); }
        int fetchStatus = -1;
        string bulkTarget;
        bool fmtOnly, browse;

        /// <summary>Base table, base column and key flag of each result column (browse mode, asked by SqlCommandBuilder).</summary>
        void BrowseInfo(ResultSet rs)
        {
            rs.BrowseTables = new List<string>(); rs.BrowseCols = new List<(int, bool, string)>();
            var tables = new Dictionary<uint, int>();
            foreach (var (oid, att) in rs.Origins)
            {
                if (oid == 0 || att <= 0) { rs.BrowseCols.Add((0, false, null)); continue; }
                using var c = new NpgsqlCommand("SELECT c.relname::text, a.attname::text, EXISTS (SELECT 1 FROM pg_index i WHERE i.indrelid = c.oid AND i.indisprimary AND a.attnum = ANY(i.indkey)) FROM pg_class c JOIN pg_attribute a ON a.attrelid = c.oid WHERE c.oid = $1 AND a.attnum = $2", Pg);
                c.Parameters.Add(new NpgsqlParameter { Value = oid, NpgsqlDbType = NpgsqlDbType.Oid });
                c.Parameters.Add(new NpgsqlParameter { Value = (short)att });
                using var r = c.ExecuteReader();
                if (!r.Read()) { rs.BrowseCols.Add((0, false, null)); continue; }
                if (!tables.TryGetValue(oid, out var ti)) { rs.BrowseTables.Add(r.GetString(0)); ti = tables[oid] = rs.BrowseTables.Count; }
                rs.BrowseCols.Add((ti, r.GetBoolean(2), r.GetString(1)));
            }
        }

        // ===================================================================== running SQL on PostgreSQL
        T WithPg<T>(string sql, Func<NpgsqlCommand, T> f)
        {
            Program.Trace("pg", sql);
            bool sv = tranCount > 0;
            for (int attempt = 0; ; attempt++)
            {
                if (sv) Exec("SAVEPOINT ss_stmt");
                using var cmd = new NpgsqlCommand(sql, Pg);
                foreach (var p in sp) cmd.Parameters.Add(p);
                try { return f(cmd); }
                catch (PostgresException e)
                {
                    cmd.Parameters.Clear();
                    if (sv) { try { Exec("ROLLBACK TO SAVEPOINT ss_stmt"); } catch { } }
                    if (e.SqlState == "42P18" && attempt == 0 && sp.Any(p => p.NpgsqlDbType == NpgsqlDbType.Unknown))
                    {
                        foreach (var p in sp) if (p.NpgsqlDbType == NpgsqlDbType.Unknown) p.NpgsqlDbType = NpgsqlDbType.Text;
                        continue;
                    }
                    if (e.SqlState == "42804" && attempt < 10 && CaseNumFix(sql, e) is string fixedSql) { sql = fixedSql; Program.Trace("pg", sql); continue; }
                    Program.Trace("pgerror", e.MessageText + " in: " + sql);
                    PgCheck();
                    throw;
                }
                catch (Exception) when (Pg.State != System.Data.ConnectionState.Open || (Pg.FullState & System.Data.ConnectionState.Broken) != 0)
                {
                    cmd.Parameters.Clear();
                    PgCheck();
                    throw;
                }
            }
        }
        /// <summary>A CASE with a varchar result among number results: SQL Server converts the varchar to the number type (type
        /// precedence), PostgreSQL refuses ("CASE types bigint and character varying cannot be matched" at the branch it could not
        /// match). Converts that varchar branch (or, when the varchar came first, the CASE's ELSE) and lets the caller try again.</summary>
        static string CaseNumFix(string sql, PostgresException e)
        {
            var m = System.Text.RegularExpressions.Regex.Match(e.MessageText, "^CASE types (.+) and (.+) cannot be matched$");
            if (!m.Success || e.Position <= 0 || e.Position > sql.Length) return null;
            string[] nums = { "bigint", "integer", "smallint", "numeric", "double precision", "real" }, chars = { "character varying", "text", "character" };
            string t1 = m.Groups[1].Value, t2 = m.Groups[2].Value, num;
            int start = e.Position - 1;
            if (nums.Contains(t1) && chars.Contains(t2)) num = t1;
            else if (chars.Contains(t1) && nums.Contains(t2))
            {
                // PostgreSQL takes the ELSE first: skip to this CASE's ELSE
                num = t2;
                int i = BranchEnd(sql, start);
                while (true)
                {
                    if (i < 0 || sql[i] == ')' || sql[i] == ',') return null;
                    var word = sql.Substring(i, Math.Min(4, sql.Length - i)).ToUpperInvariant();
                    if (word == "ELSE") break;
                    if (word.StartsWith("END")) return null;
                    i = BranchEnd(sql, i + 4); // past WHEN / THEN
                }
                start = i + 4;
                while (start < sql.Length && char.IsWhiteSpace(sql[start])) start++;
            }
            else return null;
            int end = BranchEnd(sql, start);
            if (end < 0) return null;
            return sql.Substring(0, start) + "ss_num(" + sql.Substring(start, end - start).TrimEnd() + ")::" + num + " " + sql.Substring(end);
        }

        /// <summary>Where the CASE branch expression starting at <paramref name="i"/> ends: the next WHEN, THEN, ELSE or END (or
        /// closing parenthesis or comma) outside quotes, parentheses and nested CASEs; -1 if none.</summary>
        static int BranchEnd(string sql, int i)
        {
            int depth = 0;
            for (; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"') { int j = sql.IndexOf(c, i + 1); while (j >= 0 && j + 1 < sql.Length && sql[j + 1] == c) j = sql.IndexOf(c, j + 2); if (j < 0) return -1; i = j; continue; }
                if (c == '(') { depth++; continue; }
                if (c == ')' || c == ',') { if (depth == 0) return i; if (c == ')') depth--; continue; }
                if (!char.IsLetter(c) || i > 0 && (char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_')) continue;
                int k = i; while (k < sql.Length && (char.IsLetterOrDigit(sql[k]) || sql[k] == '_')) k++;
                var word = sql.Substring(i, k - i).ToUpperInvariant();
                if (word == "CASE") depth++;
                else if (word == "END") { if (depth == 0) return i; depth--; }
                else if (depth == 0 && (word == "WHEN" || word == "THEN" || word == "ELSE")) return i;
                i = k - 1;
            }
            return -1;
        }

        int PgNonQuery(string sql) => WithPg(sql, c => c.ExecuteNonQuery());
        ResultSet PgQuery(string sql, Translator tr)
        {
            var rs = WithPg(sql, c => { using var r = c.ExecuteReader(); return ReadRs(r, tr); });
            for (int i = 0; i < rs.Names.Count; i++)
                rs.Names[i] = (rs.Origins != null && i < rs.Origins.Count && NeedsSpelling(rs.Names[i], tr) ? OriginSpelling(rs.Names[i], rs.Origins[i]) : null) ?? ColumnName(rs.Names[i], tr);
            if (rs.Origins != null && browse) BrowseInfo(rs);
            if (rs.Origins != null && fmtOnly)
                for (int i = 0; i < rs.Origins.Count && i < rs.Types.Count; i++)
                {
                    if (rs.Origins[i].Item1 == 0) continue;
                    using var c = new NpgsqlCommand("SELECT 1 FROM pg_attribute WHERE attrelid = $1 AND attnum = $2 AND attidentity <> ''", Pg);
                    c.Parameters.Add(new NpgsqlParameter { Value = rs.Origins[i].Item1, NpgsqlDbType = NpgsqlDbType.Oid });
                    c.Parameters.Add(new NpgsqlParameter { Value = (short)rs.Origins[i].Item2 });
                    rs.Types[i].Identity = c.ExecuteScalar() != null;
                }
            return rs;
        }

        ResultSet ReadRs(NpgsqlDataReader r, Translator tr)
        {
            var rs = new ResultSet();
            int n = r.FieldCount;
            if (n == 0) { while (r.Read()) { } return rs; }
            for (int i = 0; i < n; i++) rs.Names.Add(r.GetName(i));
            while (r.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    if (r.IsDBNull(i)) continue;
                    object v;
                    try { v = r.GetValue(i); }
                    catch (Exception) { v = r.GetFieldType(i) == typeof(DateTime) ? (object)DateTime.MinValue : r.GetFieldValue<string>(i); }
                    if (v is DateTimeOffset dto) v = dto.LocalDateTime;
                    else if (v is DateTime dt && dt.Kind == DateTimeKind.Utc) v = dt.ToLocalTime();
                    else if (v is DateOnly d0) v = d0.ToDateTime(TimeOnly.MinValue);
                    else if (v is TimeOnly t0) v = t0.ToTimeSpan();
                    row[i] = v;
                }
                rs.Rows.Add(row);
            }
            for (int i = 0; i < n; i++) rs.Types.Add(TypeFor(r.GetFieldType(i), r.GetDataTypeName(i), rs.Rows, i));
            if (fmtOnly || browse || rs.Names.Any(nm => NeedsSpelling(nm, tr)))
            {
                try
                {
                    var cs = r.GetColumnSchema(); rs.Origins = cs.Select(c => (c.TableOID, (int)(c.ColumnAttributeNumber ?? 0))).ToList();
                    if (fmtOnly)
                        for (int i = 0; i < n && i < cs.Count; i++)
                        {
                            var t = rs.Types[i];
                            if (t.Tag == TdsType.NVARCHAR) rs.Types[i] = TdsType.NVarChar(cs[i].ColumnSize is int sz && sz > 0 && sz <= 4000 ? sz : 5000);
                            else if (t.Tag == TdsType.DECN && cs[i].NumericPrecision is int pr && pr > 0) rs.Types[i] = TdsType.Decimal(pr, cs[i].NumericScale ?? 0);
                        }
                }
                catch (Exception ex) { Program.Log("column schema: " + ex.Message); }
            }
            return rs;
        }

        static TdsType TypeFor(Type ft, string pgName, List<object[]> rows, int i)
        {
            if (ft == typeof(int)) return TdsType.Int(4);
            if (ft == typeof(long)) return TdsType.Int(8);
            if (ft == typeof(short)) return TdsType.Int(2);
            if (ft == typeof(byte)) return TdsType.Int(1);
            if (ft == typeof(bool)) return new TdsType { Tag = TdsType.BITN, Len = 1 };
            if (ft == typeof(double)) return new TdsType { Tag = TdsType.FLTN, Len = 8 };
            if (ft == typeof(float)) return new TdsType { Tag = TdsType.FLTN, Len = 4 };
            if (ft == typeof(Guid)) return new TdsType { Tag = TdsType.GUID, Len = 16 };
            if (ft == typeof(decimal))
            {
                int scale = 0, digits = 1;
                foreach (var row in rows)
                    if (row[i] is decimal d)
                    {
                        int s = (decimal.GetBits(d)[3] >> 16) & 0xFF; if (s > scale) scale = s;
                        var ip = Math.Truncate(Math.Abs(d)); int dg = ip == 0 ? 1 : ip.ToString(System.Globalization.CultureInfo.InvariantCulture).Length; if (dg > digits) digits = dg;
                    }
                if (scale > 28) scale = 28;
                return TdsType.Decimal(Math.Min(38, Math.Max(digits + scale, 18)), scale);
            }
            if (ft == typeof(DateTime) || ft == typeof(DateOnly))
            {
                if (pgName == "date") return new TdsType { Tag = TdsType.DATEN };
                foreach (var row in rows) if (row[i] is DateTime d && (d.Year < 1753)) return new TdsType { Tag = TdsType.DATETIME2N, Scale = 7 };
                return new TdsType { Tag = TdsType.DATETIMN, Len = 8 };
            }
            if (ft == typeof(TimeSpan) || ft == typeof(TimeOnly)) return new TdsType { Tag = TdsType.TIMEN, Scale = 7 };
            if (ft == typeof(byte[]))
            {
                int max = 1; foreach (var row in rows) if (row[i] is byte[] b && b.Length > max) max = b.Length;
                return TdsType.VarBinary(max);
            }
            int ml = 1;
            foreach (var row in rows)
                if (row[i] != null) { if (!(row[i] is string)) row[i] = row[i] is Array arr ? string.Join(",", arr.Cast<object>()) : TdsType.ToStr(row[i]); var l = ((string)row[i]).Length; if (l > ml) ml = l; }
            return TdsType.NVarChar(ml);
        }

        // original spelling of column names (PostgreSQL keeps them lower-case)
        static readonly Dictionary<string, Dictionary<string, string>> spellings = new Dictionary<string, Dictionary<string, string>>();
        static DateTime spellingsLoaded = DateTime.MinValue;
        static bool NeedsSpelling(string pgName, Translator tr) => !pgName.StartsWith(Translator.NoName) && !(tr != null && tr.TopAliases.Contains(pgName)) && !pgName.Any(char.IsUpper);

        static readonly Dictionary<(uint, int), string> colSpellings = new Dictionary<(uint, int), string>();
        /// <summary>The spelling a table's CREATE TABLE gave a column (by table oid and column number).</summary>
        string ColumnSpelling(uint oid, int attnum)
        {
            if (oid == 0 || attnum <= 0) return null;
            lock (colSpellings) if (colSpellings.TryGetValue((oid, attnum), out var s)) return s;
            using var c = new NpgsqlCommand("SELECT s.name FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace JOIN public.ss_colnames s ON s.db = n.nspname AND s.tbl = c.relname AND s.lname = a.attname WHERE a.attrelid = $1 AND a.attnum = $2", Pg);
            c.Parameters.Add(new NpgsqlParameter { Value = oid, NpgsqlDbType = NpgsqlDbType.Oid });
            c.Parameters.Add(new NpgsqlParameter { Value = (short)attnum });
            var r = c.ExecuteScalar() as string;
            lock (colSpellings) colSpellings[(oid, attnum)] = r;
            return r;
        }

        /// <summary>The base column's spelling, unless an alias renamed the column on the way.</summary>
        string OriginSpelling(string pgName, (uint, int) origin)
        {
            var sp = ColumnSpelling(origin.Item1, origin.Item2);
            return sp != null && sp.ToLowerInvariant() == pgName ? sp : null;
        }

        string ColumnName(string pgName, Translator tr)
        {
            if (pgName.StartsWith(Translator.NoName)) return "";
            if (tr != null && tr.TopAliases.Contains(pgName)) return pgName;
            if (pgName.Any(char.IsUpper)) return pgName;
            if (tr != null) foreach (var kv in tr.Names) if (kv.Key == pgName) return kv.Value;
            var d = Db;
            for (int pass = 0; pass < 2; pass++)
            {
                lock (spellings)
                {
                    if (spellings.TryGetValue(d, out var m) && m.TryGetValue(pgName, out var orig)) return orig;
                    if (spellings.TryGetValue("", out var g) && g.TryGetValue(pgName, out orig)) return orig;
                }
                if (pass == 0 && !LoadSpellings()) break;
            }
            return pgName;
        }
        bool LoadSpellings()
        {
            lock (spellings) { if ((DateTime.Now - spellingsLoaded).TotalSeconds < 5) return false; spellingsLoaded = DateTime.Now; }
            using var c = new NpgsqlCommand("SELECT db, lname, name FROM public.ss_names", Pg);
            using var r = c.ExecuteReader();
            lock (spellings)
                while (r.Read())
                {
                    foreach (var key in new[] { r.GetString(0), "" })
                    {
                        if (!spellings.TryGetValue(key, out var m)) spellings[key] = m = new Dictionary<string, string>();
                        m[r.GetString(1)] = r.GetString(2);
                    }
                }
            return true;
        }
        void SaveNames(Translator tr, string table = null)
        {
            if (tr.Names.Count == 0) return;
            var d = Db;
            if (table != null)
            {
                var tn = table.Trim('"').ToLowerInvariant();
                var rows0 = tr.Names.GroupBy(k => k.Key).Select(g => g.First()).ToList();
                using var cc = new NpgsqlCommand();
                var sb0 = new StringBuilder("INSERT INTO public.ss_colnames (db, tbl, lname, name) VALUES ");
                cc.Parameters.Add(new NpgsqlParameter { Value = d }); cc.Parameters.Add(new NpgsqlParameter { Value = tn });
                for (int i = 0; i < rows0.Count; i++)
                {
                    sb0.Append(i > 0 ? ", " : "").Append("($1, $2, $" + (2 * i + 3) + ", $" + (2 * i + 4) + ")");
                    cc.Parameters.Add(new NpgsqlParameter { Value = rows0[i].Key }); cc.Parameters.Add(new NpgsqlParameter { Value = rows0[i].Value });
                }
                sb0.Append(" ON CONFLICT (db, tbl, lname) DO UPDATE SET name = excluded.name");
                cc.CommandText = sb0.ToString(); cc.Connection = Pg;
                cc.ExecuteNonQuery();
            }
            var sb = new StringBuilder("INSERT INTO public.ss_names (db, lname, name) VALUES ");
            var rows = tr.Names.GroupBy(k => k.Key).Select(g => g.Last()).ToList();
            using var c = new NpgsqlCommand();
            for (int i = 0; i < rows.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append("($1, $" + (2 * i + 2) + ", $" + (2 * i + 3) + ")");
            }
            c.Parameters.Add(new NpgsqlParameter { Value = d });
            foreach (var kv in rows) { c.Parameters.Add(new NpgsqlParameter { Value = kv.Key }); c.Parameters.Add(new NpgsqlParameter { Value = kv.Value }); }
            sb.Append(" ON CONFLICT (db, lname) DO UPDATE SET name = CASE WHEN excluded.name <> excluded.lname OR public.ss_names.name = public.ss_names.lname THEN excluded.name ELSE public.ss_names.name END");
            c.CommandText = sb.ToString(); c.Connection = Pg;
            c.ExecuteNonQuery();
        }

        // ===================================================================== sending
        void SendRs(ResultSet rs)
        {
            if (capture != null) { capture.Add(rs); return; }
            if (rs.Names.Count == 0) return;
            int mark = w.Length;
            try
            {
                w.ColMetadata(rs.Types, rs.Names);
                if (rs.BrowseTables != null && rs.BrowseTables.Count > 0)
                {
                    var t = new TdsWriter();
                    foreach (var tn in rs.BrowseTables) { t.U8(1); t.USVarChar(tn); }
                    w.U8(0xA4); w.U16(t.Length); w.Bytes(t.ToArray());
                    t = new TdsWriter();
                    for (int i = 0; i < rs.BrowseCols.Count; i++)
                    {
                        var (ti, key, bn) = rs.BrowseCols[i];
                        bool diff = bn != null && bn != rs.Names[i];
                        t.U8(i + 1); t.U8(ti); t.U8((ti == 0 ? 0x04 : 0) | (key ? 0x08 : 0) | (diff ? 0x20 : 0));
                        if (diff) t.BVarChar(bn);
                    }
                    w.U8(0xA5); w.U16(t.Length); w.Bytes(t.ToArray());
                }
                foreach (var row in rs.Rows) w.Row(rs.Types, row);
            }
            catch { w.M.SetLength(mark); throw; } // the client gets the error, not half a result set
        }
        void Done(int curCmd, long count, bool hasCount)
        {
            if (capture != null) return;
            w.Done(inRpc ? 0xFF : 0xFD, 0x01 | (hasCount && !nocount ? 0x10 : 0), curCmd, hasCount && !nocount ? count : 0);
        }

        // ===================================================================== statements
        Flow RunList(IList<TSqlStatement> list)
        {
            foreach (var s in list) { var f = RunStatement(s); if (f != Flow.Next) return f; }
            return Flow.Next;
        }

        Flow RunStatement(TSqlStatement s)
        {
            if (fmtOnly && (s is InsertStatement || s is UpdateStatement || s is DeleteStatement || s is MergeStatement)) return Flow.Next;
            switch (s)
            {
                case SelectStatement sel: RunSelect(sel); return Flow.Next;
                case InsertStatement ins: RunInsert(ins); return Flow.Next;
                case UpdateStatement up: { var tr = Begin(); var n = PgNonQuery(tr.Update(up)); rowcount = n; Done(0xC5, n, true); return Flow.Next; }
                case DeleteStatement del: { var tr = Begin(); var n = PgNonQuery(tr.Delete(del)); rowcount = n; Done(0xC4, n, true); return Flow.Next; }
                case MergeStatement mg: { var tr = Begin(); var n = PgNonQuery(tr.Merge(mg)); rowcount = n; Done(0xC3, n, true); return Flow.Next; }
                case DeclareVariableStatement dv:
                    foreach (var d in dv.Declarations)
                    {
                        var t = SqlType.Of(d.DataType);
                        var v = new Var { T = t };
                        // Declaring a name that already exists in the frame silently replaces the
                        // earlier variable here. SQL Server instead rejects the batch, because the
                        // variable name has already been declared.
                        frame.Vars[d.VariableName.Value] = v;
                        if (d.Value != null) v.V = Coerce(t, Eval(d.Value));
                    }
                    return Flow.Next;
                case DeclareTableVariableStatement dt: DeclareTableVar(dt.Body); return Flow.Next;
                case SetVariableStatement sv:
                    {
                        if (sv.CursorDefinition != null) { frame.Cursors[sv.Variable.Name] = new Cursor { Select = sv.CursorDefinition.Select }; return Flow.Next; }
                        var v = LookupVar(sv.Variable.Name);
                        v.V = Coerce(v.T, Assign(v, sv.AssignmentKind, Eval(sv.Expression)));
                        return Flow.Next;
                    }
                case PredicateSetStatement ps:
                    if ((ps.Options & SetOptions.NoCount) != 0) nocount = ps.IsOn;
                    if ((ps.Options & SetOptions.XactAbort) != 0) xactAbort = ps.IsOn;
                    if ((ps.Options & SetOptions.FmtOnly) != 0) fmtOnly = ps.IsOn;
                    if ((ps.Options & SetOptions.NoBrowsetable) != 0) browse = ps.IsOn;
                    return Flow.Next;
                // SET ROWCOUNT, SET TRANSACTION ISOLATION LEVEL and the other ON/OFF options
                // reaching this case are accepted and have no effect here. In SQL Server, SET
                // ROWCOUNT n stops statements after n rows, and the isolation level changes how
                // reads lock and what they see.
                case SetTransactionIsolationLevelStatement _: case SetRowCountStatement _: case SetOnOffStatement _ when !(s is SetIdentityInsertStatement): return Flow.Next;
                case SetIdentityInsertStatement si:
                    if (!si.IsOn) { var tr = Begin(); PgNonQuery("SELECT public.ss_resync_identity(to_regclass(" + Translator.Lit(tr.Obj(si.Table)) + "))"); }
                    return Flow.Next;
                case IfStatement ifs:
                    if (Cond(ifs.Predicate)) return ifs.ThenStatement != null ? RunStatement(ifs.ThenStatement) : Flow.Next;
                    return ifs.ElseStatement != null ? RunStatement(ifs.ElseStatement) : Flow.Next;
                case WhileStatement ws:
                    for (int guard = 0; Cond(ws.Predicate); guard++)
                    {
                        // The loop is aborted with error 50000 after ten million passes. SQL
                        // Server has no such limit and runs a WHILE until its condition fails or a
                        // BREAK or RETURN leaves it.
                        if (guard > 10000000) throw new SqlError(50000, "WHILE loop runs away");
                        var f = RunStatement(ws.Statement);
                        if (f == Flow.Break) break;
                        if (f == Flow.Return) return f;
                    }
                    return Flow.Next;
                case BeginEndBlockStatement be: return RunList(be.StatementList.Statements);
                case BreakStatement _: return Flow.Break;
                case ContinueStatement _: return Flow.Continue;
                case ReturnStatement rs:
                    if (rs.Expression != null) frame.Ret = Convert.ToInt32(Eval(rs.Expression) ?? 0);
                    return Flow.Return;
                case TryCatchStatement tc:
                    try { return RunList(tc.TryStatements.Statements); }
                    catch (Exception ex) when (ex is SqlError || ex is PostgresException || ex is TranslateException)
                    {
                        if (ex is SqlError se0 && se0.Number == 266) throw;
                        frame.Caught = ex; lastError = Describe(ex).num;
                        return RunList(tc.CatchStatements.Statements);
                    }
                case ThrowStatement th:
                    // With no caught error in the frame, a bare THROW raises error 50000 here. SQL
                    // Server refuses a THROW without arguments outside a CATCH block.
                    if (th.Message == null) throw frame.Caught ?? new SqlError(50000, "THROW without an error");
                    // The error number and message pass through unchecked, and the state argument
                    // is not used. SQL Server requires a THROW number of 50000 or more, always
                    // raises it at severity 16, and keeps the given state.
                    throw new SqlError(Convert.ToInt32(Eval(th.ErrorNumber)), Convert.ToString(Eval(th.Message)));
                case RaiseErrorStatement re:
                    {
                        var msg = Eval(re.FirstParameter);
                        var sev = Convert.ToInt32(Eval(re.SecondParameter));
                        var text = msg is string ms ? Format(ms, re.OptionalParameters.Select(Eval).ToList()) : "Error " + msg;
                        // Severities above 16 are raised as 16 here, whereas SQL Server keeps 17
                        // and 18 as given and accepts 19 to 25 only WITH LOG. A numeric message id
                        // becomes the text "Error n" instead of being looked up in sys.messages as
                        // SQL Server does.
                        if (sev >= 11) throw new SqlError(msg is string ? 50000 : Convert.ToInt32(msg), text, Math.Min(sev, 16));
                        if (capture == null) w.Message(false, 50000, 1, sev, text, frame.Proc, 1);
                        return Flow.Next;
                    }
                case PrintStatement pr:
                    if (capture == null) w.Message(false, 0, 1, 0, TdsType.ToStr(Eval(pr.Expression) ?? ""), frame.Proc, 1);
                    return Flow.Next;
                case BeginTransactionStatement _: TxBegin(); return Flow.Next;
                case CommitTransactionStatement _: TxCommit(); return Flow.Next;
                case RollbackTransactionStatement rb:
                    {
                        var name = rb.Name?.Value;
                        // A name that is not a known savepoint rolls back the whole transaction
                        // here. SQL Server accepts only the outermost transaction's name or a
                        // savepoint name, and raises an error for any other name.
                        TxRollback(name != null && tranCount > 0 && savepoints.Contains(name.ToLowerInvariant()) ? name : null);
                        return Flow.Next;
                    }
                case SaveTransactionStatement svt:
                    savepoints.Add(svt.Name.Value.ToLowerInvariant());
                    Exec("SAVEPOINT " + Translator.Q("sp_" + svt.Name.Value.ToLowerInvariant())); return Flow.Next;
                case UseStatement us:
                    {
                        var d = us.DatabaseName.Value;
                        if (!SchemaExists(d)) throw new SqlError(911, "Database '" + d + "' does not exist. Make sure that the name is entered correctly.");
                        var old = db; db = d; frame.Db = d; SetPath(d);
                        if (capture == null) w.EnvChange(1, d, old);
                        return Flow.Next;
                    }
                case ExecuteStatement ex: RunExec(ex); return Flow.Next;
                case InsertBulkStatement ib: bulkTarget = Begin().Obj(ib.To); Done(0, 0, false); return Flow.Next;
                case DeclareCursorStatement dc: frame.Cursors[dc.Name.Value] = new Cursor { Select = dc.CursorDefinition.Select }; return Flow.Next;
                case OpenCursorStatement oc:
                    {
                        var c = GetCursor(oc.Cursor);
                        var tr = Begin(); c.Rs = PgQuery(tr.Select(c.Select, false), tr); c.Pos = 0; return Flow.Next;
                    }
                case FetchCursorStatement fc:
                    {
                        var c = GetCursor(fc.Cursor);
                        // Every FETCH takes the next row whatever direction it names; PRIOR,
                        // FIRST, LAST, ABSOLUTE and RELATIVE are not looked at. Fetching from a
                        // closed or never-opened cursor just sets @@FETCH_STATUS to -1, where SQL
                        // Server raises a "cursor is not open" error.
                        if (c.Rs == null || c.Pos >= c.Rs.Rows.Count) { fetchStatus = -1; return Flow.Next; }
                        var row = c.Rs.Rows[c.Pos++];
                        for (int i = 0; i < fc.IntoVariables.Count && i < row.Length; i++) { var v = LookupVar(fc.IntoVariables[i].Name); v.V = Coerce(v.T, row[i]); }
                        fetchStatus = 0; return Flow.Next;
                    }
                // Closing a cursor that is not open succeeds silently here. SQL Server raises a
                // "cursor is not open" error for this too.
                case CloseCursorStatement cc: GetCursor(cc.Cursor).Rs = null; return Flow.Next;
                case DeallocateCursorStatement dc2: frame.Cursors.Remove(dc2.Cursor.Name.Value); return Flow.Next;
                case WaitForStatement wf:
                    // Only WAITFOR DELAY with text that TimeSpan parses actually waits. WAITFOR
                    // TIME, and a delay that does not parse, return at once, whereas SQL Server
                    // waits until the given clock time.
                    if (wf.WaitForOption == WaitForOption.Delay && TimeSpan.TryParse(TdsType.ToStr(Eval(wf.Parameter)), out var delay)) System.Threading.Thread.Sleep(delay);
                    return Flow.Next;
                case LabelStatement _: return Flow.Next;
                case TruncateTableStatement tt: { var tr = Begin(); PgNonQuery("TRUNCATE TABLE " + tr.Obj(tt.TableName) + " RESTART IDENTITY"); Done(0, 0, false); return Flow.Next; }
            }
            RunDdl(s);
            return Flow.Next;
        }
        readonly HashSet<string> savepoints = new HashSet<string>();

        Cursor GetCursor(CursorId id)
        {
            var name = id.Name.Value;
            if (frame.Cursors.TryGetValue(name, out var c)) return c;
            if (name.StartsWith("@") && frame.Cursors.TryGetValue(name, out c)) return c;
            throw new SqlError(16916, "A cursor with the name '" + name + "' does not exist.");
        }

        static string Format(string msg, List<object> args)
        {
            int k = 0;
            // Flags, width and precision in a RAISERROR format specification are dropped and each
            // argument is printed plainly. SQL Server applies them, so for example %5d pads the
            // number to five characters.
            return System.Text.RegularExpressions.Regex.Replace(msg, "%[-+ 0#]*\\d*(\\.\\d+)?[dsiuxXoc]", m => k < args.Count ? TdsType.ToStr(args[k++] ?? "(null)") : m.Value);
        }

        Var LookupVar(string name)
        {
            if (frame.Vars.TryGetValue(name, out var v)) return v;
            throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
        }

        static object Assign(Var v, AssignmentKind k, object x)
        {
            if (k == AssignmentKind.Equals) return x;
            if (v.V == null || x == null) return null;
            if (v.T.IsString && k == AssignmentKind.AddEquals) return TdsType.ToStr(v.V) + TdsType.ToStr(x);
            decimal a = Convert.ToDecimal(v.V), b = Convert.ToDecimal(x);
            switch (k)
            {
                case AssignmentKind.AddEquals: return a + b;
                case AssignmentKind.SubtractEquals: return a - b;
                case AssignmentKind.MultiplyEquals: return a * b;
                case AssignmentKind.DivideEquals: return v.T.IsInt ? Math.Truncate(a / b) : a / b;
                case AssignmentKind.ModEquals: return a % b;
            }
            return x;
        }

        /// <summary>Evaluates a scalar expression (constants in place, the rest on PostgreSQL).</summary>
        object Eval(ScalarExpression e)
        {
            switch (e)
            {
                case null: return null;
                case NullLiteral _: return null;
                case StringLiteral s: return s.Value;
                case IntegerLiteral i: return long.TryParse(i.Value, out var l) ? (l <= int.MaxValue && l >= int.MinValue ? (object)(int)l : l) : decimal.Parse(i.Value);
                case NumericLiteral n: return decimal.Parse(n.Value, System.Globalization.CultureInfo.InvariantCulture);
                case VariableReference v when frame.Vars.ContainsKey(v.Name): return frame.Vars[v.Name].V;
                case UnaryExpression u when u.UnaryExpressionType == UnaryExpressionType.Negative && (u.Expression is IntegerLiteral || u.Expression is NumericLiteral):
                    { var x = Eval(u.Expression); return x is int xi ? -xi : x is long xl ? -xl : (object)(-(decimal)x); }
            }
            var tr = Begin();
            var sql = "SELECT " + tr.E(e);
            var rs = PgQuery(sql, tr);
            return rs.Rows.Count > 0 ? rs.Rows[0][0] : null;
        }

        bool Cond(BooleanExpression b)
        {
            var tr = Begin();
            var rs = PgQuery("SELECT CASE WHEN " + tr.B(b) + " THEN 1 ELSE 0 END", tr);
            return rs.Rows.Count > 0 && Convert.ToInt32(rs.Rows[0][0]) == 1;
        }

        void DeclareTableVar(DeclareTableVariableBody body)
        {
            // A table variable becomes a PostgreSQL temp table, so a ROLLBACK also undoes rows
            // written to it. In SQL Server, the contents of a table variable survive a transaction
            // rollback.
            var name = "\"@" + body.VariableName.Value.TrimStart('@').ToLowerInvariant() + "_" + id + "_" + (++tvSeq) + "\"";
            frame.TableVars[body.VariableName.Value] = name;
            var tr = Begin();
            var extra = new List<string>();
            var cols = body.Definition.ColumnDefinitions.Select(c => tr.ColumnDef(c, extra)).ToList();
            foreach (var k in body.Definition.TableConstraints) { var x = tr.TableConstraint(k); if (x != null) cols.Add(x); }
            PgNonQuery("CREATE TEMP TABLE " + name + " (" + string.Join(", ", cols) + ")");
            frame.Temps.Add(name);
            if (!frame.Scoped) tvBatch.Add(name);
            SaveNamesLocal(tr);
        }
        int tvSeq;
        readonly List<string> tvBatch = new List<string>();
        void SaveNamesLocal(Translator tr)
        {
            lock (spellings)
            {
                if (!spellings.TryGetValue("", out var m)) spellings[""] = m = new Dictionary<string, string>();
                foreach (var kv in tr.Names) if (!m.ContainsKey(kv.Key)) m[kv.Key] = kv.Value;
            }
        }

        void RunSelect(SelectStatement sel)
        {
            var tr = Begin();
            var qs = sel.QueryExpression as QuerySpecification;
            if (qs != null && qs.SelectElements.Any(e => e is SelectSetVariable))
            {
                var vars = qs.SelectElements.Cast<SelectSetVariable>().ToList();
                var names = new HashSet<string>(vars.Select(v => v.Variable.Name), StringComparer.OrdinalIgnoreCase);
                var refs = new RefCollector(); foreach (var v in vars) v.Expression.Accept(refs);
                if (refs.Vars.Any(v => names.Contains(v.Name)) && qs.FromClause != null)
                {
                    // @s = @s + col: evaluated row by row, as SQL Server does
                    tr.CustomSelect = refs.Cols.Select((c, k) => tr.E(c) + " AS \"_k" + k + "\"").ToList();
                    if (tr.CustomSelect.Count == 0) tr.CustomSelect.Add("1");
                    var rows = PgQuery(tr.Select(sel, false), tr);
                    foreach (var row in rows.Rows)
                    {
                        for (int i = 0; i < vars.Count; i++)
                        {
                            var t2 = Begin();
                            t2.Override = new Dictionary<TSqlFragment, string>();
                            for (int k = 0; k < refs.Cols.Count; k++)
                            {
                                var ct = rows.Types[k];
                                sp.Add(new NpgsqlParameter { NpgsqlDbType = ct.Tag == TdsType.NVARCHAR ? NpgsqlDbType.Text : ParamType(row[k]), Value = row[k] ?? DBNull.Value });
                                t2.Override[refs.Cols[k]] = "$" + sp.Count;
                            }
                            var r1 = PgQuery("SELECT " + t2.E(vars[i].Expression), t2);
                            var v = LookupVar(vars[i].Variable.Name);
                            v.V = Coerce(v.T, Assign(v, vars[i].AssignmentKind, r1.Rows[0][0]));
                        }
                    }
                    rowcount = rows.Rows.Count;
                    return;
                }
                var sql = tr.Select(sel, false);
                var rs = PgQuery(sql, tr);
                foreach (var row in rs.Rows)
                    for (int i = 0; i < vars.Count; i++)
                    {
                        var v = LookupVar(vars[i].Variable.Name);
                        v.V = Coerce(v.T, Assign(v, vars[i].AssignmentKind, row[i]));
                    }
                rowcount = rs.Rows.Count;
                return;
            }
            if (sel.Into != null)
            {
                var name = sel.Into.BaseIdentifier.Value;
                var target = tr.Obj(sel.Into);
                var q = tr.Select(sel, false);
                int n = PgNonQuery("CREATE " + (name.StartsWith("#") ? "TEMP " : "") + "TABLE " + target + " AS " + q);
                if (name.StartsWith("#") && frame.Scoped) frame.Temps.Add(target);
                SaveNamesLocal(tr);
                rowcount = n; Done(0xC1, n, true);
                return;
            }
            var res = PgQuery(tr.Select(sel, true), tr);
            SendRs(res);
            rowcount = res.Rows.Count;
            Done(0xC1, res.Rows.Count, true);
        }

        class RefCollector : TSqlFragmentVisitor
        {
            public List<ColumnReferenceExpression> Cols = new List<ColumnReferenceExpression>();
            public List<VariableReference> Vars = new List<VariableReference>();
            public override void Visit(ColumnReferenceExpression c) { if (c.ColumnType == ColumnType.Regular) Cols.Add(c); }
            public override void Visit(VariableReference v) { Vars.Add(v); }
        }
        static NpgsqlDbType ParamType(object v)
        {
            switch (v)
            {
                case int _: return NpgsqlDbType.Integer;
                case long _: return NpgsqlDbType.Bigint;
                case short _: return NpgsqlDbType.Smallint;
                case bool _: return NpgsqlDbType.Boolean;
                case decimal _: return NpgsqlDbType.Numeric;
                case double _: return NpgsqlDbType.Double;
                case float _: return NpgsqlDbType.Real;
                case DateTime _: return NpgsqlDbType.Timestamp;
                case Guid _: return NpgsqlDbType.Uuid;
                case byte[] _: return NpgsqlDbType.Bytea;
                default: return NpgsqlDbType.Unknown;
            }
        }

        static readonly Dictionary<string, string> identityCols = new Dictionary<string, string>();
        string IdentityColumn(string table)
        {
            var key = (table.Contains(".") ? "" : Db + ".") + table;
            if (table.StartsWith("\"#") || table.StartsWith("\"@")) key = id + ":" + table;
            lock (identityCols) if (identityCols.TryGetValue(key, out var c)) return c;
            using var cmd = new NpgsqlCommand("SELECT attname::text FROM pg_attribute WHERE attrelid = to_regclass($1) AND attidentity <> '' AND attnum > 0 LIMIT 1", Pg);
            cmd.Parameters.Add(new NpgsqlParameter { Value = table });
            var r = cmd.ExecuteScalar() as string ?? "";
            lock (identityCols) identityCols[key] = r;
            return r;
        }
        static void ForgetTables() { lock (identityCols) identityCols.Clear(); }

        void RunInsert(InsertStatement ins)
        {
            var tr = Begin();
            var spc = ins.InsertSpecification;
            if (spc.InsertSource is ExecuteInsertSource eis)
            {
                var saved = capture; capture = new List<ResultSet>();
                List<ResultSet> got;
                try { RunExecSpec(eis.Execute); got = capture; } finally { capture = saved; }
                tr = Begin();
                var target = tr.Obj(((NamedTableReference)spc.Target).SchemaObject);
                var cols = spc.Columns.Count > 0 ? " (" + string.Join(", ", spc.Columns.Select(c => Translator.Id(c.MultiPartIdentifier.Identifiers.Last()))) + ")" : "";
                int total = 0;
                foreach (var rs in got)
                    foreach (var row in rs.Rows)
                    {
                        Begin();
                        var ph = new List<string>();
                        foreach (var v in row) { sp.Add(new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Unknown, Value = v == null ? DBNull.Value : (object)TdsType.ToStr(v) }); ph.Add("$" + sp.Count); }
                        total += PgNonQuery("INSERT INTO " + target + cols + " VALUES (" + string.Join(", ", ph) + ")");
                    }
                rowcount = total; Done(0xC3, total, true);
                return;
            }
            string targetName = spc.Target is NamedTableReference nt ? tr.Obj(nt.SchemaObject) : spc.Target is VariableTableReference vt ? tr.C.TableVar(vt.Variable.Name) : null;
            var idc = targetName != null ? IdentityColumn(targetName) : "";
            List<string> implicitCols = null;
            if (idc.Length > 0 && spc.Columns.Count == 0)
            {
                // SQL Server leaves out the identity column when an INSERT names no columns
                implicitCols = new List<string>();
                using var cc = new NpgsqlCommand("SELECT attname::text FROM pg_attribute WHERE attrelid = to_regclass($1) AND attnum > 0 AND NOT attisdropped AND attidentity = '' AND attgenerated = '' ORDER BY attnum", Pg);
                cc.Parameters.Add(new NpgsqlParameter { Value = targetName });
                using (var rr = cc.ExecuteReader()) while (rr.Read()) implicitCols.Add(rr.GetString(0));
            }
            var sql = tr.Insert(ins, implicitCols);
            int count;
            if (idc.Length > 0)
            {
                var rs = PgQuery(sql + " RETURNING " + Translator.Q(idc), null);
                count = rs.Rows.Count;
                if (count > 0) identity = Convert.ToDecimal(rs.Rows[count - 1][0]);
            }
            else { count = PgNonQuery(sql); identity = null; }
            rowcount = count;
            Done(0xC3, count, true);
        }

        // ===================================================================== EXEC
        void RunExec(ExecuteStatement ex) => RunExecSpec(ex.ExecuteSpecification);

        void RunExecSpec(ExecuteSpecification spec)
        {
            switch (spec.ExecutableEntity)
            {
                case ExecutableStringList sl:
                    {
                        var text = string.Concat(sl.Strings.Select(x => TdsType.ToStr(Eval(x) ?? "")));
                        var f = new Frame { Db = Db, Scoped = true, Sql = text };
                        RunNested(text, f);
                        return;
                    }
                case ExecutableProcedureReference pr:
                    {
                        string name;
                        if (pr.ProcedureReference.ProcedureVariable != null) name = TdsType.ToStr(Eval(pr.ProcedureReference.ProcedureVariable));
                        else
                        {
                            var n = pr.ProcedureReference.ProcedureReference.Name;
                            name = (n.DatabaseIdentifier != null ? n.DatabaseIdentifier.Value + "." : "") + (n.SchemaIdentifier != null ? n.SchemaIdentifier.Value + "." : "") + n.BaseIdentifier.Value;
                        }
                        var args = new List<ExecArg>();
                        foreach (var p in pr.Parameters)
                        {
                            var a = new ExecArg { Name = p.Variable?.Name, Output = p.IsOutput };
                            if (p.ParameterValue is DefaultLiteral) a.IsDefault = true;
                            else a.Value = Eval(p.ParameterValue);
                            if (p.IsOutput && p.ParameterValue is VariableReference vr) a.Target = vr;
                            args.Add(a);
                        }
                        var lname = name.ToLowerInvariant().Replace("[", "").Replace("]", "");
                        if (lname.EndsWith("sp_tablecollations_100") || lname.EndsWith("sp_tablecollations_90")) { TableCollations(TdsType.ToStr(args[0].Value)); return; }
                        if (lname.EndsWith("sp_executesql"))
                        {
                            var outs = new List<KeyValuePair<RpcParam, Var>>();
                            var rps = args.Skip(2).Select(a => new RpcParam { Name = a.Name, Value = a.Value, Output = a.Output, Type = new TdsType { Tag = TdsType.NVARCHAR, Len = 0xFFFF } }).ToList();
                            var savedFrame = frame;
                            bool ok = ExecuteSqlNested(args[0].Value == null ? null : TdsType.ToStr(args[0].Value), args.Count > 1 ? args[1].Value as string : null, rps, outs);
                            frame = savedFrame;
                            for (int i = 2; i < args.Count; i++)
                                if (args[i].Target != null) { var o = outs.FirstOrDefault(x => x.Key == rps[i - 2]); if (o.Value != null) { var v = LookupVar(args[i].Target.Name); v.V = Coerce(v.T, o.Value.V); } }
                            return;
                        }
                        int ret = CallProc(name, args, out _, nested: true);
                        foreach (var a in args) if (a.Target != null && a.OutVar != null) { var v = LookupVar(a.Target.Name); v.V = Coerce(v.T, a.OutVar.V); }
                        if (spec.Variable != null) { var rv = LookupVar(spec.Variable.Name); rv.V = Coerce(rv.T, ret); }
                        return;
                    }
            }
            throw new TranslateException("EXEC form not supported");
        }

        /// <summary>sp_tablecollations_100 (asked by SqlBulkCopy): the collation of each column of a table.</summary>
        void TableCollations(string table)
        {
            var parts = table.Replace("[", "").Replace("]", "").Split('.');
            var tn = parts[parts.Length - 1].ToLowerInvariant();
            var rs = new ResultSet();
            foreach (var (nm, t) in new[] { ("colid", TdsType.Int(4)), ("name", TdsType.NVarChar(128)), ("tds_collation_100", TdsType.VarBinary(5)), ("collation_name", TdsType.NVarChar(128)) })
            { rs.Names.Add(nm); rs.Types.Add(t); }
            using (var c = new NpgsqlCommand("SELECT a.attnum::int, a.attname::text, t.typcategory = 'S' FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid WHERE a.attrelid = to_regclass($1) AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum", Pg))
            {
                c.Parameters.Add(new NpgsqlParameter { Value = tn.StartsWith("#") ? Translator.Q(tn) : Translator.Q(Db) + "." + Translator.Q(tn) });
                using var r = c.ExecuteReader();
                while (r.Read())
                {
                    bool str = r.GetBoolean(2);
                    var coll = str ? TdsType.ServerCollation : null;
                    // Every string column reports Chinese_PRC_CI_AS and the server collation
                    // bytes. SQL Server returns each column's own collation, which can differ from
                    // column to column.
                    rs.Rows.Add(new object[] { r.GetInt32(0), r.GetString(1), coll, str ? "Chinese_PRC_CI_AS" : null });
                }
            }
            SendRs(rs);
            Done(0xC1, rs.Rows.Count, true);
        }

        bool ExecuteSqlNested(string stmt, string decl, List<RpcParam> ps, List<KeyValuePair<RpcParam, Var>> outs)
        {
            var savedRpc = inRpc; inRpc = true;
            try { return ExecuteSql(stmt, decl, ps, outs, nested: true); } finally { inRpc = savedRpc; }
        }

        /// <summary>Runs nested T-SQL; an error inside is raised again in the caller (which stops it, as SQL Server does for most errors).</summary>
        bool RunNested(string sql, Frame f)
        {
            var saved = frame; frame = f;
            try
            {
                var script = Parse(sql);
                foreach (var b in script.Batches)
                    foreach (var s in b.Statements)
                        if (RunStatement(s) == Flow.Return) return true;
                return true;
            }
            finally { if (f.Scoped) DropTemps(f); frame = saved; }
        }

        /// <summary>Finds a stored procedure by name and runs it with the given arguments; returns its return status.</summary>
        int CallProc(string name, List<ExecArg> args, out bool ok, bool nested = false)
        {
            ok = true;
            var parts = name.Replace("[", "").Replace("]", "").Split('.');
            var pname = parts[parts.Length - 1].ToLowerInvariant();
            var pdb = parts.Length >= 3 && parts[0].Length > 0 ? parts[0].ToLowerInvariant() : Db;
            var proc = LoadProc(pdb, pname);
            if (proc == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            var f = new Frame { Db = pdb, Scoped = true, Proc = parts[parts.Length - 1] };
            var decls = proc.Parameters;
            var used = new HashSet<int>();
            for (int i = 0; i < args.Count; i++)
            {
                var a = args[i];
                int idx = string.IsNullOrEmpty(a.Name) ? i : decls.ToList().FindIndex(d => d.VariableName.Value.Equals(a.Name, StringComparison.OrdinalIgnoreCase));
                if (idx < 0 || idx >= decls.Count) throw new SqlError(8145, a.Name + " is not a parameter for procedure " + name + ".");
                used.Add(idx);
                var d = decls[idx];
                var t = SqlType.Of(d.DataType);
                var v = new Var { T = t, V = a.IsDefault ? (d.Value != null ? Eval(d.Value) : null) : Coerce(t, a.Value) };
                if (a.IsDefault && v.V != null) v.V = Coerce(t, v.V);
                f.Vars[d.VariableName.Value] = v;
                if (a.Output) a.OutVar = v;
            }
            for (int i = 0; i < decls.Count; i++)
            {
                if (used.Contains(i)) continue;
                var d = decls[i];
                if (d.Value == null) throw new SqlError(201, "Procedure or function '" + f.Proc + "' expects parameter '" + d.VariableName.Value + "', which was not supplied.");
                var t = SqlType.Of(d.DataType);
                f.Vars[d.VariableName.Value] = new Var { T = t, V = Coerce(t, d.Value is NullLiteral ? null : Eval(d.Value)) };
            }
            var savedPath = pathDb; var savedNoCount = nocount;
            SetPath(pdb);
            var savedFrame = frame; frame = f;
            try
            {
                RunList(proc.StatementList?.Statements ?? new List<TSqlStatement>());
                return f.Ret;
            }
            catch (Exception ex) when (!nested)
            {
                if (xactAbort && tranCount > 0) { try { TxRollback(); } catch { } }
                Error(ex);
                ok = false;
                return 0;
            }
            finally
            {
                DropTemps(f);
                frame = savedFrame; nocount = savedNoCount;
                if (savedPath != null) SetPath(savedPath);
            }
        }

        ProcedureStatementBody LoadProc(string pdb, string pname)
        {
            using var c = new NpgsqlCommand("SELECT body FROM public.ss_procs WHERE db = $1 AND name = $2", Pg);
            c.Parameters.Add(new NpgsqlParameter { Value = pdb }); c.Parameters.Add(new NpgsqlParameter { Value = pname });
            var body = c.ExecuteScalar() as string;
            if (body == null) return null;
            lock (procCache) if (procCache.TryGetValue(body, out var p)) return (ProcedureStatementBody)p;
            var s = Parse(body);
            var proc = (ProcedureStatementBody)s.Batches[0].Statements[0];
            lock (procCache) procCache[body] = proc;
            return proc;
        }
    }
}
