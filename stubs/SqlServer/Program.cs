// SQL Server stand-in. Stands in for Microsoft SQL Server, which BraveRel reaches through System.Data.SqlClient
// (TDS on 127.0.0.1:1433). It answers the TDS protocol (PRELOGIN without encryption, LOGIN7, SQL batches, RPC:
// sp_executesql and stored procedures, transaction manager requests) and runs the T-SQL on PostgreSQL: one PostgreSQL
// database `braverel`, one schema per SQL Server database. Queries are parsed with ScriptDom and translated
// (Translator.cs); procedures keep their T-SQL and are interpreted statement by statement (Interp.cs); functions,
// views and tables become PostgreSQL objects (Ddl.cs); pgsupport.sql gives PostgreSQL the T-SQL built-ins.
//   SqlServer serve [port]            listen for TDS (default 127.0.0.1:1433)
//   SqlServer load <database> <file>  run a T-SQL script (GO-separated batches) in <database>, creating it if absent
//   SqlServer exec <database> <sql>   run T-SQL and print the results (for trying things out)
// PostgreSQL connection: environment SS_PG (default Host=127.0.0.1;Username=braverel;Password=braverel;Database=braverel).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    static class Program
    {
        public static string PgConn = Environment.GetEnvironmentVariable("SS_PG") ?? "Host=127.0.0.1;Port=5432;Username=braverel;Password=braverel;Database=braverel;Maximum Pool Size=400;Timeout=30;Command Timeout=300;Include Error Detail=true";
        static readonly bool trace = Environment.GetEnvironmentVariable("SS_TRACE") == "1";
        static readonly object logLock = new object();
        public static void Log(string s) { lock (logLock) Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s); }
        public static void Trace(string kind, string s) { if (trace) Log(kind + ": " + s); }

        static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            TdsType.Gbk = Encoding.GetEncoding(936);
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", false);
            var cmd = args.Length > 0 ? args[0] : "serve";
            try
            {
                switch (cmd)
                {
                    case "serve": return Serve(args.Length > 1 ? int.Parse(args[1]) : 1433);
                    case "load": return Load(args[1], args.Skip(2).ToArray());
                    case "exec": return ExecPrint(args[1], string.Join(" ", args.Skip(2)));
                    case "check": return Check(args[1], args.Length > 2 ? args[2] : null);
                    case "procs": return CheckProcs(args[1], args.Length > 2 ? args[2] : null);
                }
            }
            catch (Exception ex) { Log(ex.ToString()); return 1; }
            Console.Error.WriteLine("usage: SqlServer serve [port] | load <database> <file.sql>... | exec <database> <sql>");
            return 2;
        }

        static NpgsqlConnection Open()
        {
            var c = new NpgsqlConnection(PgConn);
            Open(c);
            return c;
        }
        /// <summary>Opens (or reopens) a session's PostgreSQL connection.</summary>
        public static void Open(NpgsqlConnection c)
        {
            c.Open();
            if (TimeZoneInfo.Local.Id.Contains('/') || TimeZoneInfo.Local.Id == "UTC")
                try { using var tz = new NpgsqlCommand("SET TimeZone = '" + TimeZoneInfo.Local.Id.Replace("'", "") + "'", c); tz.ExecuteNonQuery(); } catch (PostgresException) { }
        }

        static void Setup()
        {
            using var c = Open();
            using var s = typeof(Program).Assembly.GetManifestResourceStream("pgsupport.sql");
            var sql = new StreamReader(s).ReadToEnd();
            using var lk = new NpgsqlCommand("SELECT pg_advisory_lock(1433)", c); lk.ExecuteNonQuery();
            using var cmd = new NpgsqlCommand(sql, c); cmd.ExecuteNonQuery();
            using var ul = new NpgsqlCommand("SELECT pg_advisory_unlock(1433)", c); ul.ExecuteNonQuery();
        }

        static int Serve(int port)
        {
            Setup();
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            l.Start();
            Log("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                var client = l.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() =>
                {
                    try
                    {
                        using (client)
                        using (var pg = Open())
                            new Session(pg).Run(client.GetStream());
                    }
                    catch (Exception ex) { if (!(ex is IOException)) Log("connection: " + ex); }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>Runs T-SQL script files in a database, batch by batch (split at GO lines), reporting failed batches.</summary>
        static int Load(string database, string[] files)
        {
            Setup();
            using var pg = Open();
            using (var c = new NpgsqlCommand("CREATE SCHEMA IF NOT EXISTS " + Translator.DbName(database) + "; SET synchronous_commit = off", pg)) c.ExecuteNonQuery();
            var s = new Session(pg);
            int failed = 0, total = 0;
            foreach (var file in files)
            {
                var text = File.ReadAllText(file);
                // A repeat count after GO is matched only so that the line splits the text; the
                // batch still runs once, whereas sqlcmd runs it that many times.
                var parts = Regex.Split(text, @"^[ \t]*GO[ \t]*(?:\d+)?[ \t]*(?:--[^\r\n]*)?\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                int line = 1;
                foreach (var part in parts)
                {
                    var startLine = line;
                    line += part.Count(ch => ch == '\n');
                    if (string.IsNullOrWhiteSpace(part)) continue;
                    total++;
                    var err = s.RunScriptBatch(database, part);
                    if (err != null) { failed++; Console.Error.WriteLine(Path.GetFileName(file) + ":" + startLine + ": " + err); }
                }
            }
            s.ResyncIdentities(database);
            Console.Error.WriteLine("loaded " + string.Join(" ", files.Select(Path.GetFileName)) + " into " + database + ": " + total + " batches, " + failed + " failed");
            return failed == 0 ? 0 : 1;
        }

        class DummyCtx : ITrContext
        {
            public int n;
            public string Var(string name) => "$" + (++n);
            public string TableVar(string name) => "\"tv\"";
            public string Db => "x";
            public string[] FuncArgs(string schema, string name) => null;
        }
        /// <summary>Translates (without running) each \u0001-separated T-SQL text of a file; prints what fails.</summary>
        static int Check(string file, string path)
        {
            int parsed = 0, unparsed = 0, failed = 0, pgfailed = 0;
            NpgsqlConnection pg = null;
            if (path != null)
            {
                pg = Open();
                using var sc = new NpgsqlCommand("SET search_path = " + path + ", public, sys", pg); sc.ExecuteNonQuery();
            }
            foreach (var chunk in File.ReadAllText(file).Split('\u0001'))
            {
                var p = new Microsoft.SqlServer.TransactSql.ScriptDom.TSql160Parser(true);
                var frag = p.Parse(new StringReader(chunk), out var errs);
                if (errs.Count > 0) { unparsed++; continue; }
                parsed++;
                foreach (var b in ((Microsoft.SqlServer.TransactSql.ScriptDom.TSqlScript)frag).Batches)
                    foreach (var st in b.Statements)
                    {
                        var ctx = new DummyCtx();
                        var tr = new Translator(ctx);
                        try
                        {
                            string pgsql = null;
                            switch (st)
                            {
                                case Microsoft.SqlServer.TransactSql.ScriptDom.SelectStatement s: pgsql = tr.Select(s, true); break;
                                case Microsoft.SqlServer.TransactSql.ScriptDom.InsertStatement s: pgsql = tr.Insert(s); break;
                                case Microsoft.SqlServer.TransactSql.ScriptDom.UpdateStatement s: pgsql = tr.Update(s); break;
                                case Microsoft.SqlServer.TransactSql.ScriptDom.DeleteStatement s: pgsql = tr.Delete(s); break;
                                case Microsoft.SqlServer.TransactSql.ScriptDom.MergeStatement s: pgsql = tr.Merge(s); break;
                            }
                            if (pgsql != null) Show(chunk, pgsql);
                            if (pgsql != null && pg != null)
                            {
                                using var ec = new NpgsqlCommand("EXPLAIN " + pgsql, pg);
                                for (int k = 0; k < ctx.n; k++) ec.Parameters.Add(new NpgsqlParameter { NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Unknown, Value = DBNull.Value });
                                try { ec.ExecuteNonQuery(); }
                                catch (PostgresException pe) { pgfailed++; Console.WriteLine("PGFAIL " + pe.SqlState + " " + pe.MessageText + " :: " + chunk.Replace("\n", " ").Trim() + "\n   => " + pgsql); }
                            }
                        }
                        catch (Exception ex) { failed++; Console.WriteLine("FAIL " + ex.Message + " :: " + chunk.Replace("\n", " ").Trim()); }
                    }
            }
            Console.WriteLine("parsed " + parsed + ", unparsable " + unparsed + ", failed " + failed + ", pg failed " + pgfailed);
            return 0;
        }

        static void Show(string t, string pg) { if (Environment.GetEnvironmentVariable("SS_SHOW") == "1") Console.WriteLine("TSQL: " + t.Replace("\n", " ").Trim() + "\nPG:   " + pg + "\n"); }
        /// <summary>Calls every stored procedure of a database with NULL arguments inside a rolled-back transaction; prints failures.</summary>
        static int CheckProcs(string database, string only)
        {
            Setup();
            using var pg = Open();
            var names = new System.Collections.Generic.List<string>();
            using (var c = new NpgsqlCommand("SELECT name FROM public.ss_procs WHERE db = $1 ORDER BY name", pg))
            {
                c.Parameters.Add(new NpgsqlParameter { Value = database.ToLowerInvariant() });
                using var r = c.ExecuteReader(); while (r.Read()) names.Add(r.GetString(0));
            }
            int bad = 0;
            foreach (var n in names)
            {
                if (only != null && !n.Equals(only, StringComparison.OrdinalIgnoreCase)) continue;
                var s = new Session(pg);
                var err = s.CallForCheck(database, n);
                if (err != null) { bad++; Console.WriteLine("FAIL " + n + ": " + err); }
            }
            Console.WriteLine(names.Count + " procedures, " + bad + " failed");
            return 0;
        }

        static int ExecPrint(string database, string sql)
        {
            Setup();
            using var pg = Open();
            var s = new Session(pg);
            var (err, results) = s.RunCapture(database, sql);
            foreach (var rs in results)
            {
                Console.WriteLine(string.Join(" | ", rs.Names.Select((n, i) => n + ":" + rs.Types[i].SqlName() + (rs.Types[i].Identity ? " identity" : ""))));
                foreach (var row in rs.Rows) Console.WriteLine(string.Join(" | ", row.Select(v => v == null ? "NULL" : TdsType.ToStr(v))));
                Console.WriteLine("(" + rs.Rows.Count + " rows)");
            }
            if (err != null) { Console.Error.WriteLine(err); return 1; }
            return 0;
        }
    }

    partial class Session
    {
        /// <summary>Runs one batch of a script in a database (as sqlcmd would); returns the error text or null.</summary>
        public string RunScriptBatch(string database, string sql)
        {
            db = loginDb = database; SetPath(database);
            w.Clear();
            frame = new Frame { Db = database, Sql = sql };
            errors.Clear();
            RunText(sql, frame);
            return errors.Count > 0 ? string.Join("; ", errors) : null;
        }
        public (string, System.Collections.Generic.List<ResultSet>) RunCapture(string database, string sql)
        {
            db = loginDb = database; SetPath(database);
            capture = new System.Collections.Generic.List<ResultSet>();
            errors.Clear();
            RunText(sql, new Frame { Db = database, Sql = sql });
            var r = capture; capture = null;
            return (errors.Count > 0 ? string.Join("; ", errors) : null, r);
        }
        public string CallForCheck(string database, string proc)
        {
            db = loginDb = database; SetPath(database);
            capture = new System.Collections.Generic.List<ResultSet>();
            errors.Clear();
            try
            {
                TxBegin();
                frame = new Frame { Db = database };
                var p = LoadProc(database.ToLowerInvariant(), proc);
                object Guess(Microsoft.SqlServer.TransactSql.ScriptDom.ProcedureParameter x)
                {
                    var t = SqlType.Of(x.DataType); var n = x.VariableName.Value.ToLowerInvariant();
                    if (t.Name == "uniqueidentifier") return Guid.Parse("00000000-0000-0000-0000-000000000001");
                    if (t.IsString) return n.EndsWith("id") || n.EndsWith("ids") ? "00000000-0000-0000-0000-000000000001" : n.Contains("where") ? "1=1" : n.Contains("order") ? null : "x";
                    if (t.IsInt) return n.Contains("size") ? 10 : 1;
                    if (t.IsDate) return DateTime.Now;
                    if (t.Name == "bit") return false;
                    if (t.Name == "decimal" || t.Name == "numeric" || t.Name == "money") return 1m;
                    return null;
                }
                var args = p.Parameters.Select(x => new ExecArg { Name = x.VariableName.Value, Value = Guess(x), Output = x.Modifier == Microsoft.SqlServer.TransactSql.ScriptDom.ParameterModifier.Output }).ToList();
                CallProc(proc, args, out _);
            }
            catch (Exception ex) { errors.Add(ex.Message); }
            finally { try { if (tranCount > 0) TxRollback(); } catch { } capture = null; }
            return errors.Count > 0 ? string.Join("; ", errors) : null;
        }
        public void ResyncIdentities(string database)
        {
            using var c = new NpgsqlCommand("SELECT public.ss_resync_identity(c.oid) FROM pg_class c WHERE c.relnamespace = to_regnamespace($1) AND c.relkind = 'r'", Pg);
            c.Parameters.Add(new NpgsqlParameter { Value = database.ToLowerInvariant() });
            c.ExecuteNonQuery();
        }
        readonly System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
    }
}
