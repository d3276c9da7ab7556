// SQL Server stand-in: T-SQL to MariaDB translation by token and regex rewrites (no general T-SQL parser).
// A batch is masked first: string literals become \u0001n\u0001 and [bracketed]/"quoted" names \u0002n\u0002,
// so the rewrites never touch literal text; Unmask puts them back in MariaDB form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    class Masked
    {
        public List<string> Lits = new List<string>();
        public List<string> Ids = new List<string>();
        public string Text;

        public string Lit(string tok) { var m = Regex.Match(tok, "^\u0001(\\d+)\u0001$"); return m.Success ? Lits[int.Parse(m.Groups[1].Value)] : null; }
        /// The bare name of a masked identifier or of a plain word.
        public string Name(string tok)
        {
            tok = tok.Trim();
            var m = Regex.Match(tok, "^\u0002(\\d+)\u0002$");
            return m.Success ? Ids[int.Parse(m.Groups[1].Value)] : tok;
        }
    }

    static class Translator
    {
        const RegexOptions I = RegexOptions.IgnoreCase;
        public const string IdRx = "(?:\u0002\\d+\u0002|[A-Za-z_#][\\w$#]*)";
        static readonly HashSet<string> TypeNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "bit","tinyint","smallint","int","bigint","decimal","numeric","money","smallmoney","float","real","datetime",
            "datetime2","smalldatetime","date","time","char","varchar","nchar","nvarchar","text","ntext","image","binary",
            "varbinary","uniqueidentifier","xml","sysname"
        };

        public static Masked Mask(string s)
        {
            var m = new Masked();
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; sb.Append('\n'); continue; }
                if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 1; sb.Append(' '); continue; }
                if ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'' && (i == 0 || !char.IsLetterOrDigit(s[i - 1]) && s[i - 1] != '_')) continue;
                if (c == '\'' || c == '[' || c == '"' || c == '`')
                {
                    char close = c == '[' ? ']' : c;
                    var v = new StringBuilder();
                    int j = i + 1;
                    for (; j < s.Length; j++)
                    {
                        if (s[j] == close) { if (j + 1 < s.Length && s[j + 1] == close) { v.Append(close); j++; continue; } break; }
                        v.Append(s[j]);
                    }
                    i = j;
                    string val = v.ToString();
                    if (c == '\'') { sb.Append('\u0001').Append(m.Lits.Count).Append('\u0001'); m.Lits.Add(val); }
                    else if (val.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase) || val.Equals("dbo", StringComparison.OrdinalIgnoreCase) || (c == '[' && TypeNames.Contains(val) && PrevIsName(sb)))
                        sb.Append(' ').Append(val).Append(' ');
                    else { sb.Append('\u0002').Append(m.Ids.Count).Append('\u0002'); m.Ids.Add(val); }
                    continue;
                }
                sb.Append(c);
            }
            m.Text = sb.ToString();
            return m;
        }

        // A bracketed type name follows a column name ("[Id] [int]"), never a '(' or ',' or a dot.
        static bool PrevIsName(StringBuilder sb)
        {
            int k = sb.Length - 1;
            while (k >= 0 && char.IsWhiteSpace(sb[k])) k--;
            return k >= 0 && (sb[k] == '\u0002' || char.IsLetterOrDigit(sb[k]) || sb[k] == '_');
        }

        static readonly Regex DateLit = new Regex(@"^(\d{1,2})/(\d{1,2})/(\d{4})(?:\s+(\d{1,2}):(\d{2})(?::(\d{2}))?)?$");

        public static string Unmask(Masked m, string t, bool dmy)
        {
            t = Regex.Replace(t, "\u0001(\\d+)\u0001", x =>
            {
                string v = m.Lits[int.Parse(x.Groups[1].Value)];
                var d = DateLit.Match(v);
                if (d.Success)
                {
                    int a = int.Parse(d.Groups[1].Value), b = int.Parse(d.Groups[2].Value);
                    int day = dmy ? a : b, mon = dmy ? b : a;
                    v = string.Format(CultureInfo.InvariantCulture, "{0}-{1:00}-{2:00} {3:00}:{4}:{5}", d.Groups[3].Value, mon, day,
                        d.Groups[4].Success ? int.Parse(d.Groups[4].Value) : 0, d.Groups[5].Success ? d.Groups[5].Value : "00", d.Groups[6].Success ? d.Groups[6].Value : "00");
                }
                return "'" + v.Replace("'", "''") + "'";
            });
            return Regex.Replace(t, "\u0002(\\d+)\u0002", x => "`" + m.Ids[int.Parse(x.Groups[1].Value)].Replace("`", "``") + "`");
        }

        /// Cuts a masked batch into statements: at ';', GO lines, and before the keywords that start a statement.
        public static List<string> Split(string t)
        {
            var res = new List<string>();
            t = Regex.Replace(t, @"^[ \t]*GO[ \t]*$", ";", RegexOptions.Multiline | I);
            var toks = Regex.Matches(t, "\u0001\\d+\u0001|\u0002\\d+\u0002|@@?\\w+|[A-Za-z_#][\\w$#]*|\\d+(?:\\.\\d+)?|\\S");
            int start = 0, depth = 0, caseDepth = 0;
            string first = null, prev = null;
            bool values = false, body = false;
            var starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "INSERT","UPDATE","DELETE","DROP","ALTER","CREATE","USE","EXEC","EXECUTE","DECLARE","PRINT","IF","ELSE","BEGIN","END",
              "SET","TRUNCATE","DBCC","BULK","WHILE","BREAK","CONTINUE","OPEN","CLOSE","FETCH","DEALLOCATE","COMMIT","ROLLBACK","GO","SELECT","RETURN" };
            void Cut(int at)
            {
                string s = t.Substring(start, at - start).Trim();
                if (s.Length > 0 && !s.Equals("GO", StringComparison.OrdinalIgnoreCase)) res.Add(s);
                start = at; first = null; prev = null; values = false; body = false; caseDepth = 0;
            }
            foreach (Match k in toks)
            {
                string w = k.Value, W = w.ToUpperInvariant();
                if (w == ";" && depth == 0 && !body) { Cut(k.Index); start = k.Index + 1; continue; }
                if (w == "(") depth++;
                else if (w == ")") depth--;
                if (depth == 0 && first != null && !body && starters.Contains(W))
                {
                    string F = first.ToUpperInvariant(), P = (prev ?? "").ToUpperInvariant();
                    bool cut;
                    if (W == "END" || W == "ELSE") cut = caseDepth == 0;
                    else if (W == "SELECT") cut = P != "AS" && P != "UNION" && P != "ALL" && P != "(" && (F != "INSERT" || values) && F != "CREATE" && F != "DECLARE";
                    else if (W == "SET") cut = F != "UPDATE" && F != "ALTER" && P != "DEFAULT" && P != "NULL";
                    else if (W == "DROP" || W == "ALTER") cut = F != "ALTER";
                    else if (W == "INSERT" || W == "UPDATE" || W == "DELETE") cut = P != "AFTER" && P != "FOR" && P != "," && P != "ON" && P != "INSTEAD" && P != "OF";
                    else if (W == "BEGIN") cut = true;
                    else cut = !(F == "SET" && (P == "DATEFORMAT" || P == "IDENTITY_INSERT" || P == "NOCOUNT"));
                    if (cut) Cut(k.Index);
                }
                if (W == "CASE") caseDepth++;
                if (W == "END" && caseDepth > 0 && first != null) caseDepth--;
                if (first == null) { first = w; }
                if (W == "VALUES") values = true;
                if (first != null && Regex.IsMatch(first, "^(CREATE|ALTER)$", I) && (W == "PROC" || W == "PROCEDURE" || W == "TRIGGER" || W == "FUNCTION")) body = true;
                if ((W == "BEGIN" || W == "ELSE") && first == w && depth == 0)
                {
                    // "BEGIN" and "ELSE" stand alone; "BEGIN TRAN" stays one statement
                    int after = k.Index + k.Length;
                    var nx = Regex.Match(t.Substring(after), @"^\s*(\w+)");
                    if (!(W == "BEGIN" && nx.Success && Regex.IsMatch(nx.Groups[1].Value, "^TRAN(SACTION)?$", I))) { Cut(after); continue; }
                }
                prev = w;
            }
            Cut(t.Length);
            return res;
        }

        /// Finds the ')' that closes the '(' at index open.
        public static int Close(string t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Length; i++)
            {
                if (t[i] == '(') d++;
                else if (t[i] == ')' && --d == 0) return i;
            }
            return -1;
        }

        public static List<string> Args(string inner)
        {
            var r = new List<string>(); int d = 0, s = 0;
            for (int i = 0; i < inner.Length; i++)
            {
                if (inner[i] == '(') d++; else if (inner[i] == ')') d--;
                else if (inner[i] == ',' && d == 0) { r.Add(inner.Substring(s, i - s).Trim()); s = i + 1; }
            }
            r.Add(inner.Substring(s).Trim());
            return r;
        }

        /// Rewrites every call NAME(args), the rightmost first, so nested calls are done before their callers.
        public static string Call(string t, string name, Func<List<string>, string> f)
        {
            var rx = new Regex(@"(?<![\w.@])" + name + @"\s*\(", I);
            int from = t.Length;
            while (true)
            {
                Match hit = null;
                foreach (Match x in rx.Matches(t)) if (x.Index < from) hit = x;
                if (hit == null) return t;
                int open = hit.Index + hit.Length - 1, close = Close(t, open);
                if (close < 0) return t;
                string rep = f(Args(t.Substring(open + 1, close - open - 1)));
                if (rep == null) { from = hit.Index; continue; }
                t = t.Substring(0, hit.Index) + rep + t.Substring(close + 1);
                from = hit.Index;
            }
        }

        static string Unit(string part)
        {
            switch (part.Trim().ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "YEAR";
                case "quarter": case "qq": case "q": return "QUARTER";
                case "month": case "mm": case "m": return "MONTH";
                case "dayofyear": case "dy": case "y": return "DAYOFYEAR";
                case "week": case "wk": case "ww": return "WEEK";
                case "weekday": case "dw": return "WEEKDAY";
                case "hour": case "hh": return "HOUR";
                case "minute": case "mi": case "n": return "MINUTE";
                case "second": case "ss": case "s": return "SECOND";
                case "millisecond": case "ms": return "MILLISECOND";
                // Any datepart not listed, including microsecond and nanosecond, falls back to DAY
                // in this stub; SQL Server handles those two and rejects names it does not know.
                default: return "DAY";
            }
        }

        /// T-SQL column type -> MariaDB column type (null: not a type name).
        public static string ColumnType(string name, string args)
        {
            string a = args == null ? "" : Regex.Replace(args, @"\s+", "");
            bool max = a.Equals("(max)", StringComparison.OrdinalIgnoreCase);
            switch (name.ToLowerInvariant())
            {
                case "bit": return "TINYINT(1)";
                case "tinyint": return "TINYINT UNSIGNED";
                case "smallint": case "int": case "bigint": return name.ToUpperInvariant();
                case "decimal": case "numeric": return "DECIMAL" + (a == "" ? "(18,0)" : a);
                case "money": return "DECIMAL(19,4)";
                case "smallmoney": return "DECIMAL(10,4)";
                case "float": return "DOUBLE";
                case "real": return "FLOAT";
                // datetime2 and time keep only milliseconds here, while SQL Server gives both
                // seven fractional digits by default; datetime here also keeps exact milliseconds
                // rather than SQL Server's rounding to 1/300 second.
                case "datetime": case "datetime2": return "DATETIME(3)";
                case "smalldatetime": return "DATETIME";
                case "date": return "DATE";
                case "time": return "TIME(3)";
                case "char": case "nchar": return max ? "LONGTEXT" : "CHAR" + (a == "" ? "(1)" : a);
                case "varchar": case "nvarchar": return max ? "LONGTEXT" : "VARCHAR" + (a == "" ? "(1)" : a);
                case "text": case "ntext": case "xml": return "LONGTEXT";
                case "image": return "LONGBLOB";
                case "binary": return max ? "LONGBLOB" : "BINARY" + (a == "" ? "(1)" : a);
                case "varbinary": return max ? "LONGBLOB" : "VARBINARY" + (a == "" ? "(1)" : a);
                case "uniqueidentifier": return "CHAR(36)";
                case "sysname": return "VARCHAR(128)";
                default: return null;
            }
        }

        static bool IsChar(string type) => Regex.IsMatch(type.Trim(), @"^(n?(var)?char|n?text|sysname)\b", I);

        static string CastTo(string type)
        {
            var m = Regex.Match(type.Trim(), @"^(\w+)\s*(\(.*\))?$");
            string n = m.Groups[1].Value.ToLowerInvariant(), a = m.Groups[2].Value.Replace(" ", "");
            if (IsChar(type)) return a == "" || a.Equals("(max)", StringComparison.OrdinalIgnoreCase) ? "CHAR" : "CHAR" + a;
            switch (n)
            {
                case "int": case "bigint": case "smallint": case "tinyint": case "bit": return "SIGNED";
                case "decimal": case "numeric": return "DECIMAL" + (a == "" ? "(18,0)" : a);
                case "money": case "smallmoney": return "DECIMAL(19,4)";
                case "float": case "real": return "DOUBLE";
                case "date": return "DATE";
                case "time": return "TIME";
                case "varbinary": case "binary": case "image": return "BINARY";
                default: return "DATETIME(3)";
            }
        }

        static readonly string[] StringFuncs = { "RIGHT", "LEFT", "SUBSTRING", "UPPER", "LOWER", "LTRIM", "RTRIM", "REPLACE", "CHAR", "NCHAR", "STR" };

        /// T-SQL '+' on strings -> '||' (PIPES_AS_CONCAT), for an operand run holding a literal or a string-valued call.
        static string Concat(string t)
        {
            var toks = Regex.Matches(t, "\u0001\\d+\u0001|\u0002\\d+\u0002|@@?\\w+|[A-Za-z_#][\\w$#]*|\\d+(?:\\.\\d+)?|<>|!=|>=|<=|\\S").Cast<Match>().ToList();
            var delim = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ",", "=", "<", ">", "<>", "!=", ">=", "<=", "SELECT", "SET", "WHERE", "AND", "OR", "NOT", "THEN", "ELSE", "WHEN", "CASE", "END", "AS", "FROM", "VALUES", "LIKE", "IN", "ON", "IS", "BY", "HAVING", "JOIN", "INTO", "PRINT", "RETURN" };
            var plusAt = new List<int>();
            for (int i = 0; i < toks.Count; i++)
            {
                if (toks[i].Value != "+") continue;
                // walk left and right to the run's ends, at the '+' paren depth
                int a = i, d = 0;
                for (int j = i - 1; j >= 0; j--) { string v = toks[j].Value; if (v == ")") d++; else if (v == "(") { if (d == 0) break; d--; } else if (d == 0 && delim.Contains(v)) break; a = j; }
                int b = i; d = 0;
                for (int j = i + 1; j < toks.Count; j++) { string v = toks[j].Value; if (v == "(") d++; else if (v == ")") { if (d == 0) break; d--; } else if (d == 0 && delim.Contains(v)) break; b = j; }
                // Only a run that holds a literal or a string-valued call at its own depth is
                // turned into '||'; a '+' between bare string columns or variables stays
                // arithmetic, where SQL Server would concatenate.
                bool str = false;
                d = 0;
                for (int j = a; j <= b && !str; j++)
                {
                    string v = toks[j].Value;
                    if (v == "(") d++; else if (v == ")") d--;
                    else if (d == 0 && v[0] == '\u0001') str = true;
                    else if (d == 0 && j + 1 <= b && toks[j + 1].Value == "(")
                    {
                        if (StringFuncs.Contains(v, StringComparer.OrdinalIgnoreCase)) str = true;
                        else if (v.Equals("CONVERT", StringComparison.OrdinalIgnoreCase) && j + 2 <= b && IsChar(toks[j + 2].Value)) str = true;
                        else if (v.Equals("CAST", StringComparison.OrdinalIgnoreCase))
                        {
                            int c = Close(t, toks[j + 1].Index);
                            if (c > 0 && Regex.IsMatch(t.Substring(toks[j + 1].Index, c - toks[j + 1].Index), @"\bAS\s+n?(var)?char|\bAS\s+n?text", I)) str = true;
                        }
                    }
                }
                if (str) plusAt.Add(toks[i].Index);
            }
            for (int k = plusAt.Count - 1; k >= 0; k--) t = t.Substring(0, plusAt[k]) + "||" + t.Substring(plusAt[k] + 1);
            return t;
        }

        static string Catalog(string sub, string defAlias) => "(" + sub + ") AS " + defAlias;

        const string NotAlias = @"(?!(?:WHERE|INNER|LEFT|RIGHT|FULL|JOIN|ON|ORDER|GROUP|CROSS|UNION|HAVING|OUTER|LIMIT)\b)";

        static string View(string t, string pattern, string sub, string defAlias)
        {
            return Regex.Replace(t, @"(?<![\w.])" + pattern + @"(?![\w.])(\s+(?:AS\s+)?" + NotAlias + "(" + IdRx + "))?", x =>
                "(" + sub + ") AS " + (x.Groups[1].Success ? x.Groups[2].Value : "`" + defAlias + "`"), I);
        }

        public const string TypesCase =
            "CASE WHEN c.COLUMN_TYPE LIKE 'tinyint(1)%' THEN 'bit' WHEN c.DATA_TYPE='tinyint' THEN 'tinyint' WHEN c.DATA_TYPE IN ('int','mediumint') THEN 'int' " +
            "WHEN c.DATA_TYPE='double' THEN 'float' WHEN c.DATA_TYPE='float' THEN 'real' WHEN c.COLUMN_TYPE='decimal(19,4)' THEN 'money' " +
            "WHEN c.DATA_TYPE='varchar' THEN 'nvarchar' WHEN c.DATA_TYPE='char' THEN 'nchar' WHEN c.DATA_TYPE LIKE '%text' THEN 'ntext' " +
            "WHEN c.DATA_TYPE LIKE '%blob' THEN 'image' WHEN c.DATA_TYPE='datetime' AND c.DATETIME_PRECISION=0 THEN 'smalldatetime' ELSE c.DATA_TYPE END";

        /// Rewrites one masked statement (already split) into MariaDB text, still masked.
        public static string Translate(string t)
        {
            // names: dbo schema, db..table
            t = Regex.Replace(t, @"\.\s*dbo\s*\.", ".", I);
            t = Regex.Replace(t, @"(?<![\w.])dbo\s*\.\s*", "", I);
            t = Regex.Replace(t, @"(\w|\u0002)\.\.(\w|\u0002)", "$1.$2");
            t = Regex.Replace(t, @"\bWITH\s*\(\s*NOLOCK\s*\)", "", I);
            // TOP n -> LIMIT n at the end of that SELECT's scope
            var top = new Regex(@"\bSELECT\s+(DISTINCT\s+)?TOP\s*\(?\s*(\d+)\s*\)?(\s+PERCENT)?", I);
            // The PERCENT keyword is dropped, so TOP 10 PERCENT becomes LIMIT 10 rows, whereas SQL
            // Server returns that share of the rows.
            for (var ms = top.Matches(t); ms.Count > 0; ms = top.Matches(t))
            {
                var x = ms[ms.Count - 1];
                int d = 0, e = x.Index + x.Length;
                for (; e < t.Length; e++) { if (t[e] == '(') d++; else if (t[e] == ')') { if (d == 0) break; d--; } }
                t = t.Substring(0, x.Index) + "SELECT " + x.Groups[1].Value + t.Substring(x.Index + x.Length, e - x.Index - x.Length).TrimEnd() + " LIMIT " + x.Groups[2].Value + t.Substring(e);
            }
            t = Concat(t);
            // [alias] = expr in a select list
            var sel = Regex.Match(t, @"^\s*SELECT\s", I);
            if (sel.Success)
            {
                int from = -1, d = 0;
                for (int i = sel.Length; i < t.Length && from < 0; i++)
                {
                    if (t[i] == '(') d++; else if (t[i] == ')') d--;
                    else if (d == 0 && Regex.IsMatch(t.Substring(i), @"^FROM\b", I) && !char.IsLetterOrDigit(t[i - 1])) from = i;
                }
                string list = from < 0 ? t.Substring(sel.Length) : t.Substring(sel.Length, from - sel.Length);
                var items = Args(list).Select(a => { var am = Regex.Match(a, @"^(" + IdRx + @")\s*=(?!=)\s*([\s\S]+)$"); if (am.Success && !a.StartsWith("@")) return am.Groups[2].Value + " AS " + am.Groups[1].Value;
                    var al = Regex.Match(a, @"^([\s\S]+\s+AS\s+)([A-Za-z_]\w*)$", I);
                    return al.Success ? al.Groups[1].Value + "`" + al.Groups[2].Value + "`" : a; });
                t = t.Substring(0, sel.Length) + string.Join(", ", items) + " " + (from < 0 ? "" : t.Substring(from));
            }
            // functions
            t = Regex.Replace(t, @"@@IDENTITY\b", "LAST_INSERT_ID()", I);
            // @@LANGUAGE becomes one fixed literal whatever the session, while SQL Server returns
            // the current session's language name.
            t = Regex.Replace(t, @"@@LANGUAGE\b", "'Français'", I);
            t = Regex.Replace(t, @"\bGETDATE\s*\(\s*\)", "NOW(3)", I);
            t = Regex.Replace(t, @"\bDATALENGTH\s*\(", "LENGTH(", I);
            t = Call(t, "LEN", a => "CHAR_LENGTH(RTRIM(" + a[0] + "))");
            // DAYOFWEEK always counts Sunday as 1, whereas SQL Server's weekday datepart follows
            // SET DATEFIRST.
            t = Call(t, "DATEPART", a => Unit(a[0]) == "WEEKDAY" ? "DAYOFWEEK(" + a[1] + ")" : Unit(a[0]) + "(" + a[1] + ")");
            t = Call(t, "DATEADD", a => "DATE_ADD(" + a[2] + ", INTERVAL (" + a[1] + ") " + Unit(a[0]) + ")");
            t = Call(t, "DATEDIFF", a =>
            {
                string u = Unit(a[0]);
                if (u == "DAY") return "DATEDIFF(" + a[2] + ", " + a[1] + ")";
                if (u == "YEAR") return "(YEAR(" + a[2] + ") - YEAR(" + a[1] + "))";
                if (u == "MONTH") return "((YEAR(" + a[2] + ") - YEAR(" + a[1] + ")) * 12 + MONTH(" + a[2] + ") - MONTH(" + a[1] + "))";
                // TIMESTAMPDIFF counts whole elapsed units, so hours from 10:59 to 11:01 give 0
                // here, while SQL Server's DATEDIFF counts the one hour boundary crossed; the DAY,
                // YEAR and MONTH branches above count boundaries as SQL Server does.
                return "TIMESTAMPDIFF(" + u + ", " + a[1] + ", " + a[2] + ")";
            });
            t = Call(t, "CONVERT", a =>
            {
                string style = a.Count > 2 ? a[2].Trim() : "";
                // Only styles 112, 103, 104, 108 and 120 are honoured; any other style is dropped
                // and the value plainly cast, where SQL Server formats by each style it supports.
                string fmt = style == "112" ? "%Y%m%d" : style == "103" ? "%d/%m/%Y" : style == "104" ? "%d.%m.%Y" : style == "108" ? "%H:%i:%s" : style == "120" ? "%Y-%m-%d %H:%i:%s" : null;
                if (IsChar(a[0])) return fmt != null ? "DATE_FORMAT(" + a[1] + ", '" + fmt + "')" : "CAST(" + a[1] + " AS " + CastTo(a[0]) + ")";
                if (fmt != null && Regex.IsMatch(a[0], "date", I)) return "STR_TO_DATE(" + a[1] + ", '" + fmt + "')";
                if (Regex.IsMatch(a[0].Trim(), "^bit$", I)) return "(" + a[1] + " <> 0)";
                return "CAST(" + a[1] + " AS " + CastTo(a[0]) + ")";
            });
            t = Call(t, "CAST", a =>
            {
                var m = Regex.Match(a[0], @"^([\s\S]+)\s+AS\s+(\w+\s*(\([^)]*\))?)\s*$", I);
                if (!m.Success || ColumnType(Regex.Match(m.Groups[2].Value, @"^\w+").Value, null) == null) return null;
                if (Regex.IsMatch(m.Groups[2].Value.Trim(), "^bit$", I)) return "(" + m.Groups[1].Value + " <> 0)";
                return "CAST(" + m.Groups[1].Value + " AS " + CastTo(m.Groups[2].Value) + ")";
            });
            // OBJECTPROPERTY yields 0 for every object and property here, ignoring its arguments,
            // unlike SQL Server, which looks the property up.
            t = Call(t, "OBJECTPROPERTY", a => "0");
            // Object ids here are CRC32 of the lower-cased table name, the same form the
            // sys.tables and sys.columns rewrites below produce; SQL Server assigns its own
            // integer ids.
            t = Call(t, "OBJECT_NAME", a => "(SELECT TABLE_NAME FROM `information_schema`.TABLES WHERE TABLE_SCHEMA = DATABASE() AND CRC32(LOWER(TABLE_NAME)) = (" + a[0] + ") LIMIT 1)");
            // built-in functions that MariaDB only knows without a space before '('
            t = Regex.Replace(t, @"\b(COUNT|SUM|MIN|MAX|AVG|SUBSTRING|SUBSTR|CAST|TRIM|NOW|DATE_ADD|DATE_SUB|EXTRACT|GROUP_CONCAT|STD|STDDEV|VARIANCE|POSITION|CURDATE|CURTIME|MID|ADDDATE|SUBDATE|BIT_AND|BIT_OR|BIT_XOR|SYSDATE)\s+\(", "$1(", I);
            t = Regex.Replace(t, @"\bmax_length\s*/\s*2\b", "max_length DIV 2", I);
            // catalog views of the current database
            t = View(t, @"master\s*\.\s*sys\s*\.\s*databases|sys\s*\.\s*databases", "SELECT SCHEMA_NAME AS name, CRC32(SCHEMA_NAME) AS database_id FROM `information_schema`.SCHEMATA", "databases");
            t = View(t, @"sys\s*\.\s*tables", "SELECT TABLE_NAME AS name, CRC32(LOWER(TABLE_NAME)) AS object_id, 'U' AS type FROM `information_schema`.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE'", "tables");
            t = View(t, @"sys\s*\.\s*columns", "SELECT CRC32(LOWER(c.TABLE_NAME)) AS object_id, c.COLUMN_NAME AS name, c.ORDINAL_POSITION AS column_id, " + TypesCase + " AS type_name, " +
                "CASE WHEN c.DATA_TYPE IN ('varchar','char') THEN 2 * c.CHARACTER_MAXIMUM_LENGTH WHEN c.DATA_TYPE LIKE '%text' OR c.DATA_TYPE LIKE '%blob' THEN 16 WHEN c.DATA_TYPE IN ('varbinary','binary') THEN c.CHARACTER_OCTET_LENGTH " +
                "WHEN c.DATA_TYPE IN ('int','mediumint','float') THEN 4 WHEN c.DATA_TYPE IN ('bigint','double','datetime') THEN 8 WHEN c.DATA_TYPE = 'smallint' THEN 2 WHEN c.DATA_TYPE = 'tinyint' THEN 1 ELSE 9 END AS max_length, " +
                "c.NUMERIC_PRECISION AS `precision`, c.NUMERIC_SCALE AS `scale`, c.IS_NULLABLE = 'YES' AS is_nullable, c.EXTRA LIKE '%auto_increment%' AS is_identity, " +
                "CRC32(" + TypesCase + ") AS system_type_id, CRC32(" + TypesCase + ") AS user_type_id FROM `information_schema`.COLUMNS c WHERE c.TABLE_SCHEMA = DATABASE()", "columns");
            t = View(t, @"sys\s*\.\s*types", "SELECT name, CRC32(name) AS system_type_id, CRC32(name) AS user_type_id FROM master.sys_types", "types");
            t = View(t, @"sys\s*\.\s*extended_properties", "SELECT CRC32(LOWER(p.tbl)) AS major_id, c.ORDINAL_POSITION AS minor_id, p.name, p.value FROM master.sys_extended_properties p " +
                "JOIN `information_schema`.COLUMNS c ON c.TABLE_SCHEMA = p.db AND c.TABLE_NAME = p.tbl AND c.COLUMN_NAME = p.col WHERE p.db = DATABASE()", "extended_properties");
            t = View(t, @"INFORMATION_SCHEMA\s*\.\s*TABLES", "SELECT TABLE_SCHEMA AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, TABLE_NAME, CASE WHEN TABLE_TYPE = 'VIEW' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM `information_schema`.TABLES WHERE TABLE_SCHEMA = DATABASE()", "TABLES");
            t = View(t, @"INFORMATION_SCHEMA\s*\.\s*VIEWS", "SELECT TABLE_SCHEMA AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, TABLE_NAME, VIEW_DEFINITION FROM `information_schema`.VIEWS WHERE TABLE_SCHEMA = DATABASE()", "VIEWS");
            // DDL
            if (Regex.IsMatch(t, @"^\s*(CREATE|ALTER)\s+TABLE\b", I))
            {
                t = Regex.Replace(t, @"\b(NON)?CLUSTERED\b", "", I);
                t = Regex.Replace(t, @"\bWITH\s*\(\s*(PAD_INDEX|STATISTICS_NORECOMPUTE|IGNORE_DUP_KEY|ALLOW_ROW_LOCKS|ALLOW_PAGE_LOCKS|FILLFACTOR|DATA_COMPRESSION|OPTIMIZE_FOR)[^)]*\)", "", I);
                t = Regex.Replace(t, @"\b(TEXTIMAGE_ON|ON)\s*PRIMARY\b(?!\s+KEY)", "", I);
                // The seed and increment are dropped, so numbering follows MariaDB's
                // AUTO_INCREMENT, whereas SQL Server starts at the seed and steps by the
                // increment.
                t = Regex.Replace(t, @"\bIDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?", "AUTO_INCREMENT UNIQUE", I);
                t = Regex.Replace(t, @"^(\s*ALTER\s+TABLE\s+\S+)\s+ADD\s+CONSTRAINT\s+\S+\s+DEFAULT\s+([\s\S]+?)\s+FOR\s+(\S+)\s*$", "$1 ALTER COLUMN $3 SET DEFAULT $2", I);
                t = Regex.Replace(t, @"\bCONSTRAINT\s+" + IdRx + @"\s+(?=DEFAULT\b)", "", I);
                t = Regex.Replace(t, @"\bWITH\s+(NO)?CHECK\s+(?=ADD\b)", "", I);
                if (Regex.IsMatch(t, @"^\s*CREATE", I)) t = Regex.Replace(t, @"(?<![,(]\s*)(?<!\bCONSTRAINT\s+" + IdRx + @"\s*)\s+(CONSTRAINT\s+" + IdRx + @"\s+)?(PRIMARY\s+KEY|UNIQUE)(\s*\()", ", $1$2$3", I);
                t = Regex.Replace(t, @"\bROWGUIDCOL\b|\bNOT\s+FOR\s+REPLICATION\b", "", I);
                t = Regex.Replace(t, @"([(,]|\bADD|\bCOLUMN)(\s*" + IdRx + @"\s+)(\w+)(\s*\(\s*(?:\d+|max)\s*(?:,\s*\d+\s*)?\))?", x =>
                {
                    string ct = ColumnType(x.Groups[3].Value, x.Groups[4].Value);
                    return ct == null ? x.Value : x.Groups[1].Value + x.Groups[2].Value + ct;
                }, I);
                var alt = Regex.Match(t, @"^(\s*ALTER\s+TABLE\s+" + IdRx + @"(?:\s*\.\s*" + IdRx + @")?\s+)(ADD|DROP\s+COLUMN|ALTER\s+COLUMN)\s+([\s\S]*)$", I);
                if (alt.Success && !Regex.IsMatch(t, @"\bSET\s+DEFAULT\b", I))
                {
                    string verb = Regex.Replace(alt.Groups[2].Value, @"\s+", " ").ToUpperInvariant();
                    if (verb == "ALTER COLUMN") verb = "MODIFY COLUMN";
                    t = alt.Groups[1].Value + string.Join(", ", Args(alt.Groups[3].Value).Select(p => verb + " " +
                        // a bare column name is quoted: some are MariaDB keywords here ("ADD system INT")
                        Regex.Replace(p, @"^(?!(?:CONSTRAINT|PRIMARY|UNIQUE|FOREIGN|CHECK|INDEX|KEY|DEFAULT)\b)([A-Za-z_]\w*)(?=\s|$)", "`$1`", I)));
                }
            }
            return t;
        }
    }
}
