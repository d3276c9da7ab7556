// SQL Server stand-in: runs one T-SQL batch (or sp_executesql text) statement by statement on MariaDB:
// IF/ELSE/BEGIN-END flow, USE, SET DATEFORMAT, the system procedures and DBCC/BULK INSERT forms the code
// sends, then everything else through Translator; results go back as TDS tokens with their row counts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerStandIn
{
    class SqlError : Exception
    {
        public int Number, Class;
        public SqlError(int number, string msg, int cls = 16) : base(msg) { Number = number; Class = cls; }
    }

    class BreakLoop : Exception { }

    static class Catalog
    {
        /// The stand-in's own tables in database master: type names and the extended properties.
        public static void Init()
        {
            using var my = new MySqlConnection(Program.MariaDb);
            my.Open();
            foreach (var q in new[]
            {
                "CREATE DATABASE IF NOT EXISTS master",
                "CREATE TABLE IF NOT EXISTS master.sys_types (name VARCHAR(60) PRIMARY KEY)",
                "INSERT IGNORE INTO master.sys_types VALUES ('bit'),('tinyint'),('smallint'),('int'),('bigint'),('decimal'),('money'),('float'),('real'),('datetime'),('smalldatetime'),('date'),('time'),('nvarchar'),('nchar'),('ntext'),('image'),('varbinary'),('binary')",
                "CREATE TABLE IF NOT EXISTS master.sys_extended_properties (db VARCHAR(64), tbl VARCHAR(64), col VARCHAR(64), name VARCHAR(128), value LONGTEXT, PRIMARY KEY (db, tbl, col, name))",
                "CREATE TABLE IF NOT EXISTS master.sys_computed (db VARCHAR(64), tbl VARCHAR(64), col VARCHAR(64), expr LONGTEXT, PRIMARY KEY (db, tbl, col))"
            })
                new MySqlCommand(q, my).ExecuteNonQuery();
            using var r = new MySqlCommand("SELECT db, tbl, col, expr FROM master.sys_computed", my).ExecuteReader();
            while (r.Read()) Computed.Add(new[] { r.GetString(0), r.GetString(1), r.GetString(2), r.GetString(3) });
        }

        /// Computed columns (db, table, column, MariaDB expression): MariaDB can't compute one from the current
        /// date, so each is a plain column set again from its expression before a statement that may read it.
        public static readonly List<string[]> Computed = new List<string[]>();
    }

    class Batch
    {
        const RegexOptions I = RegexOptions.IgnoreCase;
        readonly Conn c;
        readonly TdsOut o;
        readonly bool rpc;
        List<KeyValuePair<string, object>> prms;
        Masked m;
        readonly Dictionary<string, Rowset> cursors = new Dictionary<string, Rowset>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, int> cursorPos = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        int fetchStatus = -1;
        /// column name -> byte size of an explicit CONVERT/CAST to an integer type in the running statement
        readonly Dictionary<string, int> casts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        public string LastError;

        public Batch(Conn conn, TdsOut output, bool isRpc) { c = conn; o = output; rpc = isRpc; }

        int DoneTok => rpc ? 0xFF : 0xFD;

        public static void Raw(Conn c, string sql) { using var cmd = new MySqlCommand(sql, c.My); cmd.ExecuteNonQuery(); }

        public void Run(string sql, List<KeyValuePair<string, object>> p)
        {
            prms = p ?? new List<KeyValuePair<string, object>>();
            bool err = false;
            // SET FMTONLY ON, which SQL Server answers with column metadata only, is removed here,
            // so the wrapped statements really run, return their rows and make their changes.
            try
            {
                // the SET options SqlClient wraps around a KeyInfo/SchemaOnly command
                sql = Regex.Replace(sql, @"\s*SET\s+(FMTONLY|NO_BROWSETABLE)\s+(ON|OFF)\s*;?", " ", I);
                m = Translator.Mask(sql);
                var st = Translator.Split(m.Text);
                // Any error ends the whole batch here, whereas SQL Server carries on after a
                // statement-level error such as a duplicate key.
                RunRange(st, 0, st.Count);
            }
            catch (SqlError e) { o.Error(e.Number, e.Message, e.Class); err = true; LastError = e.Message; }
            catch (MySqlException e) { o.Error(Number(e), e.Message); err = true; LastError = e.Message; }
            catch (Exception e) { o.Error(50000, "Stand-in error: " + e.Message); err = true; Console.Error.WriteLine(e); LastError = e.Message; }
            if (err && Environment.GetEnvironmentVariable("WOSQL_TRACE") != null) Console.WriteLine("ERR> " + LastError + "\n  in: " + sql);
            if (rpc) { o.ReturnStatus(err ? -6 : 0); o.Done(0xFE, err ? TdsOut.DONE_ERROR : 0, 0xE0, 0); }
            else o.Done(0xFD, err ? TdsOut.DONE_ERROR : 0, 0, 0);
        }

        static int Number(MySqlException e)
        {
            // Only these six MariaDB errors get the matching SQL Server number. The message stays
            // MariaDB's own text, and any other error becomes 50000 plus the MariaDB number.
            switch (e.Number)
            {
                case 1062: return 2627;
                case 1146: return 208;
                case 1054: return 207;
                case 1049: return 911;
                case 1050: return 2714;
                case 1064: return 102;
                default: return 50000 + e.Number;
            }
        }

        static string First(string s) => Regex.Match(s, @"^\s*(\S+?)(?=[\s(;]|$)").Groups[1].Value.ToUpperInvariant();
        static bool Is(string s, string w) => s.Trim().Equals(w, StringComparison.OrdinalIgnoreCase);

        int BlockEnd(List<string> st, int s, int to)
        {
            if (s >= to) return to;
            if (Is(st[s], "BEGIN"))
            {
                int d = 0;
                for (int i = s; i < to; i++) { if (Is(st[i], "BEGIN")) d++; else if (Is(st[i], "END") && --d == 0) return i + 1; }
                throw new SqlError(102, "Incorrect syntax: BEGIN without END.");
            }
            if (First(st[s]) == "IF")
            {
                int e = BlockEnd(st, s + 1, to);
                if (e < to && Is(st[e], "ELSE")) e = BlockEnd(st, e + 1, to);
                return e;
            }
            return s + 1;
        }

        void RunRange(List<string> st, int from, int to)
        {
            for (int i = from; i < to;)
            {
                string s = st[i];
                if (First(s) == "IF")
                {
                    bool cond = Cond(s.Trim().Substring(2));
                    int te = BlockEnd(st, i + 1, to), next = te, es = -1, ee = -1;
                    if (te < to && Is(st[te], "ELSE")) { es = te + 1; ee = BlockEnd(st, es, to); next = ee; }
                    if (cond) RunRange(st, i + 1, te); else if (es >= 0) RunRange(st, es, ee);
                    i = next;
                }
                else if (First(s) == "WHILE")
                {
                    int e = BlockEnd(st, i + 1, to);
                    // The loop stops after a million passes, a limit SQL Server does not have.
                    for (int n = 0; n < 1000000 && Cond(s.Trim().Substring(5)); n++)
                    {
                        try { RunRange(st, i + 1, e); }
                        catch (BreakLoop) { break; }
                    }
                    i = e;
                }
                else if (Is(s, "BREAK")) throw new BreakLoop();
                else if (Is(s, "BEGIN"))
                {
                    int e = BlockEnd(st, i, to);
                    RunRange(st, i + 1, e - 1);
                    i = e;
                }
                else { Exec(s); i++; }
            }
        }

        bool Cond(string cond)
        {
            cond = System.Text.RegularExpressions.Regex.Replace(cond, @"@@FETCH_STATUS\b", fetchStatus.ToString(), I);
            var rs = Query(Translator.Translate("SELECT CASE WHEN " + cond + " THEN 1 ELSE 0 END"));
            return rs.Rows.Count > 0 && Convert.ToInt32(rs.Rows[0][0]) == 1;
        }

        string Id(string tok) => m.Name(tok);
        string Arg(string tok) { tok = tok.Trim(); return m.Lit(tok) ?? Id(tok); }

        void Exec(string s)
        {
            s = s.Trim();
            Match x;
            string W = First(s);
            casts.Clear();
            foreach (Match cv in Regex.Matches(s, @"\b(CONVERT|CAST)\s*\(", I))
            {
                int close = Translator.Close(s, cv.Index + cv.Length - 1);
                if (close < 0) continue;
                var ty = Regex.Match(s.Substring(cv.Index, close - cv.Index), cv.Groups[1].Value.ToUpperInvariant() == "CAST" ? @"\bAS\s+(tinyint|smallint|int|bigint)\s*$" : @"^\w+\s*\(\s*(tinyint|smallint|int|bigint)\s*,", I);
                var al = Regex.Match(s.Substring(close + 1), @"^\s*(?:AS\s+)?(" + Translator.IdRx + ")", I);
                if (ty.Success && al.Success) casts[Id(al.Groups[1].Value)] = 1 << Array.IndexOf(new[] { "tinyint", "smallint", "int", "bigint" }, ty.Groups[1].Value.ToLowerInvariant());
            }
            if ((x = Regex.Match(s, @"^USE\s+(" + Translator.IdRx + ")$", I)).Success)
            {
                string db = Id(x.Groups[1].Value);
                try { Raw(c, "USE `" + db.Replace("`", "") + "`"); }
                catch (MySqlException) { throw new SqlError(911, "Database '" + db + "' does not exist. Make sure that the name is entered correctly."); }
                string old = c.Db; c.Db = db;
                o.EnvChange(1, db, old);
                return;
            }
            if ((x = Regex.Match(s, @"^SET\s+DATEFORMAT\s+(\w+)", I)).Success) { c.Dmy = x.Groups[1].Value.Equals("dmy", StringComparison.OrdinalIgnoreCase); return; }
            if ((x = Regex.Match(s, @"^SET\s+NOCOUNT\s+(ON|OFF)", I)).Success) { c.NoCount = x.Groups[1].Value.ToUpperInvariant() == "ON"; return; }
            // IDENTITY_INSERT is accepted and ignored, whereas SQL Server refuses explicit
            // identity values unless it is ON. MariaDB takes explicit values for an AUTO_INCREMENT
            // column anyway.
            if (Regex.IsMatch(s, @"^SET\s+IDENTITY_INSERT\b", I)) return;
            if ((x = Regex.Match(s, @"^EXEC(?:UTE)?\s+(?:sys\s*\.\s*)?(\w+)\s*([\s\S]*)$", I)).Success) { Proc(x.Groups[1].Value, x.Groups[2].Value); return; }
            if ((x = Regex.Match(s, @"^DBCC\s+CHECKIDENT\s*\(\s*([^,)]+?)\s*(?:,\s*RESEED\s*(?:,\s*(-?\d+))?)?\s*\)", I)).Success)
            {
                string t = Arg(x.Groups[1].Value);
                long n = x.Groups[2].Success ? long.Parse(x.Groups[2].Value) : 0;
                Raw(c, "ALTER TABLE `" + t.Replace("dbo.", "") + "` AUTO_INCREMENT = " + (n + 1));
                return;
            }
            if ((x = Regex.Match(s, @"^BULK\s+INSERT\s+(\S+)\s+FROM\s+(\S+)(?:\s+WITH\s*\(([\s\S]*)\))?", I)).Success) { Bulk(Id(Regex.Replace(x.Groups[1].Value, @"^.*\.", "")), Arg(x.Groups[2].Value), x.Groups[3].Value); return; }
            if ((x = Regex.Match(s, @"^(BACKUP|RESTORE)\s+DATABASE\s+(\S+)\s+(?:TO|FROM)\s+DISK\s*=\s*(\S+)([\s\S]*)$", I)).Success)
            {
                string db = Arg(x.Groups[2].Value), file = Arg(x.Groups[3].Value);
                string Val(string v) => v.StartsWith("@") ? prms.FirstOrDefault(p => p.Key.Equals(v, StringComparison.OrdinalIgnoreCase)).Value?.ToString() ?? v : v;
                db = Val(db); file = Regex.Replace(Val(file).Replace('\\', '/'), "^[A-Za-z]:/", "/");
                // a bare file name goes to the instance's default backup folder, as SQL Server resolves it
                string root = Instance(db);
                if (!Path.IsPathRooted(file)) file = root + "backup/" + file;
                if (x.Groups[1].Value.ToUpperInvariant() == "BACKUP") Backup(db, file); else Restore(db, file, Regex.IsMatch(x.Groups[4].Value, @"\bREPLACE\b", I));
                o.Done(DoneTok, TdsOut.DONE_MORE, 0, 0);
                return;
            }
            // local variables are MariaDB user variables; a cursor is its buffered result set
            if ((x = Regex.Match(s, @"^DECLARE\s+(\w+)\s+CURSOR\s+(?:LOCAL\s+|FAST_FORWARD\s+|READ_ONLY\s+)*FOR\s+([\s\S]+)$", I)).Success) { cursors[x.Groups[1].Value] = Query(Translator.Translate(x.Groups[2].Value)); return; }
            // The declared type is not kept. The variable is a MariaDB session variable, so it
            // outlives the batch, whereas a SQL Server local variable ends with its batch.
            if ((x = Regex.Match(s, @"^DECLARE\s+(@[\s\S]+)$", I)).Success)
            {
                foreach (var d in Translator.Args(x.Groups[1].Value))
                {
                    var dv = Regex.Match(d, @"^(@\w+)\s+(?:AS\s+)?\w+(?:\s*\([^)]*\))?(?:\s*=\s*([\s\S]+))?$", I);
                    if (dv.Success) RunMy(Translator.Unmask(m, Translator.Translate("SET " + dv.Groups[1].Value + " = " + (dv.Groups[2].Success ? dv.Groups[2].Value : "NULL")), c.Dmy), -1);
                }
                return;
            }
            // The cursor's rows were read when it was declared, not at OPEN as in SQL Server. OPEN
            // only rewinds it, and CLOSE and DEALLOCATE leave it in place, so it can be opened
            // again without a new DECLARE.
            if ((x = Regex.Match(s, @"^OPEN\s+(\w+)$", I)).Success) { cursorPos[x.Groups[1].Value] = 0; return; }
            if (Regex.IsMatch(s, @"^(CLOSE|DEALLOCATE)\s+\w+$", I)) return;
            if ((x = Regex.Match(s, @"^FETCH\s+(?:NEXT\s+)?FROM\s+(\w+)\s+INTO\s+([\s\S]+)$", I)).Success)
            {
                var crs = cursors[x.Groups[1].Value];
                int at = cursorPos.TryGetValue(x.Groups[1].Value, out var pp) ? pp : 0;
                fetchStatus = at < crs.Rows.Count ? 0 : -1;
                if (fetchStatus != 0) return;
                cursorPos[x.Groups[1].Value] = at + 1;
                var vars = Translator.Args(x.Groups[2].Value);
                using var cmd = new MySqlCommand("SET " + string.Join(", ", vars.Select((v, k) => v + " = @__f" + k)), c.My);
                for (int k = 0; k < vars.Count; k++) cmd.Parameters.AddWithValue("@__f" + k, crs.Rows[at][k]);
                cmd.ExecuteNonQuery();
                return;
            }

            // CREATE TABLE t (..., name AS (expr)): a plain column, remembered with its expression
            string[] computed = null;
            if ((x = Regex.Match(s, @"^CREATE\s+TABLE\s+(?:\S+\.)?(" + Translator.IdRx + @")", I)).Success
                && Regex.Match(s, @"([(,]\s*)(" + Translator.IdRx + @")\s+AS\s*\(", I) is var cm && cm.Success)
            {
                int open = cm.Index + cm.Length - 1, close = Translator.Close(s, open);
                string expr = Translator.Unmask(m, Translator.Translate("SELECT " + s.Substring(open, close - open + 1)), c.Dmy).Substring(7);
                computed = new[] { c.Db.ToLowerInvariant(), Id(x.Groups[1].Value).ToLowerInvariant(), Id(cm.Groups[2].Value), expr };
                // The computed column becomes int NULL whatever its expression's type. It holds a
                // stored value that is refreshed before later statements. SQL Server, by contrast,
                // types the column by its expression and computes it when read.
                s = s.Substring(0, cm.Index) + cm.Groups[1].Value + cm.Groups[2].Value + " int NULL" + s.Substring(close + 1);
            }
            string plain = Translator.Unmask(m, s, c.Dmy);
            lock (Catalog.Computed)
                foreach (var k in Catalog.Computed.Where(k => k[0].Equals(c.Db, StringComparison.OrdinalIgnoreCase) && plain.IndexOf(k[1], StringComparison.OrdinalIgnoreCase) >= 0))
                    try { Raw(c, "UPDATE `" + k[1] + "` SET `" + k[2] + "` = " + k[3] + " WHERE NOT (`" + k[2] + "` <=> " + k[3] + ")"); }
                    catch (MySqlException) { } // the table is being created or dropped

            string t2 = Translator.Translate(s);
            // INSERT INTO t VALUES (...) without a column list leaves out the identity column, as SQL Server does
            if ((x = Regex.Match(t2, @"^\s*INSERT\s+(?:INTO\s+)?(" + Translator.IdRx + @")\s*VALUES\b", I)).Success)
            {
                var cols = Query("SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = '" + Id(x.Groups[1].Value).Replace("'", "''") + "' AND EXTRA NOT LIKE '%auto_increment%' ORDER BY ORDINAL_POSITION", false);
                lock (Catalog.Computed) cols.Rows.RemoveAll(r => Catalog.Computed.Any(k => k[0].Equals(c.Db, StringComparison.OrdinalIgnoreCase) && k[1].Equals(Id(x.Groups[1].Value), StringComparison.OrdinalIgnoreCase) && k[2].Equals(r[0].ToString(), StringComparison.OrdinalIgnoreCase)));
                string list = string.Join(", ", cols.Rows.Select(r => "`" + r[0] + "`"));
                t2 = t2.Substring(0, x.Groups[1].Index + x.Groups[1].Length) + " (" + list + ") " + t2.Substring(x.Groups[1].Index + x.Groups[1].Length);
            }
            int cur = W == "INSERT" ? 0xC3 : W == "UPDATE" ? 0xC5 : W == "DELETE" ? 0xC4 : W == "SELECT" ? 0xC1 : 0;
            RunMy(Translator.Unmask(m, t2, c.Dmy), cur);
            if (computed != null)
            {
                using var cmd = new MySqlCommand("REPLACE INTO master.sys_computed VALUES (@d, @t, @c, @e)", c.My);
                cmd.Parameters.AddWithValue("@d", computed[0]); cmd.Parameters.AddWithValue("@t", computed[1]);
                cmd.Parameters.AddWithValue("@c", computed[2]); cmd.Parameters.AddWithValue("@e", computed[3]);
                cmd.ExecuteNonQuery();
                lock (Catalog.Computed) { Catalog.Computed.RemoveAll(k => k[0] == computed[0] && k[1] == computed[1] && k[2] == computed[2]); Catalog.Computed.Add(computed); }
            }
            // a dropped table takes its column descriptions with it
            if ((x = Regex.Match(s, @"^DROP\s+TABLE\s+(?:IF\s+EXISTS\s+)?(?:\S+\.)?(" + Translator.IdRx + @")\s*$", I)).Success)
                Exists("DELETE FROM master.sys_extended_properties WHERE db = DATABASE() AND tbl = LOWER(@t) AND @c = @n", Id(x.Groups[1].Value), "", "");
            else if ((x = Regex.Match(s, @"^ALTER\s+TABLE\s+(?:\S+\.)?(" + Translator.IdRx + @")\s+DROP\s+COLUMN\s+(" + Translator.IdRx + @")\s*$", I)).Success)
                Exists("DELETE FROM master.sys_extended_properties WHERE db = DATABASE() AND tbl = LOWER(@t) AND col = @c AND @n = @n", Id(x.Groups[1].Value), Id(x.Groups[2].Value), "");
        }

        MySqlCommand Cmd(string sql)
        {
            var cmd = new MySqlCommand(sql, c.My);
            foreach (var p in prms)
                if (Regex.IsMatch(sql, Regex.Escape(p.Key) + @"\b", I)) cmd.Parameters.AddWithValue(p.Key, p.Value);
            return cmd;
        }

        /// Runs translated (masked) SQL and returns its first result set, without sending it.
        Rowset Query(string masked, bool unmask = true)
        {
            using var cmd = Cmd(unmask ? Translator.Unmask(m, masked, c.Dmy) : masked);
            using var r = cmd.ExecuteReader();
            return Read(r);
        }

        void RunMy(string sql, int curCmd)
        {
            if (Environment.GetEnvironmentVariable("WOSQL_TRACE") != null) Console.WriteLine("SQL> " + sql);
            using var cmd = Cmd(sql);
            using var r = cmd.ExecuteReader();
            bool any = false;
            do
            {
                if (r.FieldCount == 0) continue;
                any = true;
                var rs = Read(r);
                Send(rs);
            } while (r.NextResult());
            if (!any && curCmd >= 0)
            {
                bool dml = curCmd == 0xC3 || curCmd == 0xC4 || curCmd == 0xC5;
                o.Done(DoneTok, TdsOut.DONE_MORE | (dml && !c.NoCount ? TdsOut.DONE_COUNT : 0), curCmd, r.RecordsAffected);
            }
        }

        void Send(Rowset rs)
        {
            o.Metadata(rs);
            foreach (var row in rs.Rows) o.Row(rs, row);
            o.Done(DoneTok, TdsOut.DONE_MORE | (c.NoCount ? 0 : TdsOut.DONE_COUNT), 0xC1, rs.Rows.Count);
        }

        Rowset Read(MySqlDataReader r)
        {
            var rs = new Rowset();
            var schema = r.GetColumnSchema();
            for (int i = 0; i < r.FieldCount; i++)
            {
                var dc = (MySqlDbColumn)schema[i];
                var t = r.GetFieldType(i);
                bool expr = string.IsNullOrEmpty(dc.BaseTableName);
                var col = new Col { Name = r.GetName(i), Nullable = dc.AllowDBNull ?? true, Identity = dc.IsAutoIncrement ?? false };
                if (t == typeof(bool) || (dc.ProviderType == MySqlDbType.Bit && dc.ColumnSize == 1)) col.Kind = Kind.Bit;
                else if (t == typeof(byte)) { col.Kind = Kind.Int; col.Len = 1; }
                else if (t == typeof(sbyte) || t == typeof(short)) { col.Kind = Kind.Int; col.Len = 2; }
                else if (t == typeof(int) || t == typeof(ushort)) { col.Kind = Kind.Int; col.Len = 4; }
                else if (t == typeof(long) || t == typeof(uint) || t == typeof(ulong)) { col.Kind = Kind.Int; col.Len = expr ? 0 : 8; }
                else if (t == typeof(float)) col.Kind = Kind.Real;
                else if (t == typeof(double)) col.Kind = Kind.Float;
                else if (t == typeof(decimal))
                {
                    col.Kind = Kind.Dec;
                    col.Scale = (byte)Math.Min(38, dc.NumericScale ?? 0);
                    col.Prec = (byte)Math.Max(col.Scale + 1, Math.Min(38, dc.NumericPrecision ?? 18));
                    if (expr && col.Scale == 0) { col.Kind = Kind.Int; col.Len = 0; }
                }
                else if (t == typeof(DateTime)) col.Kind = Kind.DateTime;
                else if (t == typeof(byte[])) { int n = dc.ColumnSize ?? 0; col.Kind = n > 0 && n <= 8000 ? Kind.Bin : Kind.BinMax; col.Len = n; }
                else if (dc.ProviderType == MySqlDbType.Null) { col.Kind = Kind.Int; col.Len = 4; }
                else { int n = dc.ColumnSize ?? 0; col.Kind = n > 0 && n <= 4000 ? Kind.NStr : Kind.NStrMax; col.Len = n; }
                rs.Cols.Add(col);
            }
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++)
                {
                    try { row[i] = r.GetValue(i); }
                    catch (InvalidCastException) { row[i] = DBNull.Value; }
                    // A time value goes to the client as text, not as SQL Server's time type.
                    if (row[i] is TimeSpan ts) row[i] = ts.ToString();
                }
                rs.Rows.Add(row);
            }
            // integer expressions (COUNT, SUM of int, @@IDENTITY) come back as int when every value fits, as in SQL Server;
            // an explicit CONVERT/CAST keeps the type it names
            for (int i = 0; i < rs.Cols.Count; i++)
            {
                var col = rs.Cols[i];
                if (col.Kind == Kind.Int && casts.TryGetValue(col.Name, out int size)) col.Len = size;
                if (col.Kind == Kind.Int && col.Len == 0)
                {
                    bool fits = rs.Rows.All(row => row[i] is DBNull || (Convert.ToDecimal(row[i]) >= int.MinValue && Convert.ToDecimal(row[i]) <= int.MaxValue));
                    col.Len = fits ? 4 : 8;
                }
                if (col.Kind == Kind.NStr && rs.Rows.Any(row => row[i] is string sv && sv.Length > col.Len)) col.Kind = Kind.NStrMax;
            }
            return rs;
        }

        /// System stored procedures: sp_addextendedproperty, sp_helpfile, sp_executesql; others are refused.
        void Proc(string name, string args)
        {
            var a = Translator.Args(args.Trim());
            var named = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var pos = new List<string>();
            foreach (var arg in a.Where(z => z != ""))
            {
                var nm = Regex.Match(arg, @"^(@\w+)\s*=\s*([\s\S]*)$");
                string v = nm.Success ? nm.Groups[2].Value.Trim() : arg;
                string val = m.Lit(v) ?? prms.FirstOrDefault(p => p.Key.Equals(v, StringComparison.OrdinalIgnoreCase)).Value?.ToString() ?? Id(v);
                if (nm.Success) named[nm.Groups[1].Value] = val; else pos.Add(val);
            }
            string P(string key, int i) => named.TryGetValue(key, out var v) ? v : i < pos.Count ? pos[i] : null;
            switch (name.ToLowerInvariant())
            {
                case "sp_addextendedproperty":
                    {
                        string pn = P("@name", 0), pv = P("@value", 1), tbl = P("@level1name", 5), col = P("@level2name", 7) ?? "";
                        string db = Query("SELECT DATABASE()", false).Rows[0][0].ToString();
                        var exists = Exists("SELECT 1 FROM master.sys_extended_properties WHERE db = '" + db.Replace("'", "''") + "' AND tbl = @t AND col = @c AND name = @n", tbl, col, pn);
                        if (exists) throw new SqlError(15233, "Property cannot be added. Property '" + pn + "' already exists for '" + "dbo." + tbl + (col == "" ? "" : "." + col) + "'.");
                        using var cmd = new MySqlCommand("REPLACE INTO master.sys_extended_properties VALUES (DATABASE(), LOWER(@t), @c, @n, @v)", c.My);
                        cmd.Parameters.AddWithValue("@t", tbl); cmd.Parameters.AddWithValue("@c", col); cmd.Parameters.AddWithValue("@n", pn); cmd.Parameters.AddWithValue("@v", pv);
                        cmd.ExecuteNonQuery();
                        o.Done(DoneTok, TdsOut.DONE_MORE, 0xE0, 0);
                        return;
                    }
                case "sp_helpfile":
                    {
                        string dir = Instance(c.Db) + "DATA/";
                        var rs = new Rowset();
                        foreach (var n in new[] { "name", "fileid", "filename", "filegroup", "size", "maxsize", "growth", "usage" })
                            rs.Cols.Add(new Col { Name = n, Kind = n == "fileid" ? Kind.Int : Kind.NStr, Len = n == "fileid" ? 2 : 260 });
                        // Size, maxsize and growth are fixed text here, not the sizes of the empty
                        // placeholder files, unlike SQL Server, which reports the real figures.
                        rs.Rows.Add(new object[] { c.Db, (short)1, dir + c.Db + ".mdf", "PRIMARY", "8192 KB", "Unlimited", "65536 KB", "data only" });
                        rs.Rows.Add(new object[] { c.Db + "_log", (short)2, dir + c.Db + "_log.ldf", null, "8192 KB", "2147483648 KB", "65536 KB", "log only" });
                        Send(rs);
                        return;
                    }
                // Any procedure other than these two, when reached through EXEC, fails with 2812,
                // although SQL Server has the other system procedures.
                default:
                    throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            }
        }

        /// The instance folder, beside MariaDB's data folder, holds DATA and backup as an installed server does;
        /// the data and log files of db that sp_helpfile names are empty placeholders in DATA.
        string Instance(string db)
        {
            string root = Path.GetDirectoryName(Query("SELECT @@datadir", false).Rows[0][0].ToString().TrimEnd('/')) + "/mssql/";
            Directory.CreateDirectory(root + "DATA"); Directory.CreateDirectory(root + "backup");
            foreach (var f in new[] { db + ".mdf", db + "_log.ldf" })
                if (!File.Exists(root + "DATA/" + f)) File.WriteAllBytes(root + "DATA/" + f, new byte[0]);
            return root;
        }

        bool Exists(string sql, string t, string col, string n)
        {
            using var cmd = new MySqlCommand(sql, c.My);
            cmd.Parameters.AddWithValue("@t", t); cmd.Parameters.AddWithValue("@c", col); cmd.Parameters.AddWithValue("@n", n);
            using var r = cmd.ExecuteReader();
            return r.Read();
        }

        const string Sep = "\n;;\n";

        /// BACKUP DATABASE: the tables and views of db as MariaDB statements (values in hex) in one file; a zero date
        /// (read as DateTime.MinValue) is written back as zero.
        void Backup(string db, string file)
        {
            // The file is plain MariaDB SQL joined by Sep, not a SQL Server backup, so SQL Server
            // itself could not restore it.
            var parts = new List<string>();
            string q = db.Replace("`", "");
            var tables = Query("SELECT TABLE_NAME, TABLE_TYPE FROM information_schema.TABLES WHERE TABLE_SCHEMA = '" + q.Replace("'", "''") + "' ORDER BY TABLE_TYPE, TABLE_NAME", false);
            foreach (var t in tables.Rows)
            {
                bool view = t[1].ToString() == "VIEW";
                var def = Query("SHOW CREATE " + (view ? "VIEW" : "TABLE") + " `" + q + "`.`" + t[0] + "`", false);
                // a view is created again by whoever restores it (without a grant table its DEFINER is empty)
                parts.Add(Regex.Replace(def.Rows[0][1].ToString(), @"\bDEFINER\s*=\s*\S+\s+", ""));
                if (view) continue;
                var data = Query("SELECT * FROM `" + q + "`.`" + t[0] + "`", false);
                foreach (var r in data.Rows)
                    parts.Add("INSERT INTO `" + t[0] + "` VALUES (" + string.Join(",", r.Select(v =>
                        v is DBNull || v == null ? "NULL" : v is string sv ? "X'" + Convert.ToHexString(Encoding.UTF8.GetBytes(sv)) + "'" : v is byte[] bv ? (bv.Length == 0 ? "''" : "X'" + Convert.ToHexString(bv) + "'")
                        : v is DateTime dv ? (dv == DateTime.MinValue ? "'0000-00-00'" : "'" + dv.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'") : v is bool bo ? (bo ? "1" : "0") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))) + ")");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllText(file, string.Join(Sep, parts));
        }

        /// RESTORE DATABASE from a file written by Backup.
        void Restore(string db, string file, bool replace)
        {
            if (!File.Exists(file)) throw new SqlError(3201, "Cannot open backup device '" + file + "'. Operating system error 2(The system cannot find the file specified.).");
            string q = db.Replace("`", "");
            bool exists = Query("SELECT 1 FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = '" + q.Replace("'", "''") + "'", false).Rows.Count > 0;
            // Here 3154 is raised whenever the database exists and REPLACE is missing, whatever
            // database the file holds. SQL Server raises it for a backup of another database.
            if (exists && !replace) throw new SqlError(3154, "The backup set holds a backup of a database other than the existing '" + db + "' database.");
            string cur = Query("SELECT DATABASE()", false).Rows[0][0]?.ToString();
            if (exists) Raw(c, "DROP DATABASE `" + q + "`");
            Raw(c, "CREATE DATABASE `" + q + "`");
            Raw(c, "USE `" + q + "`");
            foreach (var st in File.ReadAllText(file).Split(Sep)) if (st.Trim() != "") Raw(c, st);
            Raw(c, "USE `" + (string.IsNullOrEmpty(cur) || cur.Equals(q, StringComparison.OrdinalIgnoreCase) ? q : cur) + "`");
        }

        /// BULK INSERT of a text file on this machine (a Windows path is read with '/' separators).
        void Bulk(string table, string path, string opts)
        {
            string Opt(string k, string d)
            {
                var x = Regex.Match(opts ?? "", k + @"\s*=\s*(\S+?)\s*(,|$)", I);
                return x.Success ? Arg(x.Groups[1].Value).Replace("\\t", "\t").Replace("\\n", "\n") : d;
            }
            string ft = Opt("FIELDTERMINATOR", "\t"), rt = Opt("ROWTERMINATOR", "\n");
            int firstRow = int.TryParse(Opt("FIRSTROW", "1"), out var fr) ? fr : 1;
            string file = Regex.Replace(path.Replace('\\', '/'), "^[A-Za-z]:/", "/");
            if (!File.Exists(file)) throw new SqlError(4860, "Cannot bulk load. The file \"" + path + "\" does not exist.");
            var bytes = File.ReadAllBytes(file);
            string text;
            try { text = new UTF8Encoding(false, true).GetString(bytes); } catch (DecoderFallbackException) { text = Encoding.Latin1.GetString(bytes); }
            var lines = text.Split(rt).Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).Skip(firstRow - 1).ToList();
            int ncol = Query("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = '" + table.Replace("'", "''") + "'", false).Rows[0][0] is var nc ? Convert.ToInt32(nc) : 0;
            long n = 0;
            for (int s = 0; s < lines.Count; s += 500)
            {
                var sb = new StringBuilder("INSERT INTO `" + table + "` VALUES ");
                var chunk = lines.Skip(s).Take(500).ToList();
                for (int k = 0; k < chunk.Count; k++)
                {
                    var f = chunk[k].Split(ft).ToList();
                    while (f.Count < ncol) f.Add("");
                    sb.Append(k == 0 ? "(" : ",(").Append(string.Join(",", f.Take(ncol).Select(v => "'" + v.Replace("'", "''") + "'"))).Append(')');
                }
                using var cmd = new MySqlCommand(sb.ToString(), c.My);
                n += cmd.ExecuteNonQuery();
            }
            o.Done(DoneTok, TdsOut.DONE_MORE | TdsOut.DONE_COUNT, 0xC3, n);
        }
    }
}
