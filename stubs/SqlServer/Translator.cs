// T-SQL (ScriptDom tree) -> PostgreSQL SQL text. Identifiers become quoted lower-case names; each SQL Server
// database is a PostgreSQL schema (unqualified names resolve through search_path = the current database).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>What the translator asks of whoever runs the SQL.</summary>
    interface ITrContext
    {
        string Var(string name);           // a variable (@x, @@rowcount, ...) as SQL text
        string TableVar(string name);       // a table variable (@t) as a table name
        string Db { get; }                  // current database (schema), lower case
        string[] FuncArgs(string schema, string name); // PostgreSQL argument types of a user function, or null
    }

    class TranslateException : Exception { public TranslateException(string m) : base(m) { } }

    class Translator
    {
        public readonly ITrContext C;
        public readonly List<KeyValuePair<string, string>> Names = new List<KeyValuePair<string, string>>();
        public readonly HashSet<string> TopAliases = new HashSet<string>();
        public Translator(ITrContext c) { C = c; }

        public static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
        public static string Id(Identifier i) => Q(i.Value.ToLowerInvariant());
        public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";
        static string Fail(TSqlFragment f) => throw new TranslateException("not supported here: " + f.GetType().Name);

        public static string DbName(string db) => Q(db.ToLowerInvariant());

        /// <summary>A table (or view, function) name.</summary>
        public string Obj(SchemaObjectName n)
        {
            var b = n.BaseIdentifier.Value;
            if (b.StartsWith("@")) return C.TableVar(b);
            var schema = n.SchemaIdentifier?.Value?.ToLowerInvariant();
            if (schema == "sys" || schema == "information_schema") return Q(schema) + "." + Q(b.ToLowerInvariant());
            var db = n.DatabaseIdentifier?.Value;
            if (db != null && !db.Equals("tempdb", StringComparison.OrdinalIgnoreCase) && !db.Equals(C.Db, StringComparison.OrdinalIgnoreCase))
                return DbName(db) + "." + Q(b.ToLowerInvariant());
            return Q(b.ToLowerInvariant());
        }
        public string FuncName(SchemaObjectName n, out string schema)
        {
            schema = (n.DatabaseIdentifier?.Value ?? C.Db).ToLowerInvariant();
            return Q(schema) + "." + Q(n.BaseIdentifier.Value.ToLowerInvariant());
        }

        // ---------------- types
        public static string PgType(DataTypeReference dt, bool inCast = false) => SqlType.Of(dt, inCast).Pg(inCast);

        // ---------------- queries
        class Scope { public Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase); }
        Scope scope;

        public string Select(SelectStatement s, bool top)
        {
            var sb = new StringBuilder();
            sb.Append(Ctes(s.WithCtesAndXmlNamespaces));
            sb.Append(Query(s.QueryExpression, top));
            return sb.ToString();
        }
        public string Ctes(WithCtesAndXmlNamespaces w)
        {
            if (w == null || w.CommonTableExpressions.Count == 0) return "";
            bool rec = false;
            var parts = new List<string>();
            foreach (var c in w.CommonTableExpressions)
            {
                var name = c.ExpressionName.Value;
                var v = new TableNameFinder(); c.QueryExpression.Accept(v);
                if (v.Names.Contains(name.ToLowerInvariant())) rec = true;
                parts.Add(Id(c.ExpressionName) + (c.Columns.Count > 0 ? "(" + string.Join(", ", c.Columns.Select(Id)) + ")" : "") + " AS (" + Query(c.QueryExpression, false) + ")");
            }
            return "WITH " + (rec ? "RECURSIVE " : "") + string.Join(", ", parts) + " ";
        }
        class TableNameFinder : TSqlFragmentVisitor
        {
            public HashSet<string> Names = new HashSet<string>();
            public override void Visit(NamedTableReference n) { Names.Add(n.SchemaObject.BaseIdentifier.Value.ToLowerInvariant()); }
        }

        public string Query(QueryExpression q, bool top)
        {
            switch (q)
            {
                case QuerySpecification qs: return Spec(qs, top);
                case QueryParenthesisExpression p:
                    {
                        var inner = Query(p.QueryExpression, top);
                        var tail = OrderOffset(p, top);
                        return tail.Length == 0 ? "(" + inner + ")" : "(" + inner + ")" + tail;
                    }
                case BinaryQueryExpression b:
                    {
                        var saved = scope;
                        var first = Branch(b.FirstQueryExpression, top);
                        var firstScope = lastScope;
                        var second = Branch(b.SecondQueryExpression, false);
                        scope = firstScope;
                        var op = b.BinaryQueryExpressionType == BinaryQueryExpressionType.Union ? "UNION" : b.BinaryQueryExpressionType == BinaryQueryExpressionType.Except ? "EXCEPT" : "INTERSECT";
                        var r = first + " " + op + (b.All ? " ALL " : " ") + second + OrderOffset(b, top);
                        scope = saved;
                        return r;
                    }
            }
            return Fail(q);
        }
        string Branch(QueryExpression q, bool top)
        {
            var s = Query(q, top);
            if (q is QuerySpecification qs && (qs.TopRowFilter != null || qs.OrderByClause != null || qs.OffsetClause != null)) return "(" + s + ")";
            return s;
        }
        string OrderOffset(QueryExpression q, bool top, TopRowFilter topFilter = null)
        {
            var sb = new StringBuilder();
            if (q.OrderByClause != null) sb.Append(" ORDER BY ").Append(OrderBy(q.OrderByClause, true));
            if (q.OffsetClause != null)
            {
                sb.Append(" OFFSET ").Append(E(q.OffsetClause.OffsetExpression)).Append(" ROWS");
                if (q.OffsetClause.FetchExpression != null) sb.Append(" FETCH NEXT ").Append(E(q.OffsetClause.FetchExpression)).Append(" ROWS ONLY");
            }
            else if (topFilter != null && !topFilter.Percent)
            {
                // TOP ... PERCENT adds no limit here, so every row comes back, whereas SQL Server
                // returns only that share of the rows.
                if (topFilter.WithTies && q.OrderByClause != null) sb.Append(" FETCH FIRST (").Append(E(topFilter.Expression)).Append(") ROWS WITH TIES");
                else sb.Append(" LIMIT ").Append(E(topFilter.Expression));
            }
            return sb.ToString();
        }
        public string OrderBy(OrderByClause o, bool useAliases)
        {
            return string.Join(", ", o.OrderByElements.Select(e =>
            {
                string x = null;
                if (useAliases && scope != null && e.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier?.Count == 1 && scope.Aliases.TryGetValue(cr.MultiPartIdentifier[0].Value, out var a)) x = a;
                else if (e.Expression is IntegerLiteral) x = e.Expression is IntegerLiteral il ? il.Value : null;
                x = x ?? E(e.Expression);
                return x + (e.SortOrder == SortOrder.Descending ? " DESC NULLS LAST" : " NULLS FIRST");
            }));
        }

        int noname, setvar;
        public const string NoName = "_ss_noname_";
        string Spec(QuerySpecification q, bool top)
        {
            var saved = scope;
            scope = new Scope();
            try
            {
                // FOR XML PATH('') string concatenation
                if (q.ForClause is XmlForClause xf) return ForXmlPath(q, xf);
                var sb = new StringBuilder("SELECT ");
                if (q.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
                var els = new List<string>();
                if (CustomSelect != null) { els = CustomSelect; CustomSelect = null; }
                else foreach (var el in q.SelectElements) els.Add(SelectElement(el, top));
                sb.Append(string.Join(", ", els));
                if (q.FromClause != null) sb.Append(" FROM ").Append(From(q.FromClause));
                if (q.WhereClause != null) sb.Append(" WHERE ").Append(B(q.WhereClause.SearchCondition));
                if (q.GroupByClause != null)
                {
                    sb.Append(" GROUP BY ").Append(string.Join(", ", q.GroupByClause.GroupingSpecifications.Select(g =>
                        g is ExpressionGroupingSpecification eg ? E(eg.Expression) : Fail(g))));
                }
                if (q.HavingClause != null) sb.Append(" HAVING ").Append(B(q.HavingClause.SearchCondition));
                sb.Append(OrderOffset(q, top, q.TopRowFilter));
                return sb.ToString();
            }
            finally { lastScope = scope; scope = saved; }
        }
        Scope lastScope;
        string SelectElement(SelectElement el, bool top)
        {
            switch (el)
            {
                case SelectStarExpression st:
                    return st.Qualifier == null ? "*" : ColName(st.Qualifier, st.Qualifier.Count) + ".*";
                case SelectScalarExpression ss:
                    {
                        var e = E(ss.Expression);
                        string alias = ss.ColumnName?.Value;
                        if (alias == null && ss.Expression is ColumnReferenceExpression cr && cr.ColumnType == ColumnType.Regular)
                            alias = cr.MultiPartIdentifier.Identifiers.Last().Value;
                        if (alias == null)
                        {
                            if (!top) return e;
                            var nn = Q(NoName + (noname++));
                            return e + " AS " + nn;
                        }
                        Names.Add(new KeyValuePair<string, string>(alias.ToLowerInvariant(), alias));
                        var emitted = top ? Q(alias) : Q(alias.ToLowerInvariant());
                        if (top) TopAliases.Add(alias);
                        if (scope != null && !scope.Aliases.ContainsKey(alias)) scope.Aliases[alias] = emitted;
                        return e + " AS " + emitted;
                    }
                case SelectSetVariable sv:
                    return E(sv.Expression) + " AS \"_c" + (setvar++) + "\"";
            }
            return Fail(el);
        }

        string ForXmlPath(QuerySpecification q, XmlForClause xf)
        {
            var path = xf.Options.FirstOrDefault(o => o.OptionKind == XmlForClauseOptions.Path);
            if (path == null) throw new TranslateException("FOR XML other than PATH is not supported");
            var row = path.Value?.Value ?? "row";
            var parts = new List<string>();
            foreach (var el in q.SelectElements)
            {
                if (!(el is SelectScalarExpression ss)) return Fail(el);
                // Values are joined as plain text without the entity escaping of &, < and > that
                // SQL Server applies in FOR XML PATH.
                var v = "COALESCE((" + E(ss.Expression) + ")::text, '')";
                var name = ss.ColumnName?.Value;
                if (name == null && ss.Expression is ColumnReferenceExpression cr) name = cr.MultiPartIdentifier.Identifiers.Last().Value;
                if (name != null && name != "text()" && name != "data()" && name != "*") v = "'<" + name + ">' || " + v + " || '</" + name + ">'";
                parts.Add(v);
            }
            var item = string.Join(" || ", parts);
            if (row.Length > 0) item = "'<" + row + ">' || " + item + " || '</" + row + ">'";
            var sb = new StringBuilder("SELECT string_agg(" + item + ", ''");
            if (q.OrderByClause != null) sb.Append(" ORDER BY ").Append(OrderBy(q.OrderByClause, false));
            sb.Append(")");
            if (q.FromClause != null) sb.Append(" FROM ").Append(From(q.FromClause));
            if (q.WhereClause != null) sb.Append(" WHERE ").Append(B(q.WhereClause.SearchCondition));
            if (q.GroupByClause != null) sb.Append(" GROUP BY ").Append(string.Join(", ", q.GroupByClause.GroupingSpecifications.Select(g => g is ExpressionGroupingSpecification eg ? E(eg.Expression) : Fail(g))));
            if (q.HavingClause != null) sb.Append(" HAVING ").Append(B(q.HavingClause.SearchCondition));
            return sb.ToString();
        }

        public string From(FromClause f) => string.Join(", ", f.TableReferences.Select(T));

        public string T(TableReference t)
        {
            switch (t)
            {
                case NamedTableReference n:
                    return Obj(n.SchemaObject) + (n.Alias != null ? " AS " + Id(n.Alias) : "");
                case QualifiedJoin j:
                    {
                        var kind = j.QualifiedJoinType == QualifiedJoinType.Inner ? "JOIN" : j.QualifiedJoinType == QualifiedJoinType.LeftOuter ? "LEFT JOIN" : j.QualifiedJoinType == QualifiedJoinType.RightOuter ? "RIGHT JOIN" : "FULL JOIN";
                        return T(j.FirstTableReference) + " " + kind + " " + T(j.SecondTableReference) + " ON " + B(j.SearchCondition);
                    }
                case UnqualifiedJoin u:
                    {
                        if (u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin) return T(u.FirstTableReference) + " CROSS JOIN " + T(u.SecondTableReference);
                        var kind = u.UnqualifiedJoinType == UnqualifiedJoinType.CrossApply ? " CROSS JOIN LATERAL " : " LEFT JOIN LATERAL ";
                        return T(u.FirstTableReference) + kind + T(u.SecondTableReference) + (u.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply ? " ON true" : "");
                    }
                case JoinParenthesisTableReference jp: return "(" + T(jp.Join) + ")";
                case QueryDerivedTable d:
                    return "(" + Query(d.QueryExpression, false) + ") AS " + Id(d.Alias) + (d.Columns.Count > 0 ? "(" + string.Join(", ", d.Columns.Select(Id)) + ")" : "");
                case InlineDerivedTable v:
                    return "(VALUES " + string.Join(", ", v.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select(E)) + ")")) + ") AS " + Id(v.Alias) + (v.Columns.Count > 0 ? "(" + string.Join(", ", v.Columns.Select(Id)) + ")" : "");
                case SchemaObjectFunctionTableReference sf:
                    return FuncCall(sf.SchemaObject, sf.Parameters) + (sf.Alias != null ? " AS " + Id(sf.Alias) : " AS " + Id(sf.SchemaObject.BaseIdentifier)) + (sf.Columns.Count > 0 ? "(" + string.Join(", ", sf.Columns.Select(Id)) + ")" : "");
                case VariableTableReference vt:
                    return C.TableVar(vt.Variable.Name) + " AS " + (vt.Alias != null ? Id(vt.Alias) : Q(vt.Variable.Name.ToLowerInvariant()));
                case GlobalFunctionTableReference g when g.Name.Value.Equals("string_split", StringComparison.OrdinalIgnoreCase):
                    return "(SELECT unnest(string_to_array((" + E(g.Parameters[0]) + ")::text, (" + E(g.Parameters[1]) + ")::text)) AS value) AS " + (g.Alias != null ? Id(g.Alias) : "\"string_split\"");
            }
            return Fail(t);
        }

        string FuncCall(SchemaObjectName name, IList<ScalarExpression> args)
        {
            var fn = FuncName(name, out var schema);
            var types = C.FuncArgs(schema, name.BaseIdentifier.Value.ToLowerInvariant());
            var a = new List<string>();
            for (int i = 0; i < args.Count; i++)
            {
                // DEFAULT: the parameter's default (the functions keep no defaults in PostgreSQL; this program's defaults are NULL)
                var e = args[i] is DefaultLiteral ? "NULL" : E(args[i]);
                if (types != null && i < types.Length) e = "(" + e + ")::" + types[i];
                a.Add(e);
            }
            return fn + "(" + string.Join(", ", a) + ")";
        }

        // ---------------- expressions
        public string ColName(MultiPartIdentifier m, int n)
        {
            var ids = m.Identifiers.Take(n).ToList();
            if (ids.Count == 1) return Id(ids[0]);
            if (ids.Count == 2)
            {
                var tn = ids[0].Value;
                if (tn.StartsWith("@")) return C.TableVar(tn) + "." + Id(ids[1]);
                return Id(ids[0]) + "." + Id(ids[1]);
            }
            if (ids.Count == 3) return Id(ids[1]) + "." + Id(ids[2]);
            var db = ids[ids.Count - 4].Value;
            if (db.Equals(C.Db, StringComparison.OrdinalIgnoreCase)) return Id(ids[ids.Count - 2]) + "." + Id(ids[ids.Count - 1]);
            return DbName(db) + "." + Id(ids[ids.Count - 2]) + "." + Id(ids[ids.Count - 1]);
        }

        /// <summary>SQL text to use for particular expression nodes (e.g. column values bound as parameters).</summary>
        public Dictionary<TSqlFragment, string> Override;
        /// <summary>When set, the next query specification uses these select-list items instead of its own.</summary>
        public List<string> CustomSelect;

        public string E(ScalarExpression e)
        {
            if (Override != null && e != null && Override.TryGetValue(e, out var ov)) return ov;
            switch (e)
            {
                case null: return "NULL";
                case ColumnReferenceExpression c:
                    if (c.ColumnType == ColumnType.Wildcard) return c.MultiPartIdentifier == null ? "*" : ColName(c.MultiPartIdentifier, c.MultiPartIdentifier.Count) + ".*";
                    if (c.MultiPartIdentifier == null) return Fail(c);
                    return ColName(c.MultiPartIdentifier, c.MultiPartIdentifier.Count);
                case IntegerLiteral i: return i.Value;
                case NumericLiteral n: return n.Value;
                case RealLiteral r: return r.Value + "::double precision";
                case MoneyLiteral m: return m.Value.TrimStart('$', '¥');
                case StringLiteral s: return Lit(TdsType.MsDot(s.Value));
                case NullLiteral _: return "NULL";
                case DefaultLiteral _: return "DEFAULT";
                case BinaryLiteral b: return "'\\x" + b.Value.Substring(2) + "'::bytea";
                case VariableReference v: return C.Var(v.Name);
                case GlobalVariableExpression g: return Global(g.Name);
                case ParenthesisExpression p: return "(" + E(p.Expression) + ")";
                case UnaryExpression u:
                    return (u.UnaryExpressionType == UnaryExpressionType.Negative ? "-" : u.UnaryExpressionType == UnaryExpressionType.BitwiseNot ? "~" : "+") + E(u.Expression);
                case BinaryExpression b:
                    {
                        string op;
                        switch (b.BinaryExpressionType)
                        {
                            case BinaryExpressionType.Add: op = "+"; break;
                            case BinaryExpressionType.Subtract: op = "-"; break;
                            case BinaryExpressionType.Multiply: op = "*"; break;
                            case BinaryExpressionType.Divide: op = "/"; break;
                            case BinaryExpressionType.Modulo: op = "%"; break;
                            case BinaryExpressionType.BitwiseAnd: op = "&"; break;
                            case BinaryExpressionType.BitwiseOr: op = "|"; break;
                            default: op = "#"; break;
                        }
                        // Whether + concatenates is judged only from the shape of the operands, so
                        // two string columns or variables are still added with +, whereas SQL
                        // Server decides from the operand types.
                        if (op == "+" && (IsStringish(b.FirstExpression) || IsStringish(b.SecondExpression)))
                            return "(" + E(b.FirstExpression) + ")::text || (" + E(b.SecondExpression) + ")::text";
                        return E(b.FirstExpression) + " " + op + " " + E(b.SecondExpression);
                    }
                case FunctionCall f: return Func(f);
                case LeftFunctionCall l: return "left((" + E(l.Parameters[0]) + ")::text, " + E(l.Parameters[1]) + ")";
                case RightFunctionCall r: return "right((" + E(r.Parameters[0]) + ")::text, " + E(r.Parameters[1]) + ")";
                case CastCall c: return Convert(c.DataType, c.Parameter, null);
                case ConvertCall c: return Convert(c.DataType, c.Parameter, c.Style);
                case TryCastCall c: return Convert(c.DataType, c.Parameter, null);
                case TryConvertCall c: return Convert(c.DataType, c.Parameter, c.Style);
                case CoalesceExpression c: return "COALESCE(" + string.Join(", ", c.Expressions.Select(E)) + ")";
                case NullIfExpression n: return "NULLIF(" + E(n.FirstExpression) + ", " + E(n.SecondExpression) + ")";
                case IIfCall i: return "CASE WHEN " + B(i.Predicate) + " THEN " + E(i.ThenExpression) + " ELSE " + E(i.ElseExpression) + " END";
                case SearchedCaseExpression sc:
                    return "CASE " + string.Join(" ", sc.WhenClauses.Select(w => "WHEN " + B(w.WhenExpression) + " THEN " + E(w.ThenExpression))) + (sc.ElseExpression != null ? " ELSE " + E(sc.ElseExpression) : "") + " END";
                case SimpleCaseExpression sc:
                    return "CASE " + E(sc.InputExpression) + " " + string.Join(" ", sc.WhenClauses.Select(w => "WHEN " + E(w.WhenExpression) + " THEN " + E(w.ThenExpression))) + (sc.ElseExpression != null ? " ELSE " + E(sc.ElseExpression) : "") + " END";
                case ScalarSubquery sq: return "(" + Query(sq.QueryExpression, false) + ")";
                case ParameterlessCall pc:
                    // CURRENT_USER, USER, SESSION_USER and SYSTEM_USER all give the fixed name
                    // 'dbo' here, where SQL Server gives the actual login or user name.
                    return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "ss_getdate()" : pc.ParameterlessCallType == ParameterlessCallType.CurrentDate ? "current_date" : "'dbo'";
                case IdentifierLiteral il: return Lit(il.Value);
            }
            return Fail(e);
        }

        /// <summary>Whether + on this operand is string concatenation (a literal string, N'..', CONVERT/CAST to a string type, a string function).</summary>
        static bool IsStringish(ScalarExpression e)
        {
            switch (e)
            {
                case StringLiteral _: return true;
                case ParenthesisExpression p: return IsStringish(p.Expression);
                case BinaryExpression b when b.BinaryExpressionType == BinaryExpressionType.Add: return IsStringish(b.FirstExpression) || IsStringish(b.SecondExpression);
                case CastCall c: return SqlType.Of(c.DataType).IsString;
                case ConvertCall c: return SqlType.Of(c.DataType).IsString;
                case LeftFunctionCall _: case RightFunctionCall _: return true;
                case FunctionCall f:
                    switch (f.FunctionName.Value.ToLowerInvariant())
                    {
                        case "replace": case "substring": case "upper": case "lower": case "ltrim": case "rtrim": case "trim": case "stuff": case "replicate": case "space": case "reverse": case "char": case "nchar": case "datename": case "quotename": case "concat": case "str": case "format": return true;
                    }
                    return false;
            }
            return false;
        }

        string Global(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "@@identity": return "ss_identity()";
                case "@@spid": return "pg_backend_pid()";
                // @@VERSION, @@SERVERNAME, @@DATEFIRST and @@LANGUAGE are constants here, so they
                // don't follow the server or session settings the way SQL Server's values do.
                case "@@version": return "'Microsoft SQL Server 2019 (stand-in on PostgreSQL)'";
                case "@@servername": return "'BRAVEREL'";
                case "@@datefirst": return "7";
                case "@@language": return "'us_english'";
                default: return C.Var(name.ToLowerInvariant());
            }
        }

        static readonly HashSet<string> StringFuncs = new HashSet<string> { "upper", "lower", "ltrim", "rtrim", "reverse", "trim" };
        string Arg(FunctionCall f, int i) => E(f.Parameters[i]);
        string TArg(FunctionCall f, int i) => "(" + E(f.Parameters[i]) + ")::text";
        static string Part(ScalarExpression e) => Lit(e is ColumnReferenceExpression c ? c.MultiPartIdentifier.Identifiers.Last().Value.ToLowerInvariant() : e is Literal s ? s.Value.ToLowerInvariant() : throw new TranslateException("date part"));

        string Func(FunctionCall f)
        {
            var name = f.FunctionName.Value.ToLowerInvariant();
            if (f.CallTarget is MultiPartIdentifierCallTarget mt)
            {
                var ids = mt.MultiPartIdentifier.Identifiers;
                var son = new SchemaObjectName();
                if (ids.Count >= 2) son.Identifiers.Add(ids[ids.Count - 2]);
                if (ids.Count >= 1) son.Identifiers.Add(ids[ids.Count - 1]);
                son.Identifiers.Add(f.FunctionName);
                return FuncCall(son, f.Parameters);
            }
            int n = f.Parameters.Count;
            string over = f.OverClause != null ? " OVER (" + Over(f.OverClause) + ")" : "";
            string distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            switch (name)
            {
                case "isnull": return "ss_isnull(" + Arg(f, 0) + ", " + Arg(f, 1) + ")";
                case "getdate": case "sysdatetime": case "current_timestamp": return "ss_getdate()";
                case "getutcdate": case "sysutcdatetime": return "(now() at time zone 'utc')";
                case "newid": return "gen_random_uuid()";
                case "len": return "length(rtrim(" + TArg(f, 0) + "))";
                // DATALENGTH counts the bytes of the PostgreSQL text form, not the two bytes per
                // character that SQL Server counts for nvarchar values.
                case "datalength": return "octet_length(" + TArg(f, 0) + ")";
                case "charindex": return "ss_charindex(" + TArg(f, 0) + ", " + TArg(f, 1) + (n > 2 ? ", " + Arg(f, 2) : "") + ")";
                case "patindex": return "ss_patindex(" + TArg(f, 0) + ", " + TArg(f, 1) + ")";
                case "substring": return "substr(" + TArg(f, 0) + ", " + Arg(f, 1) + ", " + Arg(f, 2) + ")";
                case "replace": return "replace(" + TArg(f, 0) + ", " + TArg(f, 1) + ", " + TArg(f, 2) + ")";
                case "replicate": return "repeat(" + TArg(f, 0) + ", " + Arg(f, 1) + ")";
                case "space": return "repeat(' ', " + Arg(f, 0) + ")";
                case "stuff": return "ss_stuff(" + TArg(f, 0) + ", " + Arg(f, 1) + ", " + Arg(f, 2) + ", " + TArg(f, 3) + ")";
                case "char": case "nchar": return "chr(" + Arg(f, 0) + ")";
                case "unicode": return "ascii(" + TArg(f, 0) + ")";
                case "ascii": return "ascii(" + TArg(f, 0) + ")";
                // QUOTENAME ignores its second argument here and does not double a ']' inside the
                // name, both of which SQL Server does.
                case "quotename": return "'[' || " + TArg(f, 0) + " || ']'";
                // STR ignores its length and decimal arguments here, whereas SQL Server pads to
                // the given length and keeps the given number of decimals.
                case "str": return "ltrim(to_char(" + Arg(f, 0) + ", '9999999999'))";
                case "ceiling": return "ceil(" + Arg(f, 0) + ")";
                case "round":
                    if (n > 2) return "trunc((" + Arg(f, 0) + ")::numeric, " + Arg(f, 1) + ")";
                    return "round((" + Arg(f, 0) + ")::numeric, " + Arg(f, 1) + ")";
                // RAND ignores a seed argument here, so a seeded call does not give the repeatable
                // value it gives in SQL Server.
                case "rand": return "random()";
                case "square": return "power(" + Arg(f, 0) + ", 2)";
                case "log": return n > 1 ? "log(" + Arg(f, 1) + ", " + Arg(f, 0) + ")" : "ln(" + Arg(f, 0) + ")";
                case "year": case "month": case "day":
                    return "extract(" + name + " from ss_dt(" + Arg(f, 0) + "))::int";
                case "datepart": return "ss_datepart(" + Part(f.Parameters[0]) + ", ss_dt(" + Arg(f, 1) + "))";
                case "datename": return "ss_datename(" + Part(f.Parameters[0]) + ", ss_dt(" + Arg(f, 1) + "))";
                case "datediff": case "datediff_big": return "ss_datediff(" + Part(f.Parameters[0]) + ", ss_dt(" + Arg(f, 1) + "), ss_dt(" + Arg(f, 2) + "))";
                case "dateadd": return "ss_dateadd(" + Part(f.Parameters[0]) + ", " + Arg(f, 1) + ", ss_dt(" + Arg(f, 2) + "))";
                // EOMONTH ignores its month-offset argument here, whereas SQL Server moves that
                // many months before taking the month's end.
                case "eomonth": return "(date_trunc('month', ss_dt(" + Arg(f, 0) + ")) + interval '1 month' - interval '1 day')::date";
                case "isdate": return "ss_isdate(" + TArg(f, 0) + ")";
                case "isnumeric": return "ss_isnumeric(" + TArg(f, 0) + ")";
                case "scope_identity": return "ss_identity()";
                case "ident_current": return "ss_ident_current(" + TArg(f, 0) + ")";
                case "object_id": return "ss_object_id(" + TArg(f, 0) + ")";
                // DB_NAME ignores any database id argument and always names the current database,
                // unlike SQL Server.
                case "db_name": return Lit(C.Db);
                case "error_message": return C.Var("@@error_message");
                case "error_number": return C.Var("@@error_number");
                // ERROR_SEVERITY, ERROR_STATE, ERROR_LINE and ERROR_PROCEDURE give fixed values
                // here, not those of the caught error as in SQL Server.
                case "error_severity": return "16";
                case "error_state": return "1";
                case "error_line": return "0";
                case "error_procedure": return "NULL";
                case "count": case "count_big":
                    return "(count(" + distinct + (n == 0 ? "*" : Arg(f, 0)) + ")" + over + ")::" + (name == "count" ? "int" : "bigint");
                case "sum": return "ss_sum(" + distinct + Arg(f, 0) + ")" + over;
                case "avg": return "ss_avg(" + distinct + Arg(f, 0) + ")" + over;
                case "stdev": return "stddev(" + Arg(f, 0) + ")" + over;
                case "string_agg":
                    {
                        var r = "string_agg(" + TArg(f, 0) + ", " + TArg(f, 1);
                        if (f.WithinGroupClause != null) r += " ORDER BY " + OrderBy(f.WithinGroupClause.OrderByClause, false);
                        return r + ")" + over;
                    }
                case "concat": return "concat(" + string.Join(", ", f.Parameters.Select(E)) + ")";
                case "format": return "ss_format(" + Arg(f, 0) + ", " + TArg(f, 1) + ")";
                // CHECKSUM and BINARY_CHECKSUM hash the text forms with PostgreSQL's hashtext, so
                // their numbers differ from SQL Server's.
                case "checksum": case "binary_checksum": return "hashtext(" + string.Join(" || ", f.Parameters.Select(p => "(" + E(p) + ")::text")) + ")";
                case "choose": return "(ARRAY[" + string.Join(", ", f.Parameters.Skip(1).Select(E)) + "])[" + Arg(f, 0) + "]";
                // DATEFROMPARTS gives a timestamp here, whereas SQL Server returns a date.
                case "datefromparts": return "make_date(" + Arg(f, 0) + ", " + Arg(f, 1) + ", " + Arg(f, 2) + ")::timestamp";
                case "row_number": case "rank": case "dense_rank": case "ntile":
                    return name + "(" + string.Join(", ", f.Parameters.Select(E)) + ")" + over;
                case "lag": case "lead": case "first_value": case "last_value": case "max": case "min":
                    return name + "(" + distinct + string.Join(", ", f.Parameters.Select(E)) + ")" + over;
            }
            if (StringFuncs.Contains(name)) return name + "(" + string.Join(", ", f.Parameters.Select(p => "(" + E(p) + ")::text")) + ")";
            return name + "(" + distinct + string.Join(", ", f.Parameters.Select(E)) + ")" + over;
        }

        string Over(OverClause o)
        {
            var parts = new List<string>();
            if (o.Partitions.Count > 0) parts.Add("PARTITION BY " + string.Join(", ", o.Partitions.Select(E)));
            if (o.OrderByClause != null) parts.Add("ORDER BY " + OrderBy(o.OrderByClause, false));
            return string.Join(" ", parts);
        }

        string Convert(DataTypeReference dt, ScalarExpression x, ScalarExpression style)
        {
            var t = SqlType.Of(dt, true);
            var v = E(x);
            if (t.IsString)
            {
                var inner = style != null ? "ss_tostr(" + v + ", " + E(style) + ")" : "ss_tostr(" + v + ")";
                return "(" + inner + ")::" + t.Pg();
            }
            if (t.IsDate) return "ss_dt(" + v + ")::" + t.Pg();
            if (t.Name == "bit") return "ss_bit(" + v + ")";
            if (t.IsInt) return "ss_int(" + v + ")::" + t.Pg();
            if (t.Name == "varbinary" || t.Name == "binary")
                return style != null ? "decode(regexp_replace(" + "(" + v + ")::text, '^0x', ''), 'hex')" : "ss_bin(" + v + ")";
            if (t.Name == "uniqueidentifier") return "((" + v + ")::text)::uuid";
            return "(" + v + ")::" + t.Pg();
        }

        // ---------------- predicates
        public string B(BooleanExpression b)
        {
            switch (b)
            {
                case BooleanComparisonExpression c:
                    {
                        string op;
                        switch (c.ComparisonType)
                        {
                            case BooleanComparisonType.Equals: op = "="; break;
                            case BooleanComparisonType.GreaterThan: op = ">"; break;
                            case BooleanComparisonType.LessThan: op = "<"; break;
                            case BooleanComparisonType.GreaterThanOrEqualTo: op = ">="; break;
                            case BooleanComparisonType.LessThanOrEqualTo: op = "<="; break;
                            case BooleanComparisonType.NotEqualToBrackets: case BooleanComparisonType.NotEqualToExclamation: op = "<>"; break;
                            case BooleanComparisonType.NotLessThan: op = ">="; break;
                            case BooleanComparisonType.NotGreaterThan: op = "<="; break;
                            case BooleanComparisonType.IsDistinctFrom: op = "IS DISTINCT FROM"; break;
                            case BooleanComparisonType.IsNotDistinctFrom: op = "IS NOT DISTINCT FROM"; break;
                            default: return Fail(c);
                        }
                        return E(c.FirstExpression) + " " + op + " " + E(c.SecondExpression);
                    }
                case BooleanBinaryExpression bb:
                    return B(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + B(bb.SecondExpression);
                case BooleanNotExpression n: return "NOT " + B(n.Expression);
                case BooleanParenthesisExpression p: return "(" + B(p.Expression) + ")";
                case BooleanIsNullExpression i: return E(i.Expression) + (i.IsNot ? " IS NOT NULL" : " IS NULL");
                case InPredicate ip:
                    {
                        var lhs = E(ip.Expression);
                        var rhs = ip.Subquery != null ? Query(ip.Subquery.QueryExpression, false) : string.Join(", ", ip.Values.Select(E));
                        return lhs + (ip.NotDefined ? " NOT IN (" : " IN (") + rhs + ")";
                    }
                case LikePredicate l:
                    {
                        // LIKE always becomes a case-insensitive ILIKE here, whereas in SQL Server
                        // case sensitivity follows the column or database collation.
                        var r = "(" + E(l.FirstExpression) + ")::text" + (l.NotDefined ? " NOT ILIKE " : " ILIKE ") + "ss_like(" + E(l.SecondExpression) + ")";
                        if (l.EscapeExpression != null) r += " ESCAPE " + E(l.EscapeExpression);
                        return r;
                    }
                case ExistsPredicate ex: return "EXISTS (" + Query(ex.Subquery.QueryExpression, false) + ")";
                case BooleanTernaryExpression t:
                    return E(t.FirstExpression) + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ") + E(t.SecondExpression) + " AND " + E(t.ThirdExpression);
                case SubqueryComparisonPredicate sc:
                    {
                        var op = sc.ComparisonType == BooleanComparisonType.Equals ? "=" : sc.ComparisonType == BooleanComparisonType.GreaterThan ? ">" : sc.ComparisonType == BooleanComparisonType.LessThan ? "<" : sc.ComparisonType == BooleanComparisonType.GreaterThanOrEqualTo ? ">=" : sc.ComparisonType == BooleanComparisonType.LessThanOrEqualTo ? "<=" : "<>";
                        var q = sc.SubqueryComparisonPredicateType == SubqueryComparisonPredicateType.All ? "ALL" : "ANY";
                        return E(sc.Expression) + " " + op + " " + q + " (" + Query(sc.Subquery.QueryExpression, false) + ")";
                    }
            }
            return Fail(b);
        }

        // ---------------- DML
        public string Insert(InsertStatement s, IList<string> implicitColumns = null)
        {
            // No OUTPUT clause is translated here or in Update and Delete, so no affected rows
            // come back, whereas SQL Server returns them.
            var sp = s.InsertSpecification;
            var sb = new StringBuilder(Ctes(s.WithCtesAndXmlNamespaces));
            sb.Append("INSERT INTO ").Append(Target(sp.Target, false));
            if (sp.Columns.Count > 0) sb.Append(" (").Append(string.Join(", ", sp.Columns.Select(c => Id(c.MultiPartIdentifier.Identifiers.Last())))).Append(")");
            else if (implicitColumns != null && !(sp.InsertSource is ValuesInsertSource vd && vd.IsDefaultValues)) sb.Append(" (").Append(string.Join(", ", implicitColumns.Select(Q))).Append(")");
            switch (sp.InsertSource)
            {
                case ValuesInsertSource v:
                    if (v.IsDefaultValues) sb.Append(" DEFAULT VALUES");
                    else sb.Append(" VALUES ").Append(string.Join(", ", v.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select(E)) + ")")));
                    break;
                case SelectInsertSource si: sb.Append(" ").Append(Query(si.Select, false)); break;
                default: return Fail(sp.InsertSource);
            }
            return sb.ToString();
        }
        string Target(TableReference t, bool withAlias)
        {
            switch (t)
            {
                case NamedTableReference n: return Obj(n.SchemaObject) + (withAlias && n.Alias != null ? " AS " + Id(n.Alias) : "");
                case VariableTableReference v: return C.TableVar(v.Variable.Name);
            }
            return Fail(t);
        }

        /// <summary>The FROM-clause table that an UPDATE/DELETE target names (by alias or name), if any.</summary>
        static TableReference FindTarget(FromClause from, string name)
        {
            TableReference found = null;
            void Walk(TableReference t)
            {
                switch (t)
                {
                    case NamedTableReference n:
                        if ((n.Alias != null && n.Alias.Value.Equals(name, StringComparison.OrdinalIgnoreCase)) || (n.Alias == null && n.SchemaObject.BaseIdentifier.Value.Equals(name, StringComparison.OrdinalIgnoreCase))) found = found ?? n;
                        break;
                    case VariableTableReference v:
                        if ((v.Alias != null && v.Alias.Value.Equals(name, StringComparison.OrdinalIgnoreCase)) || v.Variable.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) found = found ?? v;
                        break;
                    case JoinTableReference j: Walk(j.FirstTableReference); Walk(j.SecondTableReference); break;
                    case JoinParenthesisTableReference jp: Walk(jp.Join); break;
                }
            }
            if (from != null) foreach (var t in from.TableReferences) Walk(t);
            return found;
        }
        static string TargetName(TableReference t) => t is NamedTableReference n ? n.SchemaObject.BaseIdentifier.Value : t is VariableTableReference v ? v.Variable.Name : null;

        string TargetRowRef(TableReference t) => t is NamedTableReference n && n.Alias != null ? Id(n.Alias) : t is NamedTableReference n2 ? Obj(n2.SchemaObject) : t is VariableTableReference v ? (v.Alias != null ? Id(v.Alias) : Q(v.Variable.Name.ToLowerInvariant())) : Fail(t);

        public string Update(UpdateStatement s)
        {
            var sp = s.UpdateSpecification;
            var sb = new StringBuilder(Ctes(s.WithCtesAndXmlNamespaces));
            var tname = TargetName(sp.Target);
            var inFrom = sp.FromClause != null ? FindTarget(sp.FromClause, tname) : null;
            string realTarget = inFrom != null ? Target(inFrom, false) : Target(sp.Target, false);
            sb.Append("UPDATE ").Append(realTarget);
            if (inFrom != null) sb.Append(" AS \"_ss_t\"");
            sb.Append(" SET ").Append(string.Join(", ", sp.SetClauses.Select(SetClause)));
            var where = new List<string>();
            if (sp.FromClause != null)
            {
                sb.Append(" FROM ").Append(From(sp.FromClause));
                if (inFrom != null) where.Add("\"_ss_t\".ctid = " + TargetRowRef(inFrom) + ".ctid");
            }
            if (sp.WhereClause != null) where.Add("(" + B(sp.WhereClause.SearchCondition) + ")");
            if (sp.TopRowFilter != null)
            {
                var rt = inFrom != null ? "\"_ss_t\"" : realTarget;
                where.Add(rt + ".ctid IN (SELECT ctid FROM " + realTarget + " LIMIT " + E(sp.TopRowFilter.Expression) + ")");
            }
            if (where.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", where));
            return sb.ToString();
        }
        string SetClause(SetClause c)
        {
            if (!(c is AssignmentSetClause a) || a.Column == null) return Fail(c);
            var col = Id(a.Column.MultiPartIdentifier.Identifiers.Last());
            var v = E(a.NewValue);
            switch (a.AssignmentKind)
            {
                case AssignmentKind.AddEquals: v = col + " + " + v; break;
                case AssignmentKind.SubtractEquals: v = col + " - " + v; break;
                case AssignmentKind.MultiplyEquals: v = col + " * " + v; break;
                case AssignmentKind.DivideEquals: v = col + " / " + v; break;
            }
            return col + " = " + v;
        }

        public string Delete(DeleteStatement s)
        {
            var sp = s.DeleteSpecification;
            var sb = new StringBuilder(Ctes(s.WithCtesAndXmlNamespaces));
            var tname = TargetName(sp.Target);
            var inFrom = sp.FromClause != null ? FindTarget(sp.FromClause, tname) : null;
            string realTarget = inFrom != null ? Target(inFrom, false) : Target(sp.Target, false);
            sb.Append("DELETE FROM ").Append(realTarget);
            if (inFrom != null) sb.Append(" AS \"_ss_t\"");
            var where = new List<string>();
            if (sp.FromClause != null)
            {
                sb.Append(" USING ").Append(From(sp.FromClause));
                if (inFrom != null) where.Add("\"_ss_t\".ctid = " + TargetRowRef(inFrom) + ".ctid");
            }
            if (sp.WhereClause != null) where.Add("(" + B(sp.WhereClause.SearchCondition) + ")");
            if (sp.TopRowFilter != null)
            {
                var rt = inFrom != null ? "\"_ss_t\"" : realTarget;
                where.Add(rt + ".ctid IN (SELECT ctid FROM " + realTarget + " LIMIT " + E(sp.TopRowFilter.Expression) + ")");
            }
            if (where.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", where));
            return sb.ToString();
        }

        public string Merge(MergeStatement s)
        {
            var sp = s.MergeSpecification;
            var sb = new StringBuilder(Ctes(s.WithCtesAndXmlNamespaces));
            sb.Append("MERGE INTO ").Append(Target(sp.Target, false));
            if (sp.TableAlias != null) sb.Append(" AS ").Append(Id(sp.TableAlias));
            else if (sp.Target is NamedTableReference nt && nt.Alias != null) sb.Append(" AS ").Append(Id(nt.Alias));
            sb.Append(" USING ").Append(T(sp.TableReference)).Append(" ON ").Append(B(sp.SearchCondition));
            foreach (var a in sp.ActionClauses)
            {
                if (a.Condition == MergeCondition.NotMatchedBySource) throw new TranslateException("MERGE ... WHEN NOT MATCHED BY SOURCE is not supported");
                sb.Append(a.Condition == MergeCondition.Matched ? " WHEN MATCHED" : " WHEN NOT MATCHED");
                if (a.SearchCondition != null) sb.Append(" AND ").Append(B(a.SearchCondition));
                sb.Append(" THEN ");
                switch (a.Action)
                {
                    case UpdateMergeAction u: sb.Append("UPDATE SET ").Append(string.Join(", ", u.SetClauses.Select(SetClause))); break;
                    case DeleteMergeAction _: sb.Append("DELETE"); break;
                    case InsertMergeAction i:
                        sb.Append("INSERT");
                        if (i.Columns.Count > 0) sb.Append(" (").Append(string.Join(", ", i.Columns.Select(c => Id(c.MultiPartIdentifier.Identifiers.Last())))).Append(")");
                        if (i.Source.IsDefaultValues) sb.Append(" DEFAULT VALUES");
                        else sb.Append(" VALUES (").Append(string.Join(", ", i.Source.RowValues[0].ColumnValues.Select(E))).Append(")");
                        break;
                }
            }
            return sb.ToString();
        }

        // ---------------- DDL
        public string ColumnDef(ColumnDefinition c, List<string> extra)
        {
            Names.Add(new KeyValuePair<string, string>(c.ColumnIdentifier.Value.ToLowerInvariant(), c.ColumnIdentifier.Value));
            var t = SqlType.Of(c.DataType);
            var sb = new StringBuilder(Id(c.ColumnIdentifier));
            if (c.ComputedColumnExpression != null)
            {
                // A computed column always becomes a stored text column here, whereas SQL Server
                // gives it the type of its expression and, unless PERSISTED, computes it on read.
                return sb.Append(" text GENERATED ALWAYS AS ((").Append(E(c.ComputedColumnExpression)).Append(")::text) STORED").ToString();
            }
            sb.Append(" ").Append(t.Pg());
            if (c.IdentityOptions != null)
            {
                sb.Append(" GENERATED BY DEFAULT AS IDENTITY");
                var seed = c.IdentityOptions.IdentitySeed != null ? E(c.IdentityOptions.IdentitySeed) : null;
                var inc = c.IdentityOptions.IdentityIncrement != null ? E(c.IdentityOptions.IdentityIncrement) : null;
                if (seed != null || inc != null) sb.Append(" (").Append(seed != null ? "START WITH " + seed + " MINVALUE " + (seed.StartsWith("-") ? seed : "-2147483648") : "").Append(inc != null ? " INCREMENT BY " + inc : "").Append(")");
            }
            if (c.DefaultConstraint != null) sb.Append(" DEFAULT (").Append(E(c.DefaultConstraint.Expression)).Append(")::").Append(t.Pg());
            foreach (var k in c.Constraints)
            {
                switch (k)
                {
                    case NullableConstraintDefinition n: sb.Append(n.Nullable ? " NULL" : " NOT NULL"); break;
                    case UniqueConstraintDefinition u: sb.Append(u.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE"); break;
                    case CheckConstraintDefinition ck: extra.Add("CHECK (" + B(ck.CheckCondition) + ")"); break;
                    case ForeignKeyConstraintDefinition fk:
                        extra.Add("FOREIGN KEY (" + Id(c.ColumnIdentifier) + ") REFERENCES " + Obj(fk.ReferenceTableName) + (fk.ReferencedTableColumns.Count > 0 ? " (" + string.Join(", ", fk.ReferencedTableColumns.Select(Id)) + ")" : "") + FkActions(fk));
                        break;
                    case DefaultConstraintDefinition d: sb.Append(" DEFAULT (").Append(E(d.Expression)).Append(")::").Append(t.Pg()); break;
                }
            }
            return sb.ToString();
        }
        static string FkActions(ForeignKeyConstraintDefinition fk)
        {
            string A(DeleteUpdateAction a) => a == DeleteUpdateAction.Cascade ? "CASCADE" : a == DeleteUpdateAction.SetNull ? "SET NULL" : a == DeleteUpdateAction.SetDefault ? "SET DEFAULT" : null;
            var s = "";
            if (A(fk.DeleteAction) != null) s += " ON DELETE " + A(fk.DeleteAction);
            if (A(fk.UpdateAction) != null) s += " ON UPDATE " + A(fk.UpdateAction);
            return s;
        }
        public string TableConstraint(ConstraintDefinition k)
        {
            switch (k)
            {
                case UniqueConstraintDefinition u:
                    return (u.IsPrimaryKey ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", u.Columns.Select(c => Id(c.Column.MultiPartIdentifier.Identifiers.Last()))) + ")";
                case ForeignKeyConstraintDefinition fk:
                    return "FOREIGN KEY (" + string.Join(", ", fk.Columns.Select(Id)) + ") REFERENCES " + Obj(fk.ReferenceTableName) + (fk.ReferencedTableColumns.Count > 0 ? " (" + string.Join(", ", fk.ReferencedTableColumns.Select(Id)) + ")" : "") + FkActions(fk);
                case CheckConstraintDefinition ck: return "CHECK (" + B(ck.CheckCondition) + ")";
            }
            return null;
        }
        public string CreateTable(CreateTableStatement s)
        {
            var name = s.SchemaObjectName.BaseIdentifier.Value;
            bool temp = name.StartsWith("#");
            var extra = new List<string>();
            var cols = s.Definition.ColumnDefinitions.Select(c => ColumnDef(c, extra)).ToList();
            foreach (var k in s.Definition.TableConstraints) { var x = TableConstraint(k); if (x != null) cols.Add(x); }
            cols.AddRange(extra);
            return "CREATE " + (temp ? "TEMP " : "") + "TABLE " + Obj(s.SchemaObjectName) + " (" + string.Join(", ", cols) + ")";
        }
    }
}
