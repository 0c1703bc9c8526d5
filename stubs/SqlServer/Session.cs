// One client connection: TDS requests in, T-SQL run statement by statement on PostgreSQL, TDS tokens out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves one TDS connection. Run reads each client message, reopens a PostgreSQL connection
    /// that broke (except during prelogin and login), and hands prelogin, login, SQL batches, RPC
    /// calls, transaction manager requests and bulk loads to their handlers. Every handler builds
    /// its reply tokens in the shared writer w, which is sent once per message. Frame holds the
    /// variables, table variables, cursors and temporary tables of one scope, while the session
    /// keeps the database, transaction count and prepared handles between messages. Exceptions
    /// become SQL Server error tokens through Describe.
    /// </summary>
    class SqlError : Exception
    {
        public int Number, Class = 16, State = 1;
        public SqlError(int number, string msg, int cls = 16) : base(msg) { Number = number; Class = cls; }
    }

    class Var { public SqlType T; public object V; }
    class RpcParam { public string Name; public bool Output; public TdsType Type; public object Value; }
    class Cursor { public ResultSet Rs; public int Pos; public SelectStatement Select; }
    class Frame
    {
        public Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> TableVars = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, Cursor> Cursors = new Dictionary<string, Cursor>(StringComparer.OrdinalIgnoreCase);
        public List<string> Temps = new List<string>();
        public string Db; public bool Scoped; public int Ret; public string Proc; public string Sql;
        public Exception Caught;
    }
    enum Flow { Next, Break, Continue, Return }

    class ResultSet
    {
        public List<string> Names = new List<string>();
        public List<TdsType> Types = new List<TdsType>();
        public List<object[]> Rows = new List<object[]>();
        public List<(uint, int)> Origins;
        public List<string> BrowseTables;          // SET NO_BROWSETABLE ON (KeyInfo): base tables of the columns
        public List<(int table, bool key, string baseName)> BrowseCols;
    }

    partial class Session : ITrContext
    {
        static int nextId;
        readonly int id = System.Threading.Interlocked.Increment(ref nextId);
        TdsConnection tds;
        TdsWriter w = new TdsWriter();
        public NpgsqlConnection Pg;
        string loginDb = "master", db = "master", pathDb;
        int tranCount; long txDesc; bool xactAbort, nocount, inRpc;
        int rowcount; object identity; int lastError;
        Frame frame;
        List<ResultSet> capture;
        readonly Dictionary<int, KeyValuePair<string, string>> prepared = new Dictionary<int, KeyValuePair<string, string>>();
        int nextHandle = 1;
        static readonly Dictionary<string, TSqlFragment> procCache = new Dictionary<string, TSqlFragment>();

        public Session(NpgsqlConnection pg) { Pg = pg; }

        // ===================================================================== TDS
        public void Run(Stream net)
        {
            tds = new TdsConnection(net);
            while (true)
            {
                var msg = tds.Read();
                if (msg == null) return;
                w.Clear();
                try
                {
                    if (tds.Type != 18 && tds.Type != 16) PgCheck();
                    switch (tds.Type)
                    {
                        case 18: PreLogin(msg); tds.Send(4, w.ToArray()); continue;
                        case 16: if (!Login(msg)) { tds.Send(4, w.ToArray()); return; } break;
                        // An attention is only acknowledged: requests run one at a time and none
                        // is in progress while the session reads, so unlike SQL Server it cancels
                        // nothing.
                        case 6: w.Done(0xFD, 0x20, 0, 0); break;
                        case 1: Reset(); Batch(new TdsReader(msg)); break;
                        case 3: Reset(); Rpc(new TdsReader(msg)); break;
                        case 14: Reset(); TransMgr(new TdsReader(msg)); break;
                        case 7: BulkLoad(new TdsReader(msg)); break;
                        default:
                            w.Message(true, 50000, 1, 16, "TDS message type " + tds.Type + " is not supported by the stand-in", null, 1);
                            w.Done(0xFD, 0x02, 0, 0); break;
                    }
                }
                catch (Exception ex)
                {
                    Program.Log("session " + id + ": " + ex);
                    if (tds.Type == 3) Program.Log("session " + id + ": rpc message (" + msg.Length + " bytes) " + Convert.ToHexString(msg, 0, Math.Min(msg.Length, 4000)));
                    w.Message(true, 50000, 1, 16, ex.Message, null, 1);
                    w.Done(0xFD, 0x02, 0, 0);
                }
                tds.Send(4, w.ToArray());
            }
        }

        void PreLogin(byte[] msg)
        {
            // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
            var opts = new (int tok, byte[] data)[] {
                (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
                (3, new byte[] { 0, 0, 0, 0 }), (4, new byte[] { 0 }) };
            int off = opts.Length * 5 + 1;
            var head = new TdsWriter(); var body = new TdsWriter();
            foreach (var o in opts)
            {
                head.U8(o.tok); head.U8(off >> 8); head.U8(off); head.U8(o.data.Length >> 8); head.U8(o.data.Length);
                body.Bytes(o.data); off += o.data.Length;
            }
            head.U8(0xFF);
            w.Bytes(head.ToArray()); w.Bytes(body.ToArray());
        }

        uint tdsVersion;
        bool Login(byte[] msg)
        {
            var r = new TdsReader(msg);
            r.P = 4; tdsVersion = r.U32(); int packetSize = r.I32();
            string Field(int at) { r.P = at; int o = r.U16(), n = r.U16(); return Encoding.Unicode.GetString(msg, o, n * 2); }
            var dbName = Field(68);
            var user = Field(40);
            if (tdsVersion > 0x74000004 || tdsVersion < 0x71000000) tdsVersion = 0x74000004;
            if (string.IsNullOrEmpty(dbName)) dbName = "master";
            // Only the database is checked here; the user name and password are never verified,
            // whereas SQL Server rejects a wrong login with error 18456.
            if (!SchemaExists(dbName))
            {
                w.Message(true, 4060, 1, 11, "Cannot open database \"" + dbName + "\" requested by the login. The login failed.", null, 1);
                w.Message(true, 18456, 1, 14, "Login failed for user '" + user + "'.", null, 1);
                w.Done(0xFD, 0x02, 0, 0);
                return false;
            }
            loginDb = db = dbName;
            SetPath(db);
            if (packetSize >= 512 && packetSize <= 32767) tds.PacketSize = packetSize; else if (packetSize == 0) packetSize = tds.PacketSize;
            w.EnvChange(1, dbName, "master");
            w.Message(false, 5701, 2, 0, "Changed database context to '" + dbName + "'.", null, 1);
            w.EnvChangeBytes(7, TdsType.ServerCollation, null);
            w.EnvChange(2, "us_english", "");
            w.LoginAck(tdsVersion);
            w.EnvChange(4, tds.PacketSize.ToString(), "4096");
            w.Done(0xFD, 0, 0, 0);
            return true;
        }

        bool SchemaExists(string name)
        {
            if (name.Equals("master", StringComparison.OrdinalIgnoreCase) || name.Equals("tempdb", StringComparison.OrdinalIgnoreCase)) { Exec("CREATE SCHEMA IF NOT EXISTS " + Translator.DbName(name)); return true; }
            using var c = new NpgsqlCommand("SELECT 1 FROM pg_namespace WHERE nspname = $1", Pg);
            c.Parameters.Add(new NpgsqlParameter { Value = name.ToLowerInvariant() });
            return c.ExecuteScalar() != null;
        }

        void SetPath(string d)
        {
            if (pathDb == d.ToLowerInvariant()) return;
            Exec("SET search_path = " + Translator.DbName(d) + ", public, sys");
            pathDb = d.ToLowerInvariant();
        }
        void Exec(string sql) { using var c = new NpgsqlCommand(sql, Pg); c.ExecuteNonQuery(); }

        /// <summary>Npgsql closes a connection that broke (e.g. a value that failed while being sent): open it again, so that the
        /// session (which the client keeps in its pool) goes on; its transaction and temporary tables are gone, as after a
        /// severe error in SQL Server.</summary>
        void PgCheck()
        {
            if (Pg.State == System.Data.ConnectionState.Open && (Pg.FullState & System.Data.ConnectionState.Broken) == 0) return;
            Program.Log("session " + id + ": PostgreSQL connection " + Pg.FullState + ", reopening it");
            try { Pg.Close(); } catch { }
            Program.Open(Pg);
            pathDb = null; SetPath(db);
            if (tranCount > 0) { tranCount = 0; w.EnvChangeBytes(10, null, BitConverter.GetBytes(txDesc)); }
        }

        void Reset()
        {
            if ((tds.Status & 0x08) == 0 && (tds.Status & 0x10) == 0) return;
            if ((tds.Status & 0x08) != 0 && tranCount > 0) { try { Exec("ROLLBACK"); } catch { } tranCount = 0; }
            if (tranCount == 0) { try { Exec("DISCARD TEMP"); } catch { } }
            nocount = false; xactAbort = false; fmtOnly = false; browse = false; prepared.Clear();
            if (db != loginDb) { db = loginDb; }
            SetPath(db);
            w.EnvChangeBytes(18, null, null);
        }

        /// <summary>BULK LOAD (SqlBulkCopy after "insert bulk"): COLMETADATA and ROW tokens, inserted into the target table.</summary>
        void BulkLoad(TdsReader r)
        {
            inRpc = false;
            var names = new List<string>(); var types = new List<TdsType>();
            int total = 0;
            try
            {
                if (bulkTarget == null) throw new SqlError(4861, "BULK LOAD without a preceding INSERT BULK");
                var rows = new List<object[]>();
                while (!r.Eof)
                {
                    int tok = r.U8();
                    if (tok == 0x81)
                    {
                        int n = r.U16();
                        for (int i = 0; i < n; i++)
                        {
                            r.U32(); r.U16();
                            var t = TdsType.ReadInfo(r);
                            if (t.Tag == TdsType.TEXT || t.Tag == TdsType.NTEXT || t.Tag == TdsType.IMAGE) { int parts = r.U8(); for (int k = 0; k < parts; k++) r.USVarChar(); }
                            types.Add(t); names.Add(r.BVarChar());
                        }
                    }
                    else if (tok == 0xD1)
                    {
                        var row = new object[types.Count];
                        for (int i = 0; i < types.Count; i++)
                        {
                            var t = types[i];
                            if (t.Tag == TdsType.TEXT || t.Tag == TdsType.NTEXT || t.Tag == TdsType.IMAGE)
                            {
                                int pl = r.U8(); if (pl == 0) { row[i] = null; continue; }
                                r.P += pl + 8;
                            }
                            row[i] = t.ReadValue(r);
                        }
                        rows.Add(row);
                    }
                    else break; // DONE
                }
                var cols = string.Join(", ", names.Select(x => Translator.Q(x.ToLowerInvariant())));
                for (int start = 0; start < rows.Count; start += 200)
                {
                    Begin();
                    var vals = new List<string>();
                    foreach (var row in rows.Skip(start).Take(200))
                    {
                        var ph = new List<string>();
                        foreach (var v in row)
                        {
                            var nt = v is string ? NpgsqlTypes.NpgsqlDbType.Unknown : ParamType(v);
                            sp.Add(new NpgsqlParameter { NpgsqlDbType = nt, Value = v ?? (object)DBNull.Value });
                            ph.Add("$" + sp.Count);
                        }
                        vals.Add("(" + string.Join(", ", ph) + ")");
                    }
                    total += PgNonQuery("INSERT INTO " + bulkTarget + " (" + cols + ") VALUES " + string.Join(", ", vals));
                }
                w.Done(0xFD, 0x10, 0, total);
            }
            catch (Exception ex) { Error(ex); w.Done(0xFD, 0x02, 0, 0); }
            finally { bulkTarget = null; }
        }

        long Desc() => (long)id << 32 | (uint)Environment.TickCount;
        void TxBegin()
        {
            if (tranCount == 0)
            {
                Exec("BEGIN");
                txDesc = Desc();
                w.EnvChangeBytes(8, BitConverter.GetBytes(txDesc), null);
            }
            tranCount++;
        }
        void TxCommit()
        {
            if (tranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--tranCount == 0) { Exec("COMMIT"); w.EnvChangeBytes(9, null, BitConverter.GetBytes(txDesc)); }
        }
        void TxRollback(string savepoint = null)
        {
            if (savepoint != null && tranCount > 0) { Exec("ROLLBACK TO SAVEPOINT " + Translator.Q("sp_" + savepoint.ToLowerInvariant())); return; }
            if (tranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount = 0; Exec("ROLLBACK"); w.EnvChangeBytes(10, null, BitConverter.GetBytes(txDesc));
        }

        void TransMgr(TdsReader r)
        {
            r.AllHeaders();
            int type = r.U16();
            try
            {
                switch (type)
                {
                    case 0:
                        {
                            // TM_GET_DTC_ADDRESS: a one-column result set ("TM Address"); no row, the stand-in has no DTC
                            Program.Log("session " + id + ": TM_GET_DTC_ADDRESS (distributed transaction enlistment), tran count " + tranCount + ", after: " + Shorten(frame?.Sql));
                            w.ColMetadata(new[] { TdsType.VarBinary(0xFFFF) }, new[] { "TM Address" });
                            w.Done(0xFD, 0x10, 0, 0);
                            return;
                        }
                    case 1:
                        {
                            // TM_PROPAGATE_XACT: an empty cookie leaves a distributed transaction (nothing to do here)
                            int n = r.Eof ? 0 : r.U16();
                            if (n != 0) throw new SqlError(8509, "Distributed transactions are not supported by the stand-in (no DTC).");
                            break;
                        }
                    case 5:
                        {
                            // isolation level 4 (serializable) is System.Transactions' default: an enlistment in an ambient transaction
                            int iso = r.Eof ? 0 : r.U8();
                            if (iso == 4) Program.Log("session " + id + ": TM_BEGIN_XACT serializable (System.Transactions enlistment), after: " + Shorten(frame?.Sql));
                            // The requested isolation level is read only for the log; the
                            // transaction starts at whatever level PostgreSQL's BEGIN gives,
                            // whereas SQL Server applies the level sent in TM_BEGIN_XACT.
                            TxBegin(); break;
                        }
                    case 7: while (tranCount > 1) tranCount--; TxCommit(); break;
                    case 8:
                        {
                            var name = r.Eof ? "" : r.BVarChar();
                            TxRollback(string.IsNullOrEmpty(name) ? null : name); break;
                        }
                    case 9: Exec("SAVEPOINT " + Translator.Q("sp_" + r.BVarChar().ToLowerInvariant())); break;
                    default: throw new SqlError(50000, "transaction manager request " + type + " is not supported");
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception ex) { Error(ex); w.Done(0xFD, 0x02, 0, 0); }
        }

        static string Shorten(string sql) => sql == null ? "-" : sql.Length > 200 ? sql.Substring(0, 200) + "..." : sql;

        // ===================================================================== errors
        /// <summary>SQL Server's error number, class and message for an exception.</summary>
        public static (int num, int cls, int state, string msg) Describe(Exception ex)
        {
            int num = 50000, cls = 16, state = 1; string msg = ex.Message;
            switch (ex)
            {
                case SqlError se: num = se.Number; cls = se.Class; state = se.State; break;
                case PostgresException pe:
                    // The number follows SQL Server, but the text is PostgreSQL's message, at most
                    // behind a SQL Server-style prefix, so it differs from SQL Server's own
                    // wording.
                    msg = pe.MessageText + (pe.Detail != null ? " (" + pe.Detail + ")" : "");
                    switch (pe.SqlState)
                    {
                        case "23505": num = 2627; msg = "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key. " + msg; break;
                        case "23503": num = 547; msg = "The statement conflicted with a FOREIGN KEY constraint. " + msg; break;
                        case "23502": num = 515; msg = "Cannot insert the value NULL into a column that does not allow nulls. " + msg; break;
                        case "23514": num = 547; break;
                        case "42P01": num = 208; msg = "Invalid object name. " + msg; break;
                        case "42703": num = 207; msg = "Invalid column name. " + msg; break;
                        case "42883": num = 4121; break;
                        case "22P02": case "22007": case "22008": num = 245; msg = "Conversion failed. " + msg; break;
                        case "22003": num = 8115; msg = "Arithmetic overflow error. " + msg; break;
                        case "22012": num = 8134; msg = "Divide by zero error encountered."; break;
                        case "22001": num = 8152; msg = "String or binary data would be truncated. " + msg; break;
                        case "40P01": num = 1205; msg = "Transaction was deadlocked. " + msg; cls = 13; break;
                        case "42601": num = 102; break;
                        case "21000": num = 512; msg = "Subquery returned more than 1 value. " + msg; break;
                        case "P0001": num = 50000; break;
                    }
                    break;
                case TranslateException _: num = 102; break;
                case OverflowException _: num = 8115; msg = "Arithmetic overflow error converting expression to data type int. (" + msg + ")"; break;
                case NpgsqlException ne: msg = ne.Message; break;
                default: Program.Log("internal error: " + ex); break;
            }
            return (num, cls, state, msg);
        }

        void Error(Exception ex)
        {
            var (num, cls, state, msg) = Describe(ex);
            lastError = num;
            errors.Add(num + ": " + msg);
            if (errors.Count > 50) errors.RemoveAt(0);
            w.Message(true, num, state, cls, msg, frame?.Proc, 1);
        }

        // ===================================================================== requests
        void Batch(TdsReader r)
        {
            if (tdsVersion >= 0x72000000) r.AllHeaders();
            var sql = r.UStr((r.B.Length - r.P) / 2);
            Program.Trace("batch", sql);
            inRpc = false; fmtOnly = false;
            frame = new Frame { Db = db, Sql = sql };
            bool ok = RunText(sql, frame);
            w.Done(0xFD, ok ? 0 : 0x02, 0, 0);
        }

        /// <summary>Parses and runs a T-SQL text in a frame; false after an error (already sent).</summary>
        bool RunText(string sql, Frame f)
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
            catch (Exception ex)
            {
                Program.Trace("error", ex.Message);
                if (xactAbort && tranCount > 0) { try { TxRollback(); } catch { } }
                Error(ex);
                return false;
            }
            finally
            {
                if (f.Scoped) DropTemps(f);
                frame = saved;
            }
        }

        static TSqlScript Parse(string sql)
        {
            var p = new TSql160Parser(true);
            var frag = p.Parse(new StringReader(sql), out var errors);
            // The text names a line and the parser's message, not the token that SQL Server quotes
            // in its syntax errors.
            if (errors.Count > 0) throw new SqlError(102, "Incorrect syntax near line " + errors[0].Line + ": " + errors[0].Message);
            return (TSqlScript)frag;
        }

        void DropTemps(Frame f)
        {
            foreach (var t in f.Temps) { try { Exec("DROP TABLE IF EXISTS " + t); } catch { } }
            f.Temps.Clear();
        }


        void Rpc(TdsReader r)
        {
            if (tdsVersion >= 0x72000000) r.AllHeaders();
            inRpc = true;
            while (!r.Eof)
            {
                string name; int procId = 0;
                int len = r.U16();
                if (len == 0xFFFF) { procId = r.U16(); name = null; } else name = r.UStr(len);
                r.U16(); // option flags
                var ps = new List<RpcParam>();
                while (!r.Eof && r.B[r.P] != 0x80 && r.B[r.P] != 0xFF)
                {
                    var p = new RpcParam { Name = r.BVarChar() };
                    int st = r.U8(); p.Output = (st & 1) != 0;
                    p.Type = TdsType.ReadInfo(r);
                    p.Value = p.Type.ReadValue(r);
                    ps.Add(p);
                }
                bool more = !r.Eof;
                if (more) r.U8();
                OneRpc(name, procId, ps, more);
            }
        }

        void OneRpc(string name, int procId, List<RpcParam> ps, bool more)
        {
            Program.Trace("rpc", (name ?? "#" + procId) + " " + string.Join(", ", ps.Select(p => p.Name + "=" + (p.Value ?? "NULL"))));
            int ret = 0; bool ok = true;
            var outs = new List<KeyValuePair<RpcParam, Var>>();
            var lname = name?.ToLowerInvariant();
            if (lname != null) { lname = lname.Replace("[", "").Replace("]", ""); if (lname.StartsWith("dbo.")) lname = lname.Substring(4); if (lname.StartsWith("sys.")) lname = lname.Substring(4); }
            try
            {
                if (procId == 10 || lname == "sp_executesql")
                    ok = ExecuteSql(ps[0].Value as string, ps.Count > 1 ? ps[1].Value as string : null, ps.Skip(2).ToList(), outs);
                else if (procId == 13 || lname == "sp_prepexec")
                {
                    int h = nextHandle++;
                    prepared[h] = new KeyValuePair<string, string>(ps[2].Value as string, ps[1].Value as string);
                    outs.Add(new KeyValuePair<RpcParam, Var>(ps[0], new Var { T = SqlType.Named("int"), V = h }));
                    ok = ExecuteSql(ps[2].Value as string, ps[1].Value as string, ps.Skip(3).ToList(), outs);
                }
                else if (procId == 11 || lname == "sp_prepare")
                {
                    int h = nextHandle++;
                    prepared[h] = new KeyValuePair<string, string>(ps[2].Value as string, ps[1].Value as string);
                    outs.Add(new KeyValuePair<RpcParam, Var>(ps[0], new Var { T = SqlType.Named("int"), V = h }));
                }
                else if (procId == 12 || lname == "sp_execute")
                {
                    var pr = prepared[Convert.ToInt32(ps[0].Value)];
                    ok = ExecuteSql(pr.Key, pr.Value, ps.Skip(1).ToList(), outs);
                }
                else if (procId == 15 || lname == "sp_unprepare") prepared.Remove(Convert.ToInt32(ps[0].Value));
                else
                {
                    var args = ps.Select(p => new ExecArg { Name = p.Name, Value = p.Value, Output = p.Output, Rpc = p }).ToList();
                    ret = CallProc(name, args, out ok);
                    foreach (var a in args) if (a.Output && a.Rpc != null && a.OutVar != null) outs.Add(new KeyValuePair<RpcParam, Var>(a.Rpc, a.OutVar));
                }
            }
            catch (Exception ex) { Error(ex); ok = false; }
            w.ReturnStatus(ret);
            int ord = 0;
            foreach (var o in outs)
            {
                int mark = w.Length;
                try
                {
                    var t = o.Value.T;
                    var tt = t.Name == "sql_variant" ? o.Key.Type : t.Tds();
                    object v = o.Value.V;
                    if (tt.Tag == TdsType.NVARCHAR && v != null && !(v is string)) v = TdsType.ToStr(v);
                    // A varchar or char output parameter goes back as nvarchar(5000), not in its
                    // declared type as SQL Server returns it.
                    if (tt.Tag == TdsType.BIGVARCHR || tt.Tag == TdsType.BIGCHAR) tt = TdsType.NVarChar(5000);
                    w.ReturnValue(ord++, o.Key.Name, tt, v);
                }
                catch (Exception ex) { w.M.SetLength(mark); Error(ex); ok = false; } // no half-written token
            }
            w.Done(0xFE, (more ? 1 : 0) | (ok ? 0 : 2), 0xE0, 0);
        }

        /// <summary>sp_executesql: declares the parameters in a fresh scope, assigns the values, runs the text.</summary>
        bool ExecuteSql(string stmt, string decl, List<RpcParam> ps, List<KeyValuePair<RpcParam, Var>> outs, bool nested = false)
        {
            Program.Trace("sql", stmt);
            var f = new Frame { Db = db, Scoped = true, Sql = stmt };
            var decls = ParseParamDecl(decl);
            for (int i = 0; i < ps.Count; i++)
            {
                var p = ps[i];
                // A named argument that is not in the declaration list still gets a variable typed
                // from its TDS type, where SQL Server refuses a parameter that sp_executesql does
                // not declare.
                var d = string.IsNullOrEmpty(p.Name) ? (i < decls.Count ? decls[i] : null) : decls.FirstOrDefault(x => x.VariableName.Value.Equals(p.Name, StringComparison.OrdinalIgnoreCase));
                var t = d != null ? SqlType.Of(d.DataType) : SqlType.Named("sql_variant");
                if (t.Name == "sql_variant") t = TypeOfTds(p.Type);
                var v = new Var { T = t, V = Coerce(t, p.Value) };
                f.Vars[d?.VariableName.Value ?? p.Name] = v;
                if (p.Output) outs.Add(new KeyValuePair<RpcParam, Var>(p, v));
            }
            foreach (var d in decls) if (!f.Vars.ContainsKey(d.VariableName.Value)) f.Vars[d.VariableName.Value] = new Var { T = SqlType.Of(d.DataType), V = d.Value != null ? Literal(d.Value) : null };
            if (stmt == null) return true;
            return nested ? RunNested(stmt, f) : RunText(stmt, f);
        }

        static object Literal(ScalarExpression e) => e is StringLiteral s ? s.Value : e is IntegerLiteral i ? (object)long.Parse(i.Value) : e is NumericLiteral n ? decimal.Parse(n.Value, System.Globalization.CultureInfo.InvariantCulture) : null;

        static SqlType TypeOfTds(TdsType t)
        {
            var n = t.SqlName();
            var st = SqlType.Named(n.Split('(')[0]);
            if (n.StartsWith("decimal")) { st.Prec = t.Prec; st.Scale = t.Scale; }
            if (st.IsString) st.Len = -1;
            return st;
        }

        static object Coerce(SqlType t, object v)
        {
            // A value that does not convert keeps its raw form instead of raising the conversion
            // error SQL Server gives.
            try { return t.Convert(v); } catch { return v; }
        }

        static readonly Dictionary<string, IList<ProcedureParameter>> declCache = new Dictionary<string, IList<ProcedureParameter>>();
        static IList<ProcedureParameter> ParseParamDecl(string decl)
        {
            if (string.IsNullOrWhiteSpace(decl)) return new List<ProcedureParameter>();
            lock (declCache)
                if (declCache.TryGetValue(decl, out var c)) return c;
            var s = Parse("CREATE PROCEDURE ss_p " + decl + " AS RETURN");
            var ps = ((ProcedureStatementBody)s.Batches[0].Statements[0]).Parameters;
            lock (declCache) declCache[decl] = ps;
            return ps;
        }
    }
}
