// DDL: tables, views, indexes, procedures (kept as T-SQL), functions (made into PostgreSQL functions).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    partial class Session
    {
        static string SourceText(TSqlFragment f)
        {
            var sb = new StringBuilder();
            for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text);
            return sb.ToString();
        }

        void RunDdl(TSqlStatement s)
        {
            var tr = Begin();
            switch (s)
            {
                case CreateTableStatement ct:
                    {
                        var name = ct.SchemaObjectName.BaseIdentifier.Value;
                        PgNonQuery(tr.CreateTable(ct));
                        if (name.StartsWith("#")) { SaveNamesLocal(tr); if (frame.Scoped) frame.Temps.Add(tr.Obj(ct.SchemaObjectName)); }
                        else SaveNames(tr, name);
                        ForgetTables();
                        break;
                    }
                case ViewStatementBody vs:
                    {
                        var q = tr.Select(vs.SelectStatement, false);
                        var name = tr.Obj(vs.SchemaObjectName);
                        var cols = vs.Columns.Count > 0 ? " (" + string.Join(", ", vs.Columns.Select(Translator.Id)) + ")" : "";
                        if (vs.Columns.Count > 0) tr.Names.Clear();
                        foreach (var c in vs.Columns) tr.Names.Add(new KeyValuePair<string, string>(c.Value.ToLowerInvariant(), c.Value));
                        if (s is CreateViewStatement) PgNonQuery("CREATE VIEW " + name + cols + " AS " + q);
                        else
                        {
                            try { PgNonQuery("CREATE OR REPLACE VIEW " + name + cols + " AS " + q); }
                            catch (PostgresException) { PgNonQuery("DROP VIEW IF EXISTS " + name); PgNonQuery("CREATE VIEW " + name + cols + " AS " + q); }
                        }
                        SaveNames(tr, vs.SchemaObjectName.BaseIdentifier.Value);
                        break;
                    }
                case ProcedureStatementBody ps:
                    {
                        var n = ps.ProcedureReference.Name;
                        var pdb = (n.DatabaseIdentifier?.Value ?? Db).ToLowerInvariant();
                        var pname = n.BaseIdentifier.Value.ToLowerInvariant();
                        var body = SourceText(ps);
                        if (s is CreateProcedureStatement && LoadProc(pdb, pname) != null)
                            throw new SqlError(2714, "There is already an object named '" + n.BaseIdentifier.Value + "' in the database.");
                        Begin();
                        sp.Add(new NpgsqlParameter { Value = pdb }); sp.Add(new NpgsqlParameter { Value = pname }); sp.Add(new NpgsqlParameter { Value = body });
                        PgNonQuery("INSERT INTO public.ss_procs (db, name, body) VALUES ($1, $2, $3) ON CONFLICT (db, name) DO UPDATE SET body = excluded.body");
                        // keep result column spellings of the procedure's selects
                        var nf = new NameCollector(); ps.Accept(nf);
                        tr.Names.AddRange(nf.Names);
                        SaveNames(tr);
                        break;
                    }
                case FunctionStatementBody fs:
                    {
                        var sql = new FuncGen(this, fs).Generate();
                        PgNonQuery(sql);
                        ForgetFuncs();
                        break;
                    }
                case CreateIndexStatement ci:
                    {
                        var cols = string.Join(", ", ci.Columns.Select(c => Translator.Id(c.Column.MultiPartIdentifier.Identifiers.Last()) + (c.SortOrder == SortOrder.Descending ? " DESC" : "")));
                        // The T-SQL index name is not used and PostgreSQL generates one, so later
                        // statements that name the index cannot reach it.
                        var sql = "CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX ON " + tr.Obj(ci.OnName) + " (" + cols + ")";
                        if (ci.IncludeColumns.Count > 0) sql += " INCLUDE (" + string.Join(", ", ci.IncludeColumns.Select(c => Translator.Id(c.MultiPartIdentifier.Identifiers.Last()))) + ")";
                        if (ci.FilterPredicate != null) sql += " WHERE " + tr.B(ci.FilterPredicate);
                        PgNonQuery(sql);
                        break;
                    }
                case DropTableStatement dt:
                    foreach (var o in dt.Objects)
                    {
                        var name = tr.Obj(o);
                        PgNonQuery("DROP TABLE " + (dt.IsIfExists ? "IF EXISTS " : "") + name);
                        frame.Temps.Remove(name);
                    }
                    ForgetTables();
                    break;
                case DropViewStatement dv:
                    foreach (var o in dv.Objects) PgNonQuery("DROP VIEW " + (dv.IsIfExists ? "IF EXISTS " : "") + tr.Obj(o));
                    break;
                case DropProcedureStatement dp:
                    foreach (var o in dp.Objects)
                    {
                        Begin();
                        sp.Add(new NpgsqlParameter { Value = (o.DatabaseIdentifier?.Value ?? Db).ToLowerInvariant() }); sp.Add(new NpgsqlParameter { Value = o.BaseIdentifier.Value.ToLowerInvariant() });
                        if (PgNonQuery("DELETE FROM public.ss_procs WHERE db = $1 AND name = $2") == 0 && !dp.IsIfExists)
                            throw new SqlError(3701, "Cannot drop the procedure '" + o.BaseIdentifier.Value + "', because it does not exist or you do not have permission.", 11);
                    }
                    break;
                case DropFunctionStatement df:
                    foreach (var o in df.Objects) PgNonQuery("DROP FUNCTION " + (df.IsIfExists ? "IF EXISTS " : "") + tr.FuncName(o, out _));
                    ForgetFuncs();
                    break;
                // A DROP INDEX is accepted and does nothing, so the index stays in place. SQL
                // Server removes the named index.
                case DropIndexStatement _: break; // indexes are unnamed here
                case AlterTableAddTableElementStatement at:
                    {
                        var t = tr.Obj(at.SchemaObjectName);
                        var extra = new List<string>();
                        foreach (var c in at.Definition.ColumnDefinitions) PgNonQuery("ALTER TABLE " + t + " ADD COLUMN " + tr.ColumnDef(c, extra));
                        foreach (var k in at.Definition.TableConstraints)
                        {
                            if (k is DefaultConstraintDefinition d) PgNonQuery("ALTER TABLE " + t + " ALTER COLUMN " + Translator.Id(d.Column) + " SET DEFAULT " + tr.E(d.Expression));
                            else { var x = tr.TableConstraint(k); if (x != null) PgNonQuery("ALTER TABLE " + t + " ADD " + x); }
                        }
                        foreach (var x in extra) PgNonQuery("ALTER TABLE " + t + " ADD " + x);
                        SaveNames(tr, at.SchemaObjectName.BaseIdentifier.Value);
                        ForgetTables();
                        break;
                    }
                case AlterTableAlterColumnStatement ac:
                    {
                        var t = tr.Obj(ac.SchemaObjectName); var c = Translator.Id(ac.ColumnIdentifier);
                        if (ac.DataType != null) { var pt = SqlType.Of(ac.DataType).Pg(); PgNonQuery("ALTER TABLE " + t + " ALTER COLUMN " + c + " TYPE " + pt + " USING " + c + "::" + pt); }
                        if (ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull) PgNonQuery("ALTER TABLE " + t + " ALTER COLUMN " + c + " SET NOT NULL");
                        if (ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.Null) PgNonQuery("ALTER TABLE " + t + " ALTER COLUMN " + c + " DROP NOT NULL");
                        break;
                    }
                case AlterTableDropTableElementStatement ad:
                    // Only column drops are carried out, and with IF EXISTS, so dropping a missing
                    // column succeeds silently and dropped constraints stay. SQL Server raises an
                    // error for a missing column and removes named constraints.
                    foreach (var el in ad.AlterTableDropTableElements)
                        if (el.TableElementType == TableElementType.Column) PgNonQuery("ALTER TABLE " + tr.Obj(ad.SchemaObjectName) + " DROP COLUMN IF EXISTS " + Translator.Id(el.Name));
                    break;
                // These ALTER TABLE forms and ENABLE/DISABLE TRIGGER are accepted and ignored, so
                // constraints and triggers stay as they were. SQL Server would change them.
                case AlterTableConstraintModificationStatement _: case AlterTableSetStatement _: case AlterTableTriggerModificationStatement _: case EnableDisableTriggerStatement _: break;
                // CREATE SCHEMA creates nothing here, unlike SQL Server, where it makes the named
                // schema.
                case CreateSchemaStatement _: break;
                // A database becomes a PostgreSQL schema named by Translator.DbName, not a
                // separate database as in SQL Server.
                case CreateDatabaseStatement cd: PgNonQuery("CREATE SCHEMA " + Translator.DbName(cd.DatabaseName.Value)); break;
                case TriggerStatementBody tb: new FuncGen(this, tb).CreateTrigger(); ForgetFuncs(); break;
                default: throw new TranslateException("statement not supported by the stand-in: " + s.GetType().Name);
            }
            Done(0, 0, false);
        }

        /// <summary>Collects the column aliases that a procedure's queries give (result column spellings).</summary>
        class NameCollector : TSqlFragmentVisitor
        {
            public List<KeyValuePair<string, string>> Names = new List<KeyValuePair<string, string>>();
            public override void Visit(SelectScalarExpression s)
            {
                var a = s.ColumnName?.Value ?? (s.Expression is ColumnReferenceExpression c && c.MultiPartIdentifier != null ? c.MultiPartIdentifier.Identifiers.Last().Value : null);
                if (a != null) Names.Add(new KeyValuePair<string, string>(a.ToLowerInvariant(), a));
            }
            public override void Visit(ColumnDefinition c) { Names.Add(new KeyValuePair<string, string>(c.ColumnIdentifier.Value.ToLowerInvariant(), c.ColumnIdentifier.Value)); }
        }

        /// <summary>Describes a query without running it: column names and PostgreSQL types.</summary>
        List<KeyValuePair<string, string>> Describe(string sql)
        {
            var cols = new List<KeyValuePair<string, string>>();
            using var cmd = new NpgsqlCommand(sql, Pg);
            foreach (var p in sp) cmd.Parameters.Add(p);
            using var r = cmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
            for (int i = 0; i < r.FieldCount; i++) cols.Add(new KeyValuePair<string, string>(r.GetName(i), r.GetDataTypeName(i)));
            cmd.Parameters.Clear();
            return cols;
        }

        /// <summary>T-SQL function or trigger -> PostgreSQL (PL/pgSQL or SQL) function.</summary>
        class FuncGen : ITrContext
        {
            readonly Session S; readonly TSqlStatement F;
            readonly Dictionary<string, SqlType> vars = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
            readonly Dictionary<string, string> tableVars = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            readonly List<string> decls = new List<string>();
            string retVar; List<ColumnDefinition> retCols; bool scalar;
            string db;
            public FuncGen(Session s, TSqlStatement f) { S = s; F = f; }

            public string Db => db;
            public string Var(string name)
            {
                switch (name.ToLowerInvariant())
                {
                    case "@@identity": return "ss_identity()";
                    case "@@rowcount": return "\"@@rowcount\"";
                    // Inside functions and triggers, @@ERROR is always 0 and @@TRANCOUNT always 1.
                    // In SQL Server they report the last statement's error number and the open
                    // transaction count.
                    case "@@error": return "0";
                    case "@@trancount": return "1";
                    case "@@fetch_status": return "\"@@fetch_status\"";
                }
                if (!vars.ContainsKey(name)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
                return Translator.Q(name.ToLowerInvariant());
            }
            public string TableVar(string name)
            {
                if (tableVars.TryGetValue(name, out var t)) return t;
                throw new SqlError(1087, "Must declare the table variable \"" + name + "\".", 15);
            }
            public string[] FuncArgs(string schema, string name) => S.FuncArgs(schema, name);

            string Params(IList<ProcedureParameter> ps)
            {
                return string.Join(", ", ps.Select(p =>
                {
                    var t = SqlType.Of(p.DataType); vars[p.VariableName.Value] = t;
                    return Translator.Q(p.VariableName.Value.ToLowerInvariant()) + " " + t.Pg();
                }));
            }

            public string Generate()
            {
                var fs = (FunctionStatementBody)F;
                db = (fs.Name.DatabaseIdentifier?.Value ?? S.Db).ToLowerInvariant();
                var name = Translator.Q(db) + "." + Translator.Q(fs.Name.BaseIdentifier.Value.ToLowerInvariant());
                var ps = Params(fs.Parameters);
                var path = " SET search_path = " + Translator.Q(db) + ", public, sys";
                var head = (F is CreateFunctionStatement ? "CREATE" : "CREATE OR REPLACE") + " FUNCTION " + name + "(" + ps + ")";
                var tr = new Translator(this);
                switch (fs.ReturnType)
                {
                    case SelectFunctionReturnType sel:
                        {
                            // inline table-valued function: describe the query to learn its columns
                            var body = tr.Select(sel.SelectStatement, false);
                            var probeTr = S.Begin();
                            var probe = new Translator(new ProbeCtx(this, fs.Parameters, S)).Select(sel.SelectStatement, false);
                            var cols = S.Describe(probe);
                            foreach (var kv in tr.Names) S.spellings_Add(kv);
                            var rt = string.Join(", ", cols.Select(c => Translator.Q(c.Key) + " " + c.Value));
                            DropOld(name);
                            return head + " RETURNS TABLE(" + rt + ") LANGUAGE sql STABLE" + path + " AS $ss$ " + body + " $ss$";
                        }
                    case TableValuedFunctionReturnType tv:
                        {
                            retVar = tv.DeclareTableVariableBody.VariableName.Value;
                            retCols = tv.DeclareTableVariableBody.Definition.ColumnDefinitions.ToList();
                            foreach (var c in retCols) S.spellings_Add(new KeyValuePair<string, string>(c.ColumnIdentifier.Value.ToLowerInvariant(), c.ColumnIdentifier.Value));
                            var rt = string.Join(", ", retCols.Select(c => Translator.Id(c.ColumnIdentifier) + " " + SqlType.Of(c.DataType).Pg()));
                            var body = Block(fs.StatementList.Statements);
                            DropOld(name);
                            return head + " RETURNS TABLE(" + rt + ") LANGUAGE plpgsql" + path + " AS $ss$\n#variable_conflict use_column\n" + Declare() + "BEGIN\n" + body + "RETURN;\nEND $ss$";
                        }
                    case ScalarFunctionReturnType sc:
                        {
                            scalar = true;
                            var body = Block(fs.StatementList.Statements);
                            DropOld(name);
                            // A scalar function whose body reaches its end without a RETURN yields
                            // NULL here. SQL Server refuses to create a function whose last
                            // statement is not a RETURN.
                            return head + " RETURNS " + SqlType.Of(sc.DataType).Pg() + " LANGUAGE plpgsql" + path + " AS $ss$\n#variable_conflict use_column\n" + Declare() + "BEGIN\n" + body + "RETURN NULL;\nEND $ss$";
                        }
                }
                throw new TranslateException("function form not supported");
            }

            void DropOld(string name)
            {
                if (F is CreateFunctionStatement) return;
                // CASCADE also drops every object that depends on the old function, such as views
                // that use it. SQL Server's ALTER FUNCTION leaves dependent objects in place.
                try { S.Exec("DROP FUNCTION IF EXISTS " + name + " CASCADE"); } catch { }
            }

            string Declare()
            {
                var all = new List<string> { "\"@@rowcount\" integer := 0;", "\"@@fetch_status\" integer := -1;", "\"_r\" record;" };
                all.AddRange(decls);
                return "DECLARE\n" + string.Join("\n", all) + "\n";
            }

            string Block(IList<TSqlStatement> list) => string.Concat(list.Select(Stmt));

            int tvn;
            string Stmt(TSqlStatement s)
            {
                var tr = new Translator(this);
                switch (s)
                {
                    case DeclareVariableStatement dv:
                        {
                            var sb = new StringBuilder();
                            foreach (var d in dv.Declarations)
                            {
                                var t = SqlType.Of(d.DataType);
                                vars[d.VariableName.Value] = t;
                                decls.Add(Translator.Q(d.VariableName.Value.ToLowerInvariant()) + " " + t.Pg() + ";");
                                if (d.Value != null) sb.Append(Translator.Q(d.VariableName.Value.ToLowerInvariant()) + " := (" + tr.E(d.Value) + ");\n");
                            }
                            return sb.ToString();
                        }
                    case DeclareTableVariableStatement dt:
                        {
                            var tn = "\"@" + dt.Body.VariableName.Value.TrimStart('@').ToLowerInvariant() + "_f" + (++tvn) + "\"";
                            tableVars[dt.Body.VariableName.Value] = tn;
                            var extra = new List<string>();
                            var cols = dt.Body.Definition.ColumnDefinitions.Select(c => tr.ColumnDef(c, extra)).ToList();
                            return "DROP TABLE IF EXISTS " + tn + ";\nCREATE TEMP TABLE " + tn + " (" + string.Join(", ", cols) + ");\n";
                        }
                    case SetVariableStatement sv:
                        {
                            var v = Var(sv.Variable.Name);
                            var e = "(" + tr.E(sv.Expression) + ")";
                            var t = vars[sv.Variable.Name];
                            switch (sv.AssignmentKind)
                            {
                                case AssignmentKind.AddEquals: e = t.IsString ? v + " || " + e : v + " + " + e; break;
                                case AssignmentKind.SubtractEquals: e = v + " - " + e; break;
                                case AssignmentKind.MultiplyEquals: e = v + " * " + e; break;
                                case AssignmentKind.DivideEquals: e = v + " / " + e; break;
                            }
                            return v + " := " + e + ";\n";
                        }
                    case SelectStatement sel when sel.QueryExpression is QuerySpecification qs && qs.SelectElements.Any(x => x is SelectSetVariable):
                        {
                            var q = tr.Select(sel, false);
                            var sb = new StringBuilder("\"@@rowcount\" := 0;\nFOR \"_r\" IN " + q + " LOOP\n");
                            int i = 0;
                            foreach (SelectSetVariable x in qs.SelectElements)
                                sb.Append(Var(x.Variable.Name) + " := \"_r\".\"_c" + (i++) + "\";\n");
                            sb.Append("\"@@rowcount\" := \"@@rowcount\" + 1;\nEND LOOP;\n");
                            return sb.ToString();
                        }
                    case IfStatement ifs:
                        return "IF " + tr.B(ifs.Predicate) + " THEN\n" + Stmt(ifs.ThenStatement) + (ifs.ElseStatement != null ? "ELSE\n" + Stmt(ifs.ElseStatement) : "") + "END IF;\n";
                    case WhileStatement ws: return "WHILE " + tr.B(ws.Predicate) + " LOOP\n" + Stmt(ws.Statement) + "END LOOP;\n";
                    case BeginEndBlockStatement be: return Block(be.StatementList.Statements);
                    case BreakStatement _: return "EXIT;\n";
                    case ContinueStatement _: return "CONTINUE;\n";
                    case ReturnStatement rs:
                        if (scalar) return "RETURN (" + tr.E(rs.Expression) + ");\n";
                        return "RETURN;\n";
                    case InsertStatement ins when ins.InsertSpecification.Target is VariableTableReference vt && retVar != null && vt.Variable.Name.Equals(retVar, StringComparison.OrdinalIgnoreCase):
                        {
                            var sp0 = ins.InsertSpecification;
                            var names = sp0.Columns.Count > 0 ? sp0.Columns.Select(c => c.MultiPartIdentifier.Identifiers.Last().Value).ToList() : retCols.Select(c => c.ColumnIdentifier.Value).ToList();
                            string Pick(Func<int, string> valueAt)
                            {
                                return string.Join(", ", retCols.Select(c =>
                                {
                                    int k = names.FindIndex(n => n.Equals(c.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase));
                                    return "(" + (k < 0 ? "NULL" : valueAt(k)) + ")::" + SqlType.Of(c.DataType).Pg();
                                }));
                            }
                            switch (sp0.InsertSource)
                            {
                                case ValuesInsertSource v:
                                    return string.Concat(v.RowValues.Select(r => "RETURN QUERY SELECT " + Pick(k => tr.E(r.ColumnValues[k])) + ";\n"));
                                case SelectInsertSource si:
                                    return "RETURN QUERY SELECT " + Pick(k => "\"_q\".\"_c" + k + "\"") + " FROM (" + tr.Query(si.Select, false) + ") AS \"_q\"(" + string.Join(", ", names.Select((n, k) => "\"_c" + k + "\"")) + ");\n";
                            }
                            throw new TranslateException("INSERT form not supported in a function");
                        }
                    case InsertStatement ins: return tr.Insert(ins) + ";\nGET DIAGNOSTICS \"@@rowcount\" = ROW_COUNT;\n";
                    case UpdateStatement up: return tr.Update(up) + ";\nGET DIAGNOSTICS \"@@rowcount\" = ROW_COUNT;\n";
                    case DeleteStatement del: return tr.Delete(del) + ";\nGET DIAGNOSTICS \"@@rowcount\" = ROW_COUNT;\n";
                    // SET statements such as SET NOCOUNT ON become nothing inside a function or
                    // trigger. In SQL Server they change the session's options from that point on.
                    case PredicateSetStatement _: return "";
                    // RAISERROR always aborts with an exception carrying only its message,
                    // whatever its severity and substitution arguments. In SQL Server a severity
                    // of 10 or below only sends a message, and execution goes on.
                    case RaiseErrorStatement re: return "RAISE EXCEPTION '%', " + tr.E(re.FirstParameter) + ";\n";
                    // A THROW with no arguments raises the text 'error' here. In SQL Server it
                    // rethrows the error caught by the enclosing CATCH block.
                    case ThrowStatement th: return "RAISE EXCEPTION '%', " + (th.Message != null ? tr.E(th.Message) : "'error'") + ";\n";
                    case TryCatchStatement tc: return "BEGIN\n" + Block(tc.TryStatements.Statements) + "EXCEPTION WHEN others THEN\n" + Block(tc.CatchStatements.Statements) + "END;\n";
                }
                throw new TranslateException("statement not supported in a function: " + s.GetType().Name);
            }

            // ---------------- triggers: AFTER ... FOR EACH STATEMENT with transition tables named inserted/deleted
            public void CreateTrigger()
            {
                var tb = (TriggerStatementBody)F;
                var tn = tb.TriggerObject.Name;
                db = (tn.DatabaseIdentifier?.Value ?? S.Db).ToLowerInvariant();
                var tr0 = new Translator(this);
                var table = tr0.Obj(tn);
                var fname = Translator.Q(db) + "." + Translator.Q("trg_" + tb.Name.BaseIdentifier.Value.ToLowerInvariant());
                var body = Block(tb.StatementList.Statements);
                S.Exec("CREATE OR REPLACE FUNCTION " + fname + "() RETURNS trigger LANGUAGE plpgsql SET search_path = " + Translator.Q(db) + ", public, sys AS $ss$\n#variable_conflict use_column\n" + Declare() + "BEGIN\n" + body + "RETURN NULL;\nEND $ss$");
                var tname = Translator.Q(tb.Name.BaseIdentifier.Value.ToLowerInvariant());
                foreach (var a in tb.TriggerActions)
                {
                    var ev = a.TriggerActionType == TriggerActionType.Insert ? "INSERT" : a.TriggerActionType == TriggerActionType.Update ? "UPDATE" : "DELETE";
                    var refs = ev == "INSERT" ? "REFERENCING NEW TABLE AS inserted" : ev == "DELETE" ? "REFERENCING OLD TABLE AS deleted" : "REFERENCING NEW TABLE AS inserted OLD TABLE AS deleted";
                    var trgName = Translator.Q(tb.Name.BaseIdentifier.Value.ToLowerInvariant() + "_" + ev.ToLowerInvariant());
                    S.Exec("DROP TRIGGER IF EXISTS " + trgName + " ON " + table);
                    // Every trigger is made AFTER ... FOR EACH STATEMENT whatever its T-SQL form.
                    // An INSTEAD OF trigger therefore runs after the change has been made, where
                    // SQL Server runs it in place of the change.
                    S.Exec("CREATE TRIGGER " + trgName + " AFTER " + ev + " ON " + table + " " + refs + " FOR EACH STATEMENT EXECUTE FUNCTION " + fname + "()");
                }
            }
        }

        /// <summary>Context for describing an inline function's query: parameters become typed NULL placeholders.</summary>
        class ProbeCtx : ITrContext
        {
            readonly ITrContext inner; readonly IList<ProcedureParameter> ps; readonly Session S;
            public ProbeCtx(ITrContext inner, IList<ProcedureParameter> ps, Session s) { this.inner = inner; this.ps = ps; S = s; }
            public string Db => inner.Db;
            public string Var(string name)
            {
                var p = ps.FirstOrDefault(x => x.VariableName.Value.Equals(name, StringComparison.OrdinalIgnoreCase));
                if (p == null) return inner.Var(name);
                return "NULL::" + SqlType.Of(p.DataType).Pg();
            }
            public string TableVar(string name) => inner.TableVar(name);
            public string[] FuncArgs(string schema, string name) => inner.FuncArgs(schema, name);
        }

        void spellings_Add(KeyValuePair<string, string> kv)
        {
            var t = new Translator(this); t.Names.Add(kv); SaveNames(t);
        }
    }
}
