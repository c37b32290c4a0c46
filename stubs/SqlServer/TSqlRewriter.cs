// Stand-in for SQL Server, over PostgreSQL: rewrites the T-SQL that LINQ to SQL (and DataContext.ExecuteCommand /
// ExecuteQuery) sends into PostgreSQL's SQL. Each rule is a general translation of a T-SQL form; what a rewrite can't
// carry (text + text, boolean = integer, LEN, CHARINDEX, GETDATE, DATEPART, ...) compat.sql gives PostgreSQL.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServer
{
    internal sealed class TSqlRewriter
    {
        private enum Kind
        {
            Space,
            Comment,
            Word,
            Bracketed,
            String,
            Number,
            Symbol,
            Group
        }

        private sealed class Node
        {
            public Kind Kind;
            public string Text;
            public List<Node> Children;

            public bool IsWord(string word)
            {
                return Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            }

            public bool IsSymbol(string symbol)
            {
                return Kind == Kind.Symbol && Text == symbol;
            }
        }

        private static readonly HashSet<string> SetOperators = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "UNION", "ALL", "EXCEPT", "INTERSECT"
        };

        private static readonly HashSet<string> OrderByEnd = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "LIMIT", "OFFSET", "FETCH", "FOR", "UNION", "EXCEPT", "INTERSECT", "ROWS", "RANGE"
        };

        private static readonly HashSet<string> TableHints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NOLOCK", "READUNCOMMITTED", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READPAST", "PAGLOCK", "TABLOCK", "TABLOCKX", "XLOCK", "NOWAIT"
        };

        // Parameters that stand alone as a fallback of COALESCE/ISNULL (see EmitCall).
        private readonly ICollection<string> untypedParameters;

        private TSqlRewriter(ICollection<string> untypedParameters)
        {
            this.untypedParameters = untypedParameters;
        }

        public static string Rewrite(string sql, ICollection<string> untypedParameters)
        {
            return new TSqlRewriter(untypedParameters).Translate(sql);
        }

        private string Translate(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql))
            {
                return sql;
            }
            List<Node> tokens = Tokenize(sql);
            int position = 0;
            List<Node> root = Parse(tokens, ref position, true);
            var result = new StringBuilder();
            foreach (List<Node> statement in SplitStatements(root))
            {
                string text = Emit(statement).Trim();
                if (text.Length == 0)
                {
                    continue;
                }
                if (result.Length > 0)
                {
                    result.Append(";\n");
                }
                result.Append(text);
            }
            return result.ToString();
        }

        private static List<Node> Tokenize(string sql)
        {
            var tokens = new List<Node>();
            int i = 0;
            int n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                char next = i + 1 < n ? sql[i + 1] : '\0';
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(sql[i]))
                    {
                        i++;
                    }
                    tokens.Add(new Node { Kind = Kind.Space, Text = sql.Substring(start, i - start) });
                }
                else if (c == '-' && next == '-')
                {
                    while (i < n && sql[i] != '\n')
                    {
                        i++;
                    }
                    tokens.Add(new Node { Kind = Kind.Comment, Text = sql.Substring(start, i - start) });
                }
                else if (c == '/' && next == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2;
                    tokens.Add(new Node { Kind = Kind.Comment, Text = sql.Substring(start, i - start) });
                }
                else if (c == '[')
                {
                    tokens.Add(new Node { Kind = Kind.Bracketed, Text = ReadQuoted(sql, ref i, ']') });
                }
                else if (c == '"')
                {
                    ReadQuoted(sql, ref i, '"');
                    tokens.Add(new Node { Kind = Kind.Word, Text = sql.Substring(start, i - start) });
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && next == '\''))
                {
                    // N'...' is a plain literal in PostgreSQL, whose text is Unicode anyway.
                    if (c != '\'')
                    {
                        i++;
                        start++;
                    }
                    ReadQuoted(sql, ref i, '\'');
                    tokens.Add(new Node { Kind = Kind.String, Text = sql.Substring(start, i - start) });
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$'))
                    {
                        i++;
                    }
                    tokens.Add(new Node { Kind = Kind.Word, Text = sql.Substring(start, i - start) });
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(next)))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.'))
                    {
                        i++;
                    }
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E'))
                    {
                        int mark = i++;
                        if (i < n && (sql[i] == '+' || sql[i] == '-'))
                        {
                            i++;
                        }
                        if (i < n && char.IsDigit(sql[i]))
                        {
                            while (i < n && char.IsDigit(sql[i]))
                            {
                                i++;
                            }
                        }
                        else
                        {
                            i = mark;
                        }
                    }
                    tokens.Add(new Node { Kind = Kind.Number, Text = sql.Substring(start, i - start) });
                }
                else
                {
                    string two = sql.Substring(i, Math.Min(2, n - i));
                    int length = two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "::" || two == "||" ? 2 : 1;
                    i += length;
                    tokens.Add(new Node { Kind = Kind.Symbol, Text = sql.Substring(start, length) });
                }
            }
            return tokens;
        }

        // Reads a quoted token starting at sql[i] (the opening quote); a doubled closing quote stands for one.
        // Returns the text between the quotes for [names], and leaves i after the closing quote.
        private static string ReadQuoted(string sql, ref int i, char close)
        {
            var text = new StringBuilder();
            i++;
            while (i < sql.Length)
            {
                if (sql[i] == close)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == close)
                    {
                        text.Append(close);
                        i += 2;
                        continue;
                    }
                    i++;
                    break;
                }
                text.Append(sql[i]);
                i++;
            }
            return text.ToString();
        }

        // Nests the tokens by parentheses: each (...) becomes one Group node.
        private static List<Node> Parse(List<Node> tokens, ref int position, bool top)
        {
            var nodes = new List<Node>();
            while (position < tokens.Count)
            {
                Node token = tokens[position++];
                if (token.IsSymbol("("))
                {
                    nodes.Add(new Node { Kind = Kind.Group, Children = Parse(tokens, ref position, false) });
                }
                else if (token.IsSymbol(")") && !top)
                {
                    return nodes;
                }
                else
                {
                    nodes.Add(token);
                }
            }
            return nodes;
        }

        // T-SQL runs statements one after another without ';' (LINQ to SQL sends "INSERT ... VALUES (...)" and then
        // "SELECT CONVERT(Int,SCOPE_IDENTITY())" on the next line); PostgreSQL needs the ';'.
        private static List<List<Node>> SplitStatements(List<Node> root)
        {
            var statements = new List<List<Node>>();
            var current = new List<Node>();
            string first = null;
            string previous = null;
            bool sawValues = false;
            foreach (Node node in root)
            {
                if (node.IsSymbol(";"))
                {
                    statements.Add(current);
                    current = new List<Node>();
                    first = null;
                    previous = null;
                    sawValues = false;
                    continue;
                }
                if (node.Kind == Kind.Space || node.Kind == Kind.Comment)
                {
                    current.Add(node);
                    continue;
                }
                string word = node.Kind == Kind.Word ? node.Text.ToUpperInvariant() : null;
                if (word != null && first != null && StartsStatement(word, first, previous, sawValues))
                {
                    statements.Add(current);
                    current = new List<Node>();
                    first = null;
                    sawValues = false;
                }
                if (first == null)
                {
                    first = word ?? "";
                }
                if (word == "VALUES")
                {
                    sawValues = true;
                }
                previous = word;
                current.Add(node);
            }
            statements.Add(current);
            return statements;
        }

        private static bool StartsStatement(string word, string first, string previous, bool sawValues)
        {
            switch (word)
            {
                case "INSERT":
                case "UPDATE":
                case "DELETE":
                case "DECLARE":
                    return previous != "FOR" && previous != "ON" && previous != "THEN";
                case "SELECT":
                    if (previous != null && SetOperators.Contains(previous))
                    {
                        return false;
                    }
                    return first == "SELECT" || first == "UPDATE" || first == "DELETE" || (first == "INSERT" && sawValues);
                default:
                    return false;
            }
        }

        private static int NextSignificant(List<Node> nodes, int index)
        {
            for (int i = index; i < nodes.Count; i++)
            {
                if (nodes[i].Kind != Kind.Space && nodes[i].Kind != Kind.Comment)
                {
                    return i;
                }
            }
            return -1;
        }

        private static int PreviousSignificant(List<Node> nodes, int index)
        {
            for (int i = index; i >= 0; i--)
            {
                if (nodes[i].Kind != Kind.Space && nodes[i].Kind != Kind.Comment)
                {
                    return i;
                }
            }
            return -1;
        }

        private static List<List<Node>> SplitArguments(List<Node> nodes)
        {
            var arguments = new List<List<Node>>();
            var current = new List<Node>();
            foreach (Node node in nodes)
            {
                if (node.IsSymbol(","))
                {
                    arguments.Add(current);
                    current = new List<Node>();
                }
                else
                {
                    current.Add(node);
                }
            }
            arguments.Add(current);
            return arguments;
        }

        private string Emit(List<Node> source)
        {
            List<Node> nodes = OrderNullsFirst(source);
            var sql = new StringBuilder();
            string limit = null;
            for (int i = 0; i < nodes.Count; i++)
            {
                Node node = nodes[i];
                switch (node.Kind)
                {
                    case Kind.Group:
                        sql.Append('(').Append(Emit(node.Children)).Append(')');
                        break;
                    case Kind.Bracketed:
                        // Tables and columns are created unquoted, so PostgreSQL holds their names in lower case.
                        sql.Append('"').Append(node.Text.ToLowerInvariant().Replace("\"", "\"\"")).Append('"');
                        break;
                    case Kind.String:
                        sql.Append(node.Text);
                        break;
                    case Kind.Word:
                        i = EmitWord(nodes, i, sql, ref limit);
                        break;
                    default:
                        sql.Append(node.Text);
                        break;
                }
            }
            if (limit != null)
            {
                string text = sql.ToString();
                string body = text.TrimEnd();
                return body + "\nLIMIT " + limit + text.Substring(body.Length);
            }
            return sql.ToString();
        }

        // Emits the word at nodes[index] (with what it governs); returns the index of the last node it used.
        private int EmitWord(List<Node> nodes, int index, StringBuilder sql, ref string limit)
        {
            Node node = nodes[index];
            string word = node.Text.ToUpperInvariant();
            int nextIndex = NextSignificant(nodes, index + 1);
            Node next = nextIndex < 0 ? null : nodes[nextIndex];
            if (next != null && next.Kind == Kind.Group)
            {
                int used = EmitCall(word, next.Children, sql);
                if (used > 0)
                {
                    return nextIndex;
                }
                if (used == 0)
                {
                    return index;
                }
            }
            switch (word)
            {
                case "TOP":
                    int previous = PreviousSignificant(nodes, index - 1);
                    if (previous >= 0 && (nodes[previous].IsWord("SELECT") || nodes[previous].IsWord("DISTINCT") || nodes[previous].IsWord("ALL")) && next != null)
                    {
                        // SELECT TOP (n) ... becomes SELECT ... LIMIT n at the end of the same query.
                        limit = next.Kind == Kind.Group ? Emit(next.Children).Trim() : next.Text;
                        int after = NextSignificant(nodes, nextIndex + 1);
                        if (after >= 0 && nodes[after].IsWord("PERCENT"))
                        {
                            // TOP n PERCENT leaves no limit at all, so every row comes back, while
                            // SQL Server returns that share of the rows (TOP 10 PERCENT of 50 rows
                            // gives 5).
                            limit = null;
                            return after;
                        }
                        return nextIndex;
                    }
                    break;
                case "LIKE":
                    // SQL Server's usual collations compare without case.
                    sql.Append("ILIKE");
                    // The pattern text passes through unchanged, so a [a-z] or [^...] class that
                    // SQL Server matches as a set of characters is taken literally by PostgreSQL,
                    // and a backslash is PostgreSQL's default escape character, while T-SQL has
                    // none unless ESCAPE names one.
                    return index;
                case "@@IDENTITY":
                    sql.Append("lastval()");
                    return index;
                case "@@DATEFIRST":
                    // This is fixed at 7 (weeks start on Sunday), whatever SET DATEFIRST or the
                    // session's language would make @@DATEFIRST in SQL Server.
                    sql.Append("7");
                    return index;
                case "CROSS":
                    if (next != null && next.IsWord("APPLY"))
                    {
                        sql.Append("CROSS JOIN LATERAL");
                        return nextIndex;
                    }
                    break;
                case "OUTER":
                    if (next != null && next.IsWord("APPLY"))
                    {
                        return EmitOuterApply(nodes, nextIndex, sql);
                    }
                    break;
                case "WITH":
                    if (next != null && next.Kind == Kind.Group)
                    {
                        int hint = NextSignificant(next.Children, 0);
                        if (hint >= 0 && next.Children[hint].Kind == Kind.Word && TableHints.Contains(next.Children[hint].Text))
                        {
                            // The hint and its WITH are both left out, so the table is read with
                            // PostgreSQL's usual locking rather than the lock or isolation the
                            // hint asks SQL Server for.
                            return nextIndex;
                        }
                    }
                    break;
            }
            sql.Append(node.Text);
            return index;
        }

        // A T-SQL function call: writes its PostgreSQL form and returns 1 when it wrote the call with its arguments,
        // 0 when it wrote only the function's new name (the arguments follow as usual), -1 when it is no such call.
        private int EmitCall(string name, List<Node> arguments, StringBuilder sql)
        {
            List<List<Node>> list;
            switch (name)
            {
                case "CONVERT":
                    // CONVERT(type, value[, style]) -> CAST(value AS type); the style is dropped.
                    list = SplitArguments(arguments);
                    if (list.Count < 2)
                    {
                        return -1;
                    }
                    sql.Append("CAST(").Append(Emit(list[1]).Trim()).Append(" AS ").Append(MapType(list[0])).Append(')');
                    return 1;
                case "CAST":
                    for (int i = 0; i < arguments.Count; i++)
                    {
                        if (arguments[i].IsWord("AS"))
                        {
                            sql.Append("CAST(").Append(Emit(arguments.GetRange(0, i)).Trim()).Append(" AS ")
                                .Append(MapType(arguments.GetRange(i + 1, arguments.Count - i - 1))).Append(')');
                            return 1;
                        }
                    }
                    return -1;
                case "DATEPART":
                case "DATEADD":
                case "DATEDIFF":
                    // The date part is a keyword in T-SQL; compat.sql's functions take it as text.
                    list = SplitArguments(arguments);
                    int part = NextSignificant(list[0], 0);
                    if (part < 0 || list[0][part].Kind != Kind.Word)
                    {
                        return -1;
                    }
                    sql.Append(name.ToLowerInvariant()).Append("('").Append(list[0][part].Text.ToLowerInvariant()).Append('\'');
                    for (int i = 1; i < list.Count; i++)
                    {
                        sql.Append(", ").Append(Emit(list[i]).Trim());
                    }
                    sql.Append(')');
                    return 1;
                case "LOG":
                    // T-SQL LOG(x) is the natural logarithm and LOG(x, base) puts the base last.
                    list = SplitArguments(arguments);
                    if (list.Count == 1)
                    {
                        sql.Append("ln");
                        return 0;
                    }
                    sql.Append("log(").Append(Emit(list[1]).Trim()).Append(", ").Append(Emit(list[0]).Trim()).Append(')');
                    return 1;
                case "SCOPE_IDENTITY":
                    // lastval() gives the value most recently taken from any sequence in this
                    // session, including one taken by a trigger's insert, whereas SCOPE_IDENTITY
                    // only sees identities made in the current scope.
                    sql.Append("lastval()");
                    return 1;
                case "ISNULL":
                case "COALESCE":
                    // LINQ to SQL sends a bool constant as an Int32 parameter (x.Flag ?? false is COALESCE([Flag], @p0)),
                    // which PostgreSQL won't mix with a boolean; such a parameter goes untyped, to take the first's type.
                    list = SplitArguments(arguments);
                    for (int i = 1; i < list.Count; i++)
                    {
                        int only = NextSignificant(list[i], 0);
                        if (only >= 0 && NextSignificant(list[i], only + 1) < 0 && list[i][only].Kind == Kind.Word
                            && list[i][only].Text.StartsWith("@", StringComparison.Ordinal) && !list[i][only].Text.StartsWith("@@", StringComparison.Ordinal))
                        {
                            untypedParameters.Add(list[i][only].Text.Substring(1));
                        }
                    }
                    sql.Append("COALESCE");
                    return 0;
                case "COUNT":
                    // T-SQL's COUNT is an int, PostgreSQL's a bigint; COUNT_BIG is the bigint one.
                    sql.Append("CAST(count(").Append(Emit(arguments)).Append(") AS integer)");
                    return 1;
                case "COUNT_BIG":
                    sql.Append("count");
                    return 0;
                case "REPLICATE":
                    sql.Append("repeat");
                    return 0;
                case "LOG10":
                    sql.Append("log");
                    return 0;
                case "ATN2":
                    sql.Append("atan2");
                    return 0;
                default:
                    return -1;
            }
        }

        // OUTER APPLY (query) AS [t1] -> LEFT JOIN LATERAL (query) AS "t1" ON TRUE
        private int EmitOuterApply(List<Node> nodes, int applyIndex, StringBuilder sql)
        {
            sql.Append("LEFT JOIN LATERAL");
            int last = applyIndex;
            int i = NextSignificant(nodes, applyIndex + 1);
            if (i >= 0 && nodes[i].Kind == Kind.Group)
            {
                sql.Append(" (").Append(Emit(nodes[i].Children)).Append(')');
                last = i;
                i = NextSignificant(nodes, i + 1);
                if (i >= 0 && nodes[i].IsWord("AS"))
                {
                    sql.Append(" AS");
                    last = i;
                    i = NextSignificant(nodes, i + 1);
                }
                if (i >= 0 && (nodes[i].Kind == Kind.Bracketed || nodes[i].Kind == Kind.Word))
                {
                    sql.Append(' ').Append(Emit(nodes.GetRange(i, 1)));
                    last = i;
                }
            }
            sql.Append(" ON TRUE");
            return last;
        }

        private string MapType(List<Node> type)
        {
            int nameIndex = NextSignificant(type, 0);
            if (nameIndex < 0 || type[nameIndex].Kind != Kind.Word)
            {
                return Emit(type).Trim();
            }
            int sizeIndex = NextSignificant(type, nameIndex + 1);
            string size = sizeIndex >= 0 && type[sizeIndex].Kind == Kind.Group ? "(" + Emit(type[sizeIndex].Children).Trim() + ")" : "";
            switch (type[nameIndex].Text.ToUpperInvariant())
            {
                case "INT":
                case "INTEGER":
                    return "integer";
                case "BIGINT":
                    return "bigint";
                case "SMALLINT":
                case "TINYINT":
                    // In SQL Server, tinyint holds only 0 to 255; as smallint, a cast of -1 or 300
                    // succeeds here instead of failing with an overflow.
                    return "smallint";
                case "BIT":
                    return "boolean";
                case "DECIMAL":
                case "NUMERIC":
                    // With no size, T-SQL's decimal is decimal(18,0), so CAST(2.5 AS decimal)
                    // gives 3 there, while unconstrained numeric here keeps 2.5.
                    return "numeric" + size;
                case "MONEY":
                case "SMALLMONEY":
                    return "numeric(19,4)";
                case "FLOAT":
                    // The size is ignored: T-SQL's float(n) with n up to 24 is a four-byte real,
                    // but here every float becomes double precision.
                    return "double precision";
                case "REAL":
                    return "real";
                // char(n) pads T-SQL text with spaces to n characters, so CAST('ab' AS char(5)) is
                // 'ab   ' there, but as varchar(5) here it stays 'ab'. A type with no length,
                // which T-SQL cuts at 30 characters in CAST and CONVERT, becomes text here and is
                // not cut.
                case "CHAR":
                case "NCHAR":
                case "VARCHAR":
                case "NVARCHAR":
                    // A length cuts the text as in T-SQL (CONVERT(varchar(10), date) gives "yyyy-MM-dd"); MAX doesn't.
                    return size.Length > 0 && !size.Equals("(MAX)", StringComparison.OrdinalIgnoreCase) ? "varchar" + size : "text";
                case "TEXT":
                case "NTEXT":
                case "SYSNAME":
                case "SQL_VARIANT":
                    return "text";
                case "DATETIME":
                case "DATETIME2":
                case "SMALLDATETIME":
                    // SQL Server's datetime keeps steps of 1/300 second and smalldatetime keeps
                    // whole minutes; timestamp here keeps microseconds, so converted values are
                    // not rounded the same way.
                    return "timestamp";
                case "DATE":
                    return "date";
                case "TIME":
                    return "time";
                case "DATETIMEOFFSET":
                    return "timestamptz";
                case "UNIQUEIDENTIFIER":
                    return "uuid";
                case "BINARY":
                case "VARBINARY":
                case "IMAGE":
                    // In T-SQL, binary(n) pads with zero bytes and varbinary(n) cuts to n bytes;
                    // bytea here takes no length, so the size is dropped and each value keeps its
                    // own length.
                    return "bytea";
                default:
                    return Emit(type).Trim();
            }
        }

        // SQL Server sorts NULL before every value (last when descending); PostgreSQL the other way round, so each
        // ORDER BY item says where its NULLs go.
        private List<Node> OrderNullsFirst(List<Node> nodes)
        {
            List<Node> result = null;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (!nodes[i].IsWord("ORDER"))
                {
                    continue;
                }
                int by = NextSignificant(nodes, i + 1);
                if (by < 0 || !nodes[by].IsWord("BY"))
                {
                    continue;
                }
                if (result == null)
                {
                    result = new List<Node>(nodes);
                    nodes = result;
                }
                int itemStart = by + 1;
                int j = itemStart;
                while (true)
                {
                    bool end = j >= nodes.Count || nodes[j].IsSymbol(";") || (nodes[j].Kind == Kind.Word && OrderByEnd.Contains(nodes[j].Text));
                    if (end || nodes[j].IsSymbol(","))
                    {
                        int last = PreviousSignificant(nodes, j - 1);
                        bool hasNulls = false;
                        for (int k = itemStart; k < j; k++)
                        {
                            hasNulls |= nodes[k].IsWord("NULLS");
                        }
                        if (last >= itemStart && !hasNulls)
                        {
                            string nulls = nodes[last].IsWord("DESC") ? " NULLS LAST" : " NULLS FIRST";
                            nodes.Insert(last + 1, new Node { Kind = Kind.Symbol, Text = nulls });
                            j++;
                        }
                        if (end)
                        {
                            break;
                        }
                        itemStart = j + 1;
                    }
                    j++;
                }
                i = j - 1;
            }
            return nodes;
        }
    }
}
