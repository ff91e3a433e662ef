// T-SQL -> SQLite translation: ScriptDom parses the batch; each statement is re-emitted token by token, with the
// nodes whose meaning differs rewritten (isnull typed by its first argument, '+' concatenation, TOP -> LIMIT (a subquery when a UNION member),
// UPDATE ... FROM, CONTAINS, CAST/CONVERT, date parts, @@identity, object_id, schema-qualified names, datetime literals and assignments,
// text compared with numbers, computed columns as generated columns).
using Microsoft.SqlServer.TransactSql.ScriptDom;

class Stmt
{
    public string Sql, SetVar, Ddl; public bool Query; public int CurCmd;
    public string[] Hints, Names;
}

class SqlErr : Exception { public int Number; public SqlErr(int n, string m) : base(m) { Number = n; } }

class Translator
{
    readonly Db db;
    IList<TSqlParserToken> toks;
    readonly Dictionary<int, List<TSqlFragment>> cands = new();
    readonly Dictionary<TSqlFragment, string> wrap = new(ReferenceEqualityComparer.Instance);
    readonly Dictionary<string, string> aliases = new(StringComparer.OrdinalIgnoreCase);
    readonly List<string> scope = new();
    readonly Dictionary<string, string> created = new(StringComparer.OrdinalIgnoreCase);
    readonly HashSet<TSqlFragment> unionParts = new(ReferenceEqualityComparer.Instance);
    public Translator(Db d) { db = d; }

    class All : TSqlFragmentVisitor { public readonly List<TSqlFragment> N = new(); public override void Visit(TSqlFragment n) => N.Add(n); }

    public List<Stmt> Translate(string sql)
    {
        var frag = new TSql170Parser(true).Parse(new StringReader(sql), out var errs);
        if (errs.Count > 0)
        {
            var e = errs[0];
            throw new SqlErr(102, $"第 {e.Line} 行: '{Near(sql, e.Offset)}' 附近有语法错误。({e.Message})");
        }
        toks = frag.ScriptTokenStream;
        var res = new List<Stmt>();
        foreach (var b in ((TSqlScript)frag).Batches)
            foreach (var st in b.Statements) res.AddRange(One(st));
        return res;
    }

    static string Near(string s, int off) => off >= 0 && off < s.Length ? new string(s.Skip(off).Take(20).ToArray()) : "";

    IEnumerable<Stmt> One(TSqlStatement st)
    {
        var all = new All(); st.Accept(all);
        cands.Clear(); wrap.Clear(); aliases.Clear(); scope.Clear(); unionParts.Clear(); created.Clear();
        if (st is CreateTableStatement cts) // its computed columns read its own columns
            foreach (var cd in cts.Definition.ColumnDefinitions.Where(d => d.DataType != null)) created[cd.ColumnIdentifier.Value] = Raw(cd.DataType);
        foreach (var n in all.N.OfType<NamedTableReference>())
        {
            var t = n.SchemaObject.BaseIdentifier.Value;
            aliases[t] = t; scope.Add(t);
            if (n.Alias != null) aliases[n.Alias.Value] = t;
        }
        foreach (var n in all.N)
        {
            switch (n)
            {
                case BinaryQueryExpression bq:
                    unionParts.Add(bq.FirstQueryExpression); unionParts.Add(bq.SecondQueryExpression); break;
                case BooleanComparisonExpression bc:
                    Lit(bc.FirstExpression, bc.SecondExpression); Lit(bc.SecondExpression, bc.FirstExpression); break;
                case BooleanTernaryExpression bt:
                    Lit(bt.FirstExpression, bt.SecondExpression); Lit(bt.FirstExpression, bt.ThirdExpression);
                    Lit(bt.SecondExpression, bt.FirstExpression); break;
                case InPredicate ip:
                    foreach (var v in ip.Values.Concat(Specs(ip.Subquery?.QueryExpression).Select(q => (q.SelectElements.FirstOrDefault() as SelectScalarExpression)?.Expression).Where(x => x != null)))
                    { Lit(ip.Expression, v); Lit(v, ip.Expression); }
                    break;
                case AssignmentSetClause a when a.Column != null:
                    Assign(Kind(Lookup(a.Column)), a.NewValue); break;
                case InsertSpecification ins when ins.InsertSource is ValuesInsertSource vs && ins.Columns.Count > 0:
                    var tn = (ins.Target as NamedTableReference)?.SchemaObject.BaseIdentifier.Value;
                    foreach (var row in vs.RowValues)
                        for (int i = 0; i < row.ColumnValues.Count && i < ins.Columns.Count; i++)
                            Assign(Kind(db.ColType(tn, Last(ins.Columns[i]))), row.ColumnValues[i]);
                    break;
                case InsertSpecification ins when ins.InsertSource is SelectInsertSource si && ins.Columns.Count > 0:
                    var tsel = (ins.Target as NamedTableReference)?.SchemaObject.BaseIdentifier.Value;
                    foreach (var q in Specs(si.Select))
                        for (int i = 0; i < q.SelectElements.Count && i < ins.Columns.Count; i++)
                            if (q.SelectElements[i] is SelectScalarExpression se) Assign(Kind(db.ColType(tsel, Last(ins.Columns[i]))), se.Expression);
                    break;
            }
            if (Needs(n) || wrap.ContainsKey(n)) Add(n);
        }
        switch (st)
        {
            case SelectStatement ss:
                var q = ss.QueryExpression;
                while (q is BinaryQueryExpression bq) q = bq.FirstQueryExpression;
                while (q is QueryParenthesisExpression qp) q = qp.QueryExpression;
                var s = new Stmt { Sql = E(st), Query = true, CurCmd = 0xC1 };
                if (q is QuerySpecification qs && !qs.SelectElements.Any(e => e is not SelectScalarExpression))
                {
                    var els = qs.SelectElements.Cast<SelectScalarExpression>().ToList();
                    s.Hints = els.Select(e => TypeOf(e.Expression)).ToArray();
                    s.Names = els.Select(e => e.ColumnName != null ? e.ColumnName.Value : e.Expression is ColumnReferenceExpression ? null : "").ToArray();
                }
                yield return s; break;
            case InsertStatement: yield return new Stmt { Sql = E(st), CurCmd = 0xC3 }; break;
            case UpdateStatement: yield return new Stmt { Sql = E(st), CurCmd = 0xC5 }; break;
            case DeleteStatement: yield return new Stmt { Sql = E(st), CurCmd = 0xC4 }; break;
            case SetVariableStatement sv: yield return new Stmt { Sql = "SELECT " + E(sv.Expression), SetVar = sv.Variable.Name }; break;
            case BeginTransactionStatement: yield return new Stmt { Sql = "BEGIN" }; break;
            case CommitTransactionStatement: yield return new Stmt { Sql = "COMMIT" }; break;
            case RollbackTransactionStatement: yield return new Stmt { Sql = "ROLLBACK" }; break;
            // Only SET XACT_ABORT is accepted, ON or OFF alike, and it yields no statement. Other
            // SET options, such as NOCOUNT, fall to the default case and are refused, though SQL
            // Server accepts them.
            case PredicateSetStatement ps when ps.Options == SetOptions.XactAbort: break; // a failing batch stops and rolls back (Session.Batch)
            case CreateTableStatement ct:
                var tname = ct.SchemaObjectName.BaseIdentifier.Value;
                var defs = ct.Definition.ColumnDefinitions.Select(ColDef).Concat(ct.Definition.TableConstraints.OfType<UniqueConstraintDefinition>()
                    .Select(u => (u.IsPrimaryKey ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", u.Columns.Select(c => "[" + Last(c.Column) + "]")) + ")"));
                yield return new Stmt { Sql = $"CREATE TABLE [{tname}] ({string.Join(", ", defs)})", Ddl = tname }; break;
            case AlterTableAddTableElementStatement at:
                var an = at.SchemaObjectName.BaseIdentifier.Value;
                foreach (var cd in at.Definition.ColumnDefinitions) yield return new Stmt { Sql = $"ALTER TABLE [{an}] ADD COLUMN {ColDef(cd)}", Ddl = an };
                break;
            // Statement kinds not listed above, such as DECLARE, IF, EXEC or CREATE PROCEDURE, are
            // refused here, whereas SQL Server runs them.
            default: throw new SqlErr(40000, "stand-in does not run " + st.GetType().Name);
        }
    }

    string ColDef(ColumnDefinition cd)
    {
        var n = "[" + cd.ColumnIdentifier.Value + "]";
        // A computed column (name AS (expr)) is a generated column: INSERT and UPDATE can't write it, and its type comes from its values.
        if (cd.ComputedColumnExpression != null) return n + " GENERATED ALWAYS AS (" + E(cd.ComputedColumnExpression) + ") VIRTUAL";
        // An IDENTITY column becomes an autoincrement primary key. Its seed and increment are
        // ignored, and its other constraints and default are dropped. SQL Server honors
        // IDENTITY(seed, increment) and adds no key on its own.
        if (cd.IdentityOptions != null) return n + " INTEGER PRIMARY KEY AUTOINCREMENT";
        var ty = Raw(cd.DataType);
        var s = n + " " + ty + (Kind(ty) == K.Str ? " COLLATE TSQL" : "");
        foreach (var c in cd.Constraints)
            s += c switch { NullableConstraintDefinition nc => nc.Nullable ? " NULL" : " NOT NULL", UniqueConstraintDefinition u => u.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE", _ => "" };
        if (cd.DefaultConstraint != null) s += " DEFAULT (" + E(cd.DefaultConstraint.Expression) + ")";
        return s;
    }

    /// <summary>The SELECTs of a query expression (each member of a UNION).</summary>
    static IEnumerable<QuerySpecification> Specs(QueryExpression q) => q switch
    {
        QuerySpecification qs => new[] { qs },
        BinaryQueryExpression bq => Specs(bq.FirstQueryExpression).Concat(Specs(bq.SecondQueryExpression)),
        QueryParenthesisExpression qp => Specs(qp.QueryExpression),
        _ => Enumerable.Empty<QuerySpecification>()
    };

    static string Last(ColumnReferenceExpression c) => c.MultiPartIdentifier.Identifiers.Last().Value;

    void Add(TSqlFragment n)
    {
        if (!cands.TryGetValue(n.FirstTokenIndex, out var l)) cands[n.FirstTokenIndex] = l = new List<TSqlFragment>();
        l.Add(n);
    }

    /// <summary>A string literal compared with a date or number takes that type, and a text column or expression compared
    /// with a number is converted to the number, as in SQL Server (also when a side is an expression such as
    /// isnull(col,''), which has no column affinity in SQLite).</summary>
    void Lit(ScalarExpression col, ScalarExpression lit)
    {
        var k = Kind(LitType(col));
        if (lit is not StringLiteral)
        {
            if (k is K.Int or K.BigInt or K.Bit or K.Float or K.Dec && Kind(TypeOf(lit)) == K.Str) wrap[lit] = "tsql_num";
            return;
        }
        if (k == K.Date) wrap[lit] = "tsql_date";
        else if (k is K.Int or K.BigInt or K.Bit) wrap[lit] = "tsql_int";
        else if (k is K.Float or K.Dec) wrap[lit] = "tsql_num";
    }

    string LitType(ScalarExpression e) => e switch
    {
        IntegerLiteral => "int",
        NumericLiteral or RealLiteral or MoneyLiteral => "float",
        UnaryExpression u => LitType(u.Expression),
        _ => TypeOf(e)
    };

    /// <summary>A value put into a date or number column takes its type; text that is not a number is refused.</summary>
    void Assign(K? k, ScalarExpression v)
    {
        if (k == K.Date && v is not NullLiteral) wrap[v] = "tsql_date";
        else if (k is K.Int or K.BigInt or K.Bit && v is StringLiteral) wrap[v] = "tsql_to_int({0}, '" + k.ToString().ToLowerInvariant() + "')";
        else if (k is K.Float or K.Dec && v is StringLiteral) wrap[v] = "tsql_to_num({0}, '" + (k == K.Dec ? "numeric" : "float") + "')";
    }

    static bool Needs(TSqlFragment n) => n switch
    {
        FunctionCall f => f.FunctionName.Value.ToLowerInvariant() is "isnull" or "datediff" or "dateadd" or "datename" or "datepart" or "object_id",
        NamedTableReference t => t.SchemaObject.SchemaIdentifier != null,
        BinaryExpression b => b.BinaryExpressionType == BinaryExpressionType.Add,
        QuerySpecification q => q.TopRowFilter != null,
        UpdateSpecification or InsertSpecification or DeleteSpecification or FullTextPredicate or CastCall or ConvertCall or GlobalVariableExpression => true,
        _ => false
    };

    static K? Kind(string decl)
    {
        if (decl == null) return null;
        var d = decl.ToLowerInvariant();
        if (d.Contains("date") || d.Contains("time")) return K.Date;
        if (d.Contains("bigint")) return K.BigInt;
        if (d.Contains("int")) return K.Int;
        if (d.StartsWith("bit")) return K.Bit;
        if (d.Contains("float") || d.Contains("real")) return K.Float;
        if (d.Contains("dec") || d.Contains("numeric") || d.Contains("money")) return K.Dec;
        if (d.Contains("char") || d.Contains("text")) return K.Str;
        return null;
    }

    string Lookup(ColumnReferenceExpression c)
    {
        if (c.MultiPartIdentifier == null) return null;
        var ids = c.MultiPartIdentifier.Identifiers; var col = ids.Last().Value;
        if (ids.Count >= 2) return aliases.TryGetValue(ids[^2].Value, out var t) ? db.ColType(t, col) : null;
        if (created.TryGetValue(col, out var own)) return own;
        foreach (var t in scope) if (db.ColType(t, col) is string ty) return ty;
        return db.AnyColType(col);
    }

    /// <summary>SQL Server type of an expression, where the code relies on it (result columns, isnull).</summary>
    string TypeOf(ScalarExpression e) => e switch
    {
        ColumnReferenceExpression c => Lookup(c),
        ParenthesisExpression p => TypeOf(p.Expression),
        CastCall c => Raw(c.DataType),
        ConvertCall c => Raw(c.DataType),
        GlobalVariableExpression g => g.Name.Equals("@@identity", StringComparison.OrdinalIgnoreCase) ? "decimal(38,0)" : null,
        FunctionCall f => f.FunctionName.Value.ToLowerInvariant() switch
        {
            "getdate" or "dateadd" => "datetime",
            "count" or "datediff" or "len" or "datepart" => "int",
            "isnull" or "max" or "min" => f.Parameters.Count > 0 ? TypeOf(f.Parameters[0]) : null,
            _ => null
        },
        _ => null
    };

    string Raw(TSqlFragment f) => string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => toks[i].Text));

    string E(TSqlFragment f) => Range(f.FirstTokenIndex, f.LastTokenIndex, null);

    /// <summary>Tokens from..to, with rewritten nodes substituted (outermost first); self is emitted as plain tokens.</summary>
    string Range(int from, int to, TSqlFragment self, int skipFrom = -1, int skipTo = -1)
    {
        var sb = new System.Text.StringBuilder();
        for (int i = from; i <= to; i++)
        {
            if (i >= skipFrom && i <= skipTo) continue;
            if (cands.TryGetValue(i, out var l))
            {
                TSqlFragment best = null;
                foreach (var n in l)
                    if (!ReferenceEquals(n, self) && n.LastTokenIndex <= to && (best == null || n.LastTokenIndex > best.LastTokenIndex)) best = n;
                if (best != null)
                {
                    sb.Append(' ').Append(Produce(best, ReferenceEquals(best, self))).Append(' ');
                    i = best.LastTokenIndex; continue;
                }
            }
            var t = toks[i];
            if (t.TokenType == TSqlTokenType.Variable) sb.Append(t.Text.ToLowerInvariant());
            else if (t.TokenType == TSqlTokenType.UnicodeStringLiteral && t.Text.Length > 1 && (t.Text[0] == 'N' || t.Text[0] == 'n')) sb.Append(t.Text, 1, t.Text.Length - 1);
            else if (t.TokenType is TSqlTokenType.SingleLineComment or TSqlTokenType.MultilineComment) sb.Append(' ');
            else sb.Append(t.Text);
        }
        return sb.ToString();
    }

    string Produce(TSqlFragment n, bool plain)
    {
        var s = plain || !Needs(n) ? Range(n.FirstTokenIndex, n.LastTokenIndex, n) : Rewrite(n);
        return wrap.TryGetValue(n, out var f) && !plain ? (f.Contains("{0}") ? string.Format(f, s) : $"{f}({s})") : s;
    }

    string Own(TSqlFragment n, int skipFrom = -1, int skipTo = -1) => Range(n.FirstTokenIndex, n.LastTokenIndex, n, skipFrom, skipTo);

    string Rewrite(TSqlFragment n)
    {
        switch (n)
        {
            case FunctionCall f:
                var name = f.FunctionName.Value.ToLowerInvariant();
                var ps = f.Parameters;
                if (name == "isnull" && ps.Count == 2)
                {
                    var conv = Kind(TypeOf(ps[0])) switch { K.Date => "tsql_date", K.Int or K.BigInt or K.Bit => "tsql_int", K.Float or K.Dec => "tsql_num", _ => "" };
                    return $"ifnull({E(ps[0])}, {conv}({E(ps[1])}))";
                }
                if (name == "isnull") return Own(n);
                // object_id uses only its first argument and matches it whole against the name. A
                // type argument is dropped, and a string such as 'dbo.T' is not split into schema
                // and name as SQL Server does.
                if (name == "object_id") return $"(SELECT id FROM sysobjects WHERE name = {E(ps[0])})";
                return $"{name}('{Raw(ps[0]).Trim()}'{string.Concat(ps.Skip(1).Select(p => ", " + E(p)))})";
            case NamedTableReference t: // sys.fulltext_indexes, dbo.T: the catalog views are temp views, the tables are in main
                return "[" + t.SchemaObject.BaseIdentifier.Value + "]" + (t.Alias != null ? " AS " + t.Alias.Value : "");
            case BinaryExpression b:
                return $"tsql_add({E(b.FirstExpression)}, {E(b.SecondExpression)})";
            case QuerySpecification q:
                var top = q.TopRowFilter;
                var lim = E(top.Expression);
                var limited = Own(q, top.FirstTokenIndex, top.LastTokenIndex) + " LIMIT " + lim;
                // A UNION member may not carry LIMIT in SQLite: it becomes a subquery.
                return unionParts.Contains(q) ? "SELECT * FROM (" + limited + ")" : limited;
            case UpdateSpecification u: return Update(u);
            case InsertSpecification i when i.InsertOption != InsertOption.Into:
                return "INSERT INTO " + Range(i.FirstTokenIndex + 1, i.LastTokenIndex, i);
            case DeleteSpecification d when toks[Next(d.FirstTokenIndex)].TokenType != TSqlTokenType.From:
                return "DELETE FROM " + Range(d.FirstTokenIndex + 1, d.LastTokenIndex, d);
            case FullTextPredicate ft:
                var v = E(ft.Value);
                return "(" + string.Join(" OR ", ft.Columns.Select(c => $"tsql_contains({E(c)}, {v})")) + ")";
            case CastCall c: return Conv(E(c.Parameter), c.DataType, null);
            case ConvertCall c: return Conv(E(c.Parameter), c.DataType, c.Style == null ? null : E(c.Style));
            case GlobalVariableExpression g:
                // @@error is always 0 and @@spid always 1, unlike SQL Server's last error number
                // and session id. @@rowcount reads SQLite changes(), which counts only rows
                // changed by INSERT, UPDATE or DELETE, so after a SELECT it does not give the
                // number of rows returned as SQL Server does.
                return g.Name.ToLowerInvariant() switch
                {
                    "@@identity" => "last_insert_rowid()", "@@version" => "tsql_version()", "@@rowcount" => "changes()",
                    "@@error" => "0", "@@spid" => "1", _ => throw new SqlErr(137, $"必须声明标量变量 \"{g.Name}\"。")
                };
            default: return Own(n);
        }
    }

    int Next(int i) { i++; while (i < toks.Count && toks[i].TokenType is TSqlTokenType.WhiteSpace or TSqlTokenType.SingleLineComment or TSqlTokenType.MultilineComment) i++; return i; }

    string Conv(string x, DataTypeReference dt, string style)
    {
        var name = dt.Name.BaseIdentifier.Value.ToLowerInvariant();
        var len = (dt as ParameterizedDataTypeReference)?.Parameters.Select(p => p.Value).ToList() ?? new List<string>();
        int.TryParse(len.FirstOrDefault(), out var n);
        switch (Kind(name))
        {
            case K.Str:
                var s = style != null ? $"tsql_fmt({x}, {style})" : $"CAST({x} AS TEXT)";
                return n > 0 ? $"substr({s}, 1, {n})" : s;
            case K.Int: case K.BigInt: case K.Bit: return $"CAST({x} AS INTEGER)";
            case K.Float: return $"CAST({x} AS REAL)";
            // decimal and money become SQLite REAL, a binary float, with the scale applied by
            // round(). SQL Server keeps them exact, so results can differ beyond about 15
            // significant digits.
            case K.Dec: return len.Count > 1 ? $"round(CAST({x} AS REAL), {len[1]})" : $"CAST({x} AS REAL)";
            case K.Date: return $"tsql_date({x})";
            default: return x;
        }
    }

    string Update(UpdateSpecification u)
    {
        var target = u.Target as NamedTableReference;
        var tname = target?.SchemaObject.BaseIdentifier.Value;
        string head = "UPDATE " + E(u.Target), from = "", extra = null;
        if (u.FromClause != null && target != null)
        {
            var kept = new List<string>(); bool found = false;
            foreach (var r in u.FromClause.TableReferences)
            {
                if (!found && r is NamedTableReference nt && Is(nt, tname))
                {
                    found = true; head = $"UPDATE [{nt.SchemaObject.BaseIdentifier.Value}]" + (nt.Alias != null ? " AS " + nt.Alias.Value : ""); continue;
                }
                if (!found && r is QualifiedJoin qj && qj.QualifiedJoinType == QualifiedJoinType.Inner && qj.FirstTableReference is NamedTableReference nj && Is(nj, tname))
                {
                    found = true; head = $"UPDATE [{nj.SchemaObject.BaseIdentifier.Value}]" + (nj.Alias != null ? " AS " + nj.Alias.Value : "");
                    kept.Add(E(qj.SecondTableReference)); extra = E(qj.SearchCondition); continue;
                }
                kept.Add(E(r));
            }
            if (kept.Count > 0) from = " FROM " + string.Join(", ", kept);
        }
        var sets = string.Join(", ", u.SetClauses.Select(sc => sc is AssignmentSetClause a && a.Column != null
            ? $"[{Last(a.Column)}] = {E(a.NewValue)}" : E(sc)));
        var where = u.WhereClause?.SearchCondition is BooleanExpression w ? E(w) : null;
        var cond = where != null && extra != null ? $"({extra}) AND ({where})" : where ?? extra;
        return head + " SET " + sets + from + (cond != null ? " WHERE " + cond : "");
    }

    static bool Is(NamedTableReference nt, string t) =>
        nt.Alias?.Value.Equals(t, StringComparison.OrdinalIgnoreCase) == true || nt.SchemaObject.BaseIdentifier.Value.Equals(t, StringComparison.OrdinalIgnoreCase);
}
