// SQL Server stand-in: a TDS 7.4 endpoint (PRELOGIN without encryption, LOGIN7, SMP/MARS framing, SQL
// batches, RPC sp_executesql, transactions) on 127.0.0.1:12345 that runs the project's T-SQL on MariaDB.
// Usage: SqlServerStandIn [port] ; MariaDB is reached through WOSQL_MARIADB (a MySqlConnector connection string).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySqlConnector;

namespace SqlServerStandIn
{
    static class Program
    {
        public static string MariaDb = Environment.GetEnvironmentVariable("WOSQL_MARIADB")
            ?? "Server=127.0.0.1;Port=13306;User ID=root;Password=";

        /// Loads a T-SQL script (GO-separated batches) through the translator when database telroNor is missing.
        static int Load(string file)
        {
            var c = new Conn(null);
            c.Open("master");
            using (var chk = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = 'telronor'", c.My))
                if (Convert.ToInt32(chk.ExecuteScalar()) > 0) { Console.WriteLine("database telroNor exists: schema not loaded"); return 0; }
            string text = File.ReadAllText(file);
            if (!System.Text.RegularExpressions.Regex.IsMatch(text, @"CREATE\s+DATABASE", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                Batch.Raw(c, "CREATE DATABASE telronor");
                Batch.Raw(c, "USE telronor"); c.Db = "telroNor";
            }
            int errors = 0, n = 0;
            foreach (var b in System.Text.RegularExpressions.Regex.Split(text, @"^[ \t]*GO[ \t]*\r?$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                if (b.Trim() == "") continue;
                var run = new Batch(c, new TdsOut(), false);
                run.Run(b, null);
                n++;
                if (run.LastError != null) { errors++; Console.Error.WriteLine("batch " + n + " failed: " + System.Text.RegularExpressions.Regex.Replace(run.LastError, @"[^\p{L}\p{N}\p{P}\p{Zs}]", "") + "\n  in: " + (b.Trim().Length > 300 ? b.Trim().Substring(0, 300) + "..." : b.Trim())); }
            }
            Console.WriteLine("loaded " + file + ": " + n + " batches, " + errors + " failed");
            return errors == 0 ? 0 : 1;
        }

        static void Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "--translate")
            {
                var mk = Translator.Mask(args[1]);
                foreach (var st in Translator.Split(mk.Text)) Console.WriteLine(Translator.Unmask(mk, Translator.Translate(st), true));
                return;
            }
            Catalog.Init();
            if (args.Length == 2 && args[0] == "--load") { Environment.Exit(Load(args[1])); return; }
            // With no argument the server listens on 12345 rather than SQL Server's usual 1433,
            // and on loopback only.
            int port = args.Length > 0 ? int.Parse(args[0]) : 12345;
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                var tc = l.AcceptTcpClient();
                tc.NoDelay = true;
                new Thread(() => new Conn(tc).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// One SMP (MARS) session: its own TDS packet stream over the shared socket.
    class Smp
    {
        public ushort Sid;
        public uint SendSeq, Received;
        public MemoryStream Buf = new MemoryStream();
        public MemoryStream Msg = new MemoryStream();
        public int MsgType, MsgStatus = -1;
    }

    /// One client connection: the framing, the login and the connection-wide state.
    class Conn
    {
        readonly TcpClient tc;
        readonly NetworkStream ns;
        readonly Dictionary<ushort, Smp> smp = new Dictionary<ushort, Smp>();
        readonly Smp plain = new Smp();
        int packetSize = 4096;
        bool mars;
        public MySqlConnection My;
        public string Db = "master", LoginDb = "master";
        public bool Dmy = true, NoCount;
        public bool InTran;
        static long tranIds;
        byte[] tranId = new byte[8];

        public Conn(TcpClient c) { tc = c; ns = c?.GetStream(); }

        public void Open(string db)
        {
            My = new MySqlConnection(Program.MariaDb + ";AllowUserVariables=true;GuidFormat=None;ConvertZeroDateTime=true;AllowLoadLocalInfile=true;Pooling=false;NoBackslashEscapes=true");
            My.Open();
            Batch.Raw(this, "SET SESSION sql_mode='NO_AUTO_VALUE_ON_ZERO,NO_BACKSLASH_ESCAPES,ANSI_QUOTES,PIPES_AS_CONCAT,NO_ENGINE_SUBSTITUTION', NAMES utf8mb4 COLLATE utf8mb4_general_ci");
            Batch.Raw(this, "USE `" + db.Replace("`", "") + "`");
            Db = LoginDb = db;
        }

        byte[] Read(int n)
        {
            var b = new byte[n];
            int o = 0;
            while (o < n) { int r = ns.Read(b, o, n - o); if (r <= 0) return null; o += r; }
            return b;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var h = Read(1);
                    if (h == null) break;
                    if (h[0] == 0x53)
                    {
                        var hd = Read(15);
                        int flags = hd[0]; ushort sid = BitConverter.ToUInt16(hd, 1);
                        int len = BitConverter.ToInt32(hd, 3);
                        var payload = len > 16 ? Read(len - 16) : new byte[0];
                        if ((flags & 1) != 0) smp[sid] = new Smp { Sid = sid };
                        else if ((flags & 4) != 0) smp.Remove(sid);
                        else if ((flags & 8) != 0 && smp.TryGetValue(sid, out var s))
                        {
                            s.Received++;
                            Feed(s, payload);
                        }
                    }
                    else
                    {
                        var rest = Read(7);
                        int len = (rest[1] << 8) | rest[2];
                        var pk = new byte[len];
                        pk[0] = h[0]; Array.Copy(rest, 0, pk, 1, 7);
                        var body = Read(len - 8);
                        Array.Copy(body, 0, pk, 8, body.Length);
                        Feed(plain, pk);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("connection ended: " + e); }
            finally
            {
                try { My?.Dispose(); } catch { }
                tc.Close();
            }
        }

        /// Collects TDS packets of a session into a message and handles it once complete.
        void Feed(Smp s, byte[] data)
        {
            s.Buf.Write(data, 0, data.Length);
            var all = s.Buf.ToArray();
            int p = 0;
            while (all.Length - p >= 8)
            {
                int len = (all[p + 2] << 8) | all[p + 3];
                if (all.Length - p < len) break;
                if (s.MsgStatus < 0) { s.MsgType = all[p]; s.MsgStatus = all[p + 1]; }
                s.Msg.Write(all, p + 8, len - 8);
                bool eom = (all[p + 1] & 1) != 0;
                p += len;
                if (eom)
                {
                    var msg = s.Msg.ToArray();
                    int type = s.MsgType, status = s.MsgStatus;
                    s.Msg = new MemoryStream(); s.MsgStatus = -1;
                    Handle(s, type, status, msg);
                }
                else if (s != plain) SendSmp(s, 2, new byte[0]);
            }
            s.Buf = new MemoryStream();
            s.Buf.Write(all, p, all.Length - p);
        }

        void SendSmp(Smp s, int flags, byte[] payload)
        {
            var h = new byte[16 + payload.Length];
            h[0] = 0x53; h[1] = (byte)flags;
            BitConverter.GetBytes(s.Sid).CopyTo(h, 2);
            BitConverter.GetBytes(h.Length).CopyTo(h, 4);
            BitConverter.GetBytes(flags == 8 ? ++s.SendSeq : s.SendSeq).CopyTo(h, 8);
            BitConverter.GetBytes(s.Received + 4).CopyTo(h, 12);
            payload.CopyTo(h, 16);
            ns.Write(h, 0, h.Length);
        }

        /// Sends a tabular result message, cut into TDS packets (wrapped in SMP DATA under MARS).
        void Send(Smp s, byte[] msg, int type = 4)
        {
            int max = packetSize - 8, pos = 0, id = 1;
            do
            {
                int n = Math.Min(max, msg.Length - pos);
                var pk = new byte[n + 8];
                pk[0] = (byte)type; pk[1] = (byte)(pos + n >= msg.Length ? 1 : 0);
                pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8);
                pk[6] = (byte)id++;
                Array.Copy(msg, pos, pk, 8, n);
                pos += n;
                if (s == plain) ns.Write(pk, 0, pk.Length); else SendSmp(s, 8, pk);
            } while (pos < msg.Length);
        }

        void Handle(Smp s, int type, int status, byte[] msg)
        {
            var o = new TdsOut();
            switch (type)
            {
                case 0x12: PreLogin(msg, o); break;
                case 0x10: Login(msg, o); break;
                case 0x01:
                case 0x03:
                case 0x0E:
                    if ((status & 0x18) != 0) Reset();
                    int hl = BitConverter.ToInt32(msg, 0);
                    if (type == 0x01) new Batch(this, o, false).Run(Encoding.Unicode.GetString(msg, hl, msg.Length - hl), null);
                    else if (type == 0x03) Rpc(msg, hl, o);
                    else Tran(msg, hl, o);
                    break;
                // An attention message is answered at once with DONE_ATTN and nothing is
                // cancelled. Messages are handled one at a time, so a request is already finished
                // before the next message is read.
                case 0x06: o.Done(0xFD, TdsOut.DONE_ATTN, 0, 0); break;
                default: o.Error(4002, "Unsupported TDS message type " + type); o.Done(0xFD, TdsOut.DONE_ERROR, 0, 0); break;
            }
            if (Environment.GetEnvironmentVariable("WOSQL_TRACE") != null) Console.WriteLine("OUT> " + BitConverter.ToString(o.Ms.ToArray()));
            Send(s, o.Ms.ToArray());
        }

        /// <summary>
        /// The reply puts 2 in the ENCRYPTION option, which means encryption is not supported,
        /// whereas SQL Server can encrypt the login or the whole stream. MARS is granted exactly
        /// when the client asked for it.
        /// </summary>
        void PreLogin(byte[] msg, TdsOut o)
        {
            for (int p = 0; msg[p] != 0xFF; p += 5)
                if (msg[p] == 4) mars = msg[(msg[p + 1] << 8) | msg[p + 2]] == 1;
            // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
            var opts = new List<(int tok, byte[] val)>
            {
                (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
                (3, new byte[0]), (4, new byte[] { (byte)(mars ? 1 : 0) })
            };
            int off = opts.Count * 5 + 1;
            foreach (var (tok, val) in opts) { o.U8(tok); o.U8(off >> 8); o.U8(off); o.U8(val.Length >> 8); o.U8(val.Length); off += val.Length; }
            o.U8(0xFF);
            foreach (var (_, val) in opts) o.Bytes(val);
        }

        string LoginString(byte[] m, int at)
        {
            int ib = BitConverter.ToUInt16(m, at), cch = BitConverter.ToUInt16(m, at + 2);
            return Encoding.Unicode.GetString(m, ib, cch * 2);
        }

        /// <summary>
        /// Only the packet size and database name are read from LOGIN7. The user name and password
        /// are neither read nor checked, so any login naming a database that MariaDB can open is
        /// accepted, unlike SQL Server, which authenticates the login.
        /// </summary>
        void Login(byte[] m, TdsOut o)
        {
            packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(m, 8)));
            string db = LoginString(m, 68);
            if (db == "") db = "master";
            try
            {
                Open(db);
            }
            catch (MySqlException e)
            {
                o.Error(4060, "Cannot open database \"" + db + "\" requested by the login. The login failed. (" + e.Message + ")", 11);
                o.Done(0xFD, TdsOut.DONE_ERROR, 0, 0);
                return;
            }
            Db = LoginDb = db;
            o.EnvChange(1, db, "master");
            o.EnvChangeBin(7, TdsOut.Collation, new byte[0]);
            // The language is always reported as us_english, whatever the login's settings.
            o.EnvChange(2, "us_english", "");
            o.LoginAck();
            o.EnvChange(4, packetSize.ToString(), "4096");
            o.Done(0xFD, 0, 0, 0);
        }

        void Reset()
        {
            if (InTran) { try { Batch.Raw(this, "ROLLBACK"); } catch { } InTran = false; }
            try { Batch.Raw(this, "USE `" + LoginDb + "`"); Db = LoginDb; } catch { }
            Dmy = true; NoCount = false;
        }

        void Rpc(byte[] m, int pos, TdsOut o)
        {
            var r = new TdsIn(m, pos);
            int nameLen = r.U16();
            // Only special procedure id 10 (sp_executesql) is recognised. Any other id becomes the
            // name "?", while SQL Server accepts its other special procedure ids.
            string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Chars(nameLen);
            r.U16();
            string sql = null;
            var prms = new List<KeyValuePair<string, object>>();
            int i = 0;
            while (r.More)
            {
                string name = r.BVar(); r.U8();
                object v = r.Value();
                if (proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) && i == 0) sql = Convert.ToString(v);
                else if (!(proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) && i == 1)) prms.Add(new KeyValuePair<string, object>(name, v));
                i++;
            }
            if (sql == null)
            {
                // a stored procedure called by name: run it as EXEC with its parameters
                var sb = new StringBuilder("EXEC " + proc);
                for (int k = 0; k < prms.Count; k++) sb.Append(k == 0 ? " " : ", ").Append(prms[k].Key).Append('=').Append(prms[k].Key);
                sql = sb.ToString();
            }
            new Batch(this, o, true).Run(sql, prms);
        }

        void Tran(byte[] m, int pos, TdsOut o)
        {
            // Only begin (5), commit (7) and rollback (8) change anything. Any other
            // transaction-manager request gets a bare DONE, without the work SQL Server would do
            // for it.
            int req = BitConverter.ToUInt16(m, pos);
            try
            {
                if (req == 5)
                {
                    Batch.Raw(this, "START TRANSACTION");
                    InTran = true;
                    tranId = BitConverter.GetBytes(Interlocked.Increment(ref tranIds));
                    o.EnvChangeBin(8, tranId, new byte[0]);
                }
                else if (req == 7 || req == 8)
                {
                    Batch.Raw(this, req == 7 ? "COMMIT" : "ROLLBACK");
                    InTran = false;
                    o.EnvChangeBin(req == 7 ? 9 : 10, new byte[0], tranId);
                }
                o.Done(0xFD, 0, 0, 0);
            }
            catch (MySqlException e)
            {
                o.Error(3902, e.Message); o.Done(0xFD, TdsOut.DONE_ERROR, 0, 0);
            }
        }
    }
}
