// SQL Server stand-in: TDS 7.4 token writer (login answers, result sets, DONE counts, errors) and the
// reader of RPC parameter values. Only the token and type forms that Mono's SqlClient needs are written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    enum Kind { Int, Bit, Real, Float, Dec, DateTime, NStr, NStrMax, Bin, BinMax }

    class Col
    {
        public string Name;
        public Kind Kind;
        public int Len;          // bytes for Int/Real/Float, characters for NStr, bytes for Bin
        public byte Prec, Scale;
        public bool Nullable = true, Identity;
    }

    class Rowset
    {
        public List<Col> Cols = new List<Col>();
        public List<object[]> Rows = new List<object[]>();
    }

    class TdsOut
    {
        public readonly MemoryStream Ms = new MemoryStream();
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public void U8(int v) { Ms.WriteByte((byte)v); }
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void U32(long v) { U16((int)(v & 0xFFFF)); U16((int)((v >> 16) & 0xFFFF)); }
        public void U64(ulong v) { U32((long)(v & 0xFFFFFFFF)); U32((long)(v >> 32)); }
        public void Bytes(byte[] b) { Ms.Write(b, 0, b.Length); }
        public void BVar(string s) { s ??= ""; U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(int type, string nv, string ov)
        {
            var b = new TdsOut(); b.U8(type); b.BVar(nv); b.BVar(ov);
            U8(0xE3); U16((int)b.Ms.Length); Bytes(b.Ms.ToArray());
        }

        public void EnvChangeBin(int type, byte[] nv, byte[] ov)
        {
            U8(0xE3); U16(3 + nv.Length + ov.Length); U8(type);
            U8(nv.Length); Bytes(nv); U8(ov.Length); Bytes(ov);
        }

        public void LoginAck()
        {
            var b = new TdsOut(); b.U8(1); b.Bytes(new byte[] { 0x74, 0, 0, 4 }); b.BVar("Microsoft SQL Server");
            b.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            U8(0xAD); U16((int)b.Ms.Length); Bytes(b.Ms.ToArray());
        }

        public void Error(int number, string msg, int cls = 16, int state = 1)
        {
            // The line number in this error token is always 1 and the procedure name is always
            // empty in this stub, whereas SQL Server reports the batch line and the procedure in
            // which the error arose.
            var b = new TdsOut(); b.U32(number); b.U8(state); b.U8(cls); b.UsVar(msg); b.BVar("WOSQL"); b.BVar(""); b.U32(1);
            U8(0xAA); U16((int)b.Ms.Length); Bytes(b.Ms.ToArray());
        }

        public const int DONE_MORE = 1, DONE_ERROR = 2, DONE_COUNT = 0x10, DONE_ATTN = 0x20;

        public void Done(int token, int status, int curCmd, long count)
        {
            U8(token); U16(status); U16(curCmd); U64((ulong)Math.Max(0, count));
        }

        public void ReturnStatus(int v) { U8(0x79); U32(v); }

        public void Metadata(Rowset rs)
        {
            U8(0x81); U16(rs.Cols.Count);
            foreach (var c in rs.Cols)
            {
                U32(0);
                U16((c.Nullable ? 1 : 0) | 0x08 | (c.Identity ? 0x10 : 0));
                // SqlClient takes a non-nullable number or date only in its fixed-length type
                if (!c.Nullable && Fixed(c) != 0) U8(Fixed(c));
                else switch (c.Kind)
                {
                    case Kind.Int: U8(0x26); U8(c.Len); break;
                    case Kind.Bit: U8(0x68); U8(1); break;
                    case Kind.Real: U8(0x6D); U8(4); break;
                    case Kind.Float: U8(0x6D); U8(8); break;
                    case Kind.Dec: U8(0x6A); U8(DecLen(c.Prec)); U8(c.Prec); U8(c.Scale); break;
                    case Kind.DateTime: U8(0x6F); U8(8); break;
                    case Kind.NStr: U8(0xE7); U16(Math.Max(1, c.Len) * 2); Bytes(Collation); break;
                    case Kind.NStrMax: U8(0xE7); U16(0xFFFF); Bytes(Collation); break;
                    case Kind.Bin: U8(0xA5); U16(Math.Max(1, c.Len)); break;
                    case Kind.BinMax: U8(0xA5); U16(0xFFFF); break;
                }
                BVar(c.Name);
            }
        }

        static int Fixed(Col c)
        {
            switch (c.Kind)
            {
                case Kind.Int: return c.Len == 1 ? 0x30 : c.Len == 2 ? 0x34 : c.Len == 4 ? 0x38 : 0x7F;
                case Kind.Bit: return 0x32;
                case Kind.Real: return 0x3B;
                case Kind.Float: return 0x3E;
                case Kind.DateTime: return 0x3D;
                default: return 0;
            }
        }

        static int DecLen(int prec) => prec <= 9 ? 5 : prec <= 19 ? 9 : prec <= 28 ? 13 : 17;

        public void Row(Rowset rs, object[] row)
        {
            U8(0xD1);
            for (int i = 0; i < rs.Cols.Count; i++)
            {
                var c = rs.Cols[i];
                object v = row[i];
                bool nul = v == null || v is DBNull;
                // A NULL in a non-nullable fixed-length column is sent as 0, or as 1900-01-01 for
                // a date, in this stub; SQL Server never returns NULL for a NOT NULL column.
                if (!c.Nullable && Fixed(c) != 0 && nul) v = c.Kind == Kind.DateTime ? (object)new DateTime(1900, 1, 1) : 0;
                nul = nul && !(!c.Nullable && Fixed(c) != 0);
                int mark = (int)Ms.Length;
                switch (c.Kind)
                {
                    case Kind.Int:
                        if (nul) { U8(0); break; }
                        long l = Convert.ToInt64(v);
                        U8(c.Len);
                        if (c.Len == 1) U8((byte)l); else if (c.Len == 2) U16((int)l); else if (c.Len == 4) U32(l); else U64((ulong)l);
                        break;
                    case Kind.Bit:
                        if (nul) { U8(0); break; }
                        U8(1); U8(Convert.ToBoolean(v) ? 1 : 0); break;
                    case Kind.Real:
                        if (nul) { U8(0); break; }
                        U8(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); break;
                    case Kind.Float:
                        if (nul) { U8(0); break; }
                        U8(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); break;
                    case Kind.Dec:
                        if (nul) { U8(0); break; }
                        WriteDec(Convert.ToDecimal(v), c); break;
                    case Kind.DateTime:
                        if (nul) { U8(0); break; }
                        var dt = (DateTime)v;
                        // Dates before 1753-01-01 are raised to that date here, while SQL Server's
                        // datetime type rejects them as out of range.
                        if (dt < new DateTime(1753, 1, 1)) dt = new DateTime(1753, 1, 1);
                        int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                        long ticks = (long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                        if (ticks >= 25920000) { ticks = 0; days++; }
                        U8(8); U32(days); U32(ticks); break;
                    case Kind.NStr:
                        if (nul) { U16(0xFFFF); break; }
                        var sb = Encoding.Unicode.GetBytes(Str(v)); U16(sb.Length); Bytes(sb); break;
                    case Kind.Bin:
                        if (nul) { U16(0xFFFF); break; }
                        var bb = (byte[])v; U16(bb.Length); Bytes(bb); break;
                    case Kind.NStrMax:
                    case Kind.BinMax:
                        if (nul) { U64(ulong.MaxValue); break; }
                        var pb = c.Kind == Kind.BinMax ? (byte[])v : Encoding.Unicode.GetBytes(Str(v));
                        U64((ulong)pb.Length);
                        if (pb.Length > 0) { U32(pb.Length); Bytes(pb); }
                        U32(0); break;
                }
                if (!c.Nullable && Fixed(c) != 0)
                {
                    // drop the length byte written before the value
                    var buf = Ms.GetBuffer(); int end = (int)Ms.Length;
                    Buffer.BlockCopy(buf, mark + 1, buf, mark, end - mark - 1);
                    Ms.SetLength(end - 1);
                }
            }
        }

        static string Str(object v)
        {
            if (v is DateTime d) return d.ToString("yyyy-MM-dd HH:mm:ss");
            if (v is byte[] b) return Encoding.UTF8.GetString(b);
            return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        void WriteDec(decimal d, Col c)
        {
            d = Math.Round(d, c.Scale);
            bool pos = d >= 0;
            decimal m = Math.Abs(d);
            for (int i = 0; i < c.Scale; i++) m *= 10;
            var big = new System.Numerics.BigInteger(decimal.Truncate(m));
            int n = DecLen(c.Prec) - 1;
            var raw = big.ToByteArray();
            var buf = new byte[n];
            // A magnitude too wide for the precision loses its high bytes here without any error,
            // whereas SQL Server raises an arithmetic overflow rather than hold such a value.
            Array.Copy(raw, buf, Math.Min(n, raw.Length));
            U8(n + 1); U8(pos ? 1 : 0); Bytes(buf);
        }
    }

    /// Reads the typed values of an RPC request (sp_executesql parameters).
    class TdsIn
    {
        readonly byte[] b; public int P;
        public TdsIn(byte[] data, int pos) { b = data; P = pos; }
        public bool More => P < b.Length;
        public int U8() => b[P++];
        public int U16() { int v = b[P] | (b[P + 1] << 8); P += 2; return v; }
        public uint U32() { uint v = BitConverter.ToUInt32(b, P); P += 4; return v; }
        public ulong U64() { ulong v = BitConverter.ToUInt64(b, P); P += 8; return v; }
        public byte[] Take(int n) { var r = new byte[n]; Array.Copy(b, P, r, 0, n); P += n; return r; }
        public string Chars(int n) { var s = Encoding.Unicode.GetString(b, P, n * 2); P += n * 2; return s; }
        public string BVar() => Chars(U8());

        static readonly Encoding Latin = Encoding.Latin1;

        byte[] Plp()
        {
            ulong total = U64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (uint len = U32(); len != 0; len = U32()) ms.Write(Take((int)len));
            return ms.ToArray();
        }

        /// Reads TYPE_INFO then the value; returns the value as a CLR object (DBNull for NULL).
        public object Value()
        {
            int t = U8();
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // INTN BITN FLTN MONEYN DATETIMN GUID
                    {
                        U8(); int len = U8();
                        if (len == 0) return DBNull.Value;
                        var v = Take(len);
                        switch (t)
                        {
                            case 0x26: return len == 1 ? v[0] : len == 2 ? BitConverter.ToInt16(v) : len == 4 ? BitConverter.ToInt32(v) : (object)BitConverter.ToInt64(v);
                            case 0x68: return v[0] != 0;
                            case 0x6D: return len == 4 ? BitConverter.ToSingle(v) : (object)BitConverter.ToDouble(v);
                            case 0x6E: return len == 4 ? BitConverter.ToInt32(v) / 10000m : (((long)BitConverter.ToInt32(v, 0) << 32) | BitConverter.ToUInt32(v, 4)) / 10000m;
                            case 0x24: return new Guid(v).ToString();
                            default:
                                if (len == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v)).AddMinutes(BitConverter.ToUInt16(v, 2));
                                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(v, 4) / 0.3));
                        }
                    }
                case 0x6A: case 0x6C: // DECIMALN NUMERICN
                    {
                        U8(); U8(); int scale = U8(); int len = U8();
                        if (len == 0) return DBNull.Value;
                        int sign = U8(); var mag = Take(len - 1);
                        var big = new System.Numerics.BigInteger(mag, isUnsigned: true);
                        decimal d = (decimal)big;
                        for (int i = 0; i < scale; i++) d /= 10;
                        return sign == 1 ? d : -d;
                    }
                case 0x28: case 0x29: case 0x2A: case 0x2B: // DATE TIME DATETIME2 DATETIMEOFFSET
                    {
                        int scale = t == 0x28 ? 0 : U8(); int len = U8();
                        if (len == 0) return DBNull.Value;
                        var v = Take(len);
                        long tm = 0; int tl = t == 0x28 ? 0 : (scale <= 2 ? 3 : scale <= 4 ? 4 : 5);
                        for (int i = tl - 1; i >= 0; i--) tm = (tm << 8) | v[i];
                        var time = TimeSpan.FromTicks(tm * (long)Math.Pow(10, 7 - scale));
                        if (t == 0x29) return time;
                        int days = v[tl] | (v[tl + 1] << 8) | (v[tl + 2] << 16);
                        return new DateTime(1, 1, 1).AddDays(days).Add(time);
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = U16(); bool chars = t != 0xA5 && t != 0xAD;
                        if (chars) Take(5);
                        byte[] v;
                        if (max == 0xFFFF) v = Plp();
                        else { int len = U16(); v = len == 0xFFFF ? null : Take(len); }
                        if (v == null) return DBNull.Value;
                        if (!chars) return v;
                        return t == 0xE7 || t == 0xEF ? Encoding.Unicode.GetString(v) : Latin.GetString(v);
                    }
                case 0x22: case 0x23: case 0x63: // IMAGE TEXT NTEXT
                    {
                        U32(); if (t != 0x22) Take(5);
                        uint len = U32();
                        if (len == 0xFFFFFFFF) return DBNull.Value;
                        var v = Take((int)len);
                        return t == 0x22 ? v : t == 0x63 ? Encoding.Unicode.GetString(v) : (object)Latin.GetString(v);
                    }
                case 0x30: return (byte)U8();
                case 0x34: return (short)U16();
                case 0x38: return (int)U32();
                case 0x7F: return (long)U64();
                case 0x32: return U8() != 0;
                // Parameter types not listed above, such as xml or table-valued parameters, throw
                // here, though SQL Server accepts them.
                default: throw new NotSupportedException("parameter type 0x" + t.ToString("X2"));
            }
        }
    }
}
