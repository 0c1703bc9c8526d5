// TDS (MS-TDS 7.x) wire format: packets, the tokens the server sends, and the data types of values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reads whole TDS messages (packets up to EOM) and writes token streams split into packets.</summary>
    class TdsConnection
    {
        readonly Stream s;
        public int PacketSize = 4096;
        public TdsConnection(Stream s) { this.s = s; }

        public byte Type, Status;
        /// <summary>Reads one message; null at end of stream.</summary>
        public byte[] Read()
        {
            var ms = new MemoryStream();
            var h = new byte[8];
            bool first = true;
            while (true)
            {
                if (!Fill(h, 8)) return null;
                int len = (h[2] << 8) | h[3];
                if (first) { Type = h[0]; Status = h[1]; first = false; }
                var body = new byte[Math.Max(0, len - 8)];
                if (!Fill(body, body.Length)) return null;
                // ATTENTION in the middle of a message (the client gave up writing it): drop the partial message
                if (h[0] == 6 && Type != 6) { Type = 6; Status = h[1]; return new byte[0]; }
                ms.Write(body, 0, body.Length);
                if ((h[1] & 1) != 0)
                {
                    // EOM with the IGNORE bit: the client cancelled the message; wait for the next one
                    if ((h[1] & 2) != 0) { ms.SetLength(0); first = true; continue; }
                    break;
                }
            }
            return ms.ToArray();
        }
        bool Fill(byte[] b, int n)
        {
            int o = 0;
            while (o < n) { int r = s.Read(b, o, n - o); if (r <= 0) return false; o += r; }
            return true;
        }
        public void Send(byte type, byte[] data)
        {
            int max = PacketSize - 8, off = 0; byte id = 1;
            var buf = new MemoryStream();
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                int len = n + 8;
                buf.WriteByte(type); buf.WriteByte((byte)(last ? 1 : 0));
                buf.WriteByte((byte)(len >> 8)); buf.WriteByte((byte)len);
                // Header bytes 4 and 5 always carry the fixed SPID 0x0033 here, whereas SQL Server
                // puts the session's own SPID in each packet it sends.
                buf.WriteByte(0); buf.WriteByte(0x33); buf.WriteByte(id++); buf.WriteByte(0);
                buf.Write(data, off, n);
                off += n;
            } while (off < data.Length);
            var a = buf.ToArray();
            s.Write(a, 0, a.Length); s.Flush();
        }
    }

    /// <summary>Little-endian reader over a message body.</summary>
    class TdsReader
    {
        public readonly byte[] B; public int P;
        public TdsReader(byte[] b, int p = 0) { B = b; P = p; }
        public bool Eof => P >= B.Length;
        public byte U8() => B[P++];
        public ushort U16() { var v = BitConverter.ToUInt16(B, P); P += 2; return v; }
        public int I32() { var v = BitConverter.ToInt32(B, P); P += 4; return v; }
        public uint U32() { var v = BitConverter.ToUInt32(B, P); P += 4; return v; }
        public long I64() { var v = BitConverter.ToInt64(B, P); P += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(B, P, r, 0, n); P += n; return r; }
        public string UStr(int chars) { var r = Encoding.Unicode.GetString(B, P, chars * 2); P += chars * 2; return r; }
        public string BVarChar() => UStr(U8());
        public string USVarChar() => UStr(U16());
        /// <summary>Skips ALL_HEADERS, returning the transaction descriptor if present.</summary>
        public long AllHeaders()
        {
            long desc = 0;
            int start = P, total = I32();
            while (P < start + total)
            {
                int hp = P, len = I32(); int type = U16();
                if (type == 2) desc = I64();
                P = hp + len;
            }
            P = start + total;
            return desc;
        }
        public byte[] Plp()
        {
            ulong total = (ulong)I64();
            if (total == 0xFFFFFFFFFFFFFFFF) return null;
            var ms = new MemoryStream();
            while (true) { int n = I32(); if (n == 0) break; ms.Write(B, P, n); P += n; }
            return ms.ToArray();
        }
    }

    /// <summary>Little-endian token writer.</summary>
    class TdsWriter
    {
        public MemoryStream M = new MemoryStream();
        public void U8(int v) => M.WriteByte((byte)v);
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void I32(int v) { var b = BitConverter.GetBytes(v); M.Write(b, 0, 4); }
        public void I64(long v) { var b = BitConverter.GetBytes(v); M.Write(b, 0, 8); }
        public void Bytes(byte[] b) => M.Write(b, 0, b.Length);
        public void UStr(string s) => Bytes(Encoding.Unicode.GetBytes(s));
        public void BVarChar(string s) { s = s ?? ""; if (s.Length > 255) s = s.Substring(0, 255); U8(s.Length); UStr(s); }
        public void USVarChar(string s) { s = s ?? ""; if (s.Length > 65535) s = s.Substring(0, 65535); U16(s.Length); UStr(s); }
        public byte[] ToArray() => M.ToArray();
        public int Length => (int)M.Length;
        public void Clear() => M.SetLength(0);

        // ---- tokens
        public void Done(int token, int status, int curCmd, long count)
        { U8(token); U16(status); U16(curCmd); I64(count); }
        public void EnvChange(int type, string newV, string oldV)
        {
            var t = new TdsWriter(); t.U8(type); t.BVarChar(newV); t.BVarChar(oldV);
            U8(0xE3); U16(t.Length); Bytes(t.ToArray());
        }
        public void EnvChangeBytes(int type, byte[] newV, byte[] oldV)
        {
            var t = new TdsWriter(); t.U8(type);
            t.U8(newV?.Length ?? 0); if (newV != null) t.Bytes(newV);
            t.U8(oldV?.Length ?? 0); if (oldV != null) t.Bytes(oldV);
            U8(0xE3); U16(t.Length); Bytes(t.ToArray());
        }
        public void Message(bool error, int number, int state, int cls, string text, string proc, int line)
        {
            var t = new TdsWriter(); t.I32(number); t.U8(state); t.U8(cls); t.USVarChar(text);
            // The server name is always the same fixed string here, whatever server actually ran
            // the batch, unlike SQL Server, which reports its own name.
            t.BVarChar("BRAVEREL"); t.BVarChar(proc ?? ""); t.I32(line);
            U8(error ? 0xAA : 0xAB); U16(t.Length); Bytes(t.ToArray());
        }
        public void LoginAck(uint tdsVersion)
        {
            var t = new TdsWriter(); t.U8(1);
            t.U8((int)(tdsVersion >> 24)); t.U8((int)(tdsVersion >> 16)); t.U8((int)(tdsVersion >> 8)); t.U8((int)tdsVersion);
            // The program name and version bytes are fixed here, whatever database actually runs
            // the SQL; only the TDS version is echoed from the caller.
            t.BVarChar("Microsoft SQL Server"); t.U8(15); t.U8(0); t.U8(0x07); t.U8(0xD0);
            U8(0xAD); U16(t.Length); Bytes(t.ToArray());
        }
        public void ReturnStatus(int v) { U8(0x79); I32(v); }
        public void ColMetadata(IList<TdsType> cols, IList<string> names)
        {
            U8(0x81); U16(cols.Count);
            for (int i = 0; i < cols.Count; i++)
            {
                // Every column is flagged nullable (bit 0 of 0x0009) and only the identity bit
                // varies, whereas SQL Server reports each column's real nullability.
                I32(0); U16(0x0009 | (cols[i].Identity ? 0x10 : 0)); cols[i].WriteInfo(this); BVarChar(names[i]);
            }
        }
        public void Row(IList<TdsType> cols, object[] vals)
        {
            U8(0xD1);
            for (int i = 0; i < cols.Count; i++) cols[i].WriteValue(this, vals[i]);
        }
        public void ReturnValue(int ordinal, string name, TdsType t, object v)
        {
            U8(0xAC); U16(ordinal); BVarChar(name); U8(1); I32(0); U16(0x0009); t.WriteInfo(this); t.WriteValue(this, v);
        }
    }

    /// <summary>A TDS data type (TYPE_INFO) that values are written and read in.</summary>
    class TdsType
    {
        public byte Tag; public int Len; public byte Prec, Scale; public byte[] Collation; public bool Identity;
        public const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, DECN = 0x6A, NUMN = 0x6C, MONEYN = 0x6E, DATETIMN = 0x6F,
            DATEN = 0x28, TIMEN = 0x29, DATETIME2N = 0x2A, DTOFFSETN = 0x2B, GUID = 0x24, BIGVARCHR = 0xA7, BIGCHAR = 0xAF,
            NVARCHAR = 0xE7, NCHAR = 0xEF, BIGVARBIN = 0xA5, BIGBINARY = 0xAD, TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22,
            XML = 0xF1, INT1 = 0x30, BIT = 0x32, INT2 = 0x34, INT4 = 0x38, INT8 = 0x7F, FLT4 = 0x3B, FLT8 = 0x3E,
            MONEY = 0x3C, MONEY4 = 0x7A, DATETIME = 0x3D, DATETIM4 = 0x3A, SSVARIANT = 0x62;
        /// <summary>Chinese_PRC_CI_AS (LCID 2052, code page 936): how the client encodes varchar parameters.</summary>
        public static readonly byte[] ServerCollation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        public bool Plp => (Tag == NVARCHAR || Tag == BIGVARCHR || Tag == BIGVARBIN) && Len == 0xFFFF || Tag == XML;

        public static TdsType Int(int n) => new TdsType { Tag = INTN, Len = n };
        public static TdsType NVarChar(int chars) => new TdsType { Tag = NVARCHAR, Len = chars > 4000 ? 0xFFFF : Math.Max(chars, 1) * 2, Collation = ServerCollation };
        public static TdsType VarBinary(int n) => new TdsType { Tag = BIGVARBIN, Len = n > 8000 ? 0xFFFF : Math.Max(n, 1) };
        /// <summary>
        /// Every decimal is declared 17 bytes long here whatever its precision, whereas SQL Server
        /// picks 5, 9, 13 or 17 bytes from the precision.
        /// </summary>
        public static TdsType Decimal(int p, int s) => new TdsType { Tag = DECN, Len = 17, Prec = (byte)p, Scale = (byte)s };

        public void WriteInfo(TdsWriter w)
        {
            w.U8(Tag);
            switch (Tag)
            {
                case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID: w.U8(Len); break;
                case DECN: case NUMN: w.U8(Len); w.U8(Prec); w.U8(Scale); break;
                case DATEN: break;
                case TIMEN: case DATETIME2N: case DTOFFSETN: w.U8(Scale); break;
                case NVARCHAR: case NCHAR: case BIGVARCHR: case BIGCHAR: w.U16(Len); w.Bytes(Collation ?? ServerCollation); break;
                case BIGVARBIN: case BIGBINARY: w.U16(Len); break;
                default: throw new NotSupportedException("type " + Tag);
            }
        }

        static readonly DateTime Base1900 = new DateTime(1900, 1, 1), Base1 = new DateTime(1, 1, 1);
        public void WriteValue(TdsWriter w, object v)
        {
            if (v == null || v is DBNull)
            {
                if (Plp) { w.I64(-1); return; }
                switch (Tag)
                {
                    case NVARCHAR: case NCHAR: case BIGVARCHR: case BIGCHAR: case BIGVARBIN: case BIGBINARY: w.U16(0xFFFF); return;
                    default: w.U8(0); return;
                }
            }
            switch (Tag)
            {
                case INTN:
                    w.U8(Len);
                    long l = Convert.ToInt64(v is bool bb ? (bb ? 1 : 0) : v);
                    if (Len == 1) w.U8((int)l); else if (Len == 2) w.U16((int)l); else if (Len == 4) w.I32((int)l); else w.I64(l);
                    return;
                case BITN: w.U8(1); w.U8(ToBool(v) ? 1 : 0); return;
                case FLTN:
                    w.U8(Len);
                    if (Len == 4) w.Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); else w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
                    return;
                case MONEYN:
                    {
                        w.U8(Len); long m = (long)Math.Round(Convert.ToDecimal(v) * 10000m);
                        if (Len == 4) w.I32((int)m); else { w.I32((int)(m >> 32)); w.I32((int)m); }
                        return;
                    }
                case DECN: case NUMN:
                    {
                        decimal d = Math.Round(Convert.ToDecimal(v), Scale);
                        var bits = decimal.GetBits(d);
                        int sc = (bits[3] >> 16) & 0xFF;
                        var mag = new System.Numerics.BigInteger(new byte[] {
                            (byte)bits[0], (byte)(bits[0] >> 8), (byte)(bits[0] >> 16), (byte)(bits[0] >> 24),
                            (byte)bits[1], (byte)(bits[1] >> 8), (byte)(bits[1] >> 16), (byte)(bits[1] >> 24),
                            (byte)bits[2], (byte)(bits[2] >> 8), (byte)(bits[2] >> 16), (byte)(bits[2] >> 24), 0 });
                        for (; sc < Scale; sc++) mag *= 10;
                        var mb = mag.ToByteArray();
                        w.U8(Len); w.U8(d < 0 ? 0 : 1);
                        for (int i = 0; i < Len - 1; i++) w.U8(i < mb.Length ? mb[i] : 0);
                        return;
                    }
                case DATETIMN:
                    {
                        var dt = ToDate(v);
                        w.U8(8);
                        int days = (int)(dt.Date - Base1900).TotalDays;
                        long ticks = (long)Math.Round((dt - dt.Date).Ticks / 10000.0 * 0.3);
                        if (ticks >= 25920000) { days++; ticks = 0; }
                        w.I32(days); w.I32((int)ticks);
                        return;
                    }
                case DATEN:
                    {
                        var dt = ToDate(v); int days = (int)(dt.Date - Base1).TotalDays;
                        w.U8(3); w.U8(days); w.U8(days >> 8); w.U8(days >> 16); return;
                    }
                case TIMEN:
                    {
                        var ts = v is TimeSpan t0 ? t0 : ToDate(v).TimeOfDay;
                        w.U8(5); long t = ts.Ticks; for (int i = 0; i < 5; i++) w.U8((int)(t >> (8 * i))); return;
                    }
                case DATETIME2N:
                    {
                        var dt = ToDate(v); long t = (dt - dt.Date).Ticks; int days = (int)(dt.Date - Base1).TotalDays;
                        w.U8(8); for (int i = 0; i < 5; i++) w.U8((int)(t >> (8 * i)));
                        w.U8(days); w.U8(days >> 8); w.U8(days >> 16); return;
                    }
                case GUID:
                    w.U8(16); w.Bytes(v is Guid g ? g.ToByteArray() : Guid.Parse(v.ToString()).ToByteArray()); return;
                case NVARCHAR: case NCHAR:
                    {
                        var b = Encoding.Unicode.GetBytes(ToStr(v));
                        if (Plp) { w.I64(b.Length); if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); } w.I32(0); }
                        else { w.U16(b.Length); w.Bytes(b); }
                        return;
                    }
                case BIGVARCHR: case BIGCHAR:
                    {
                        var b = Gbk.GetBytes(ToStr(v));
                        if (Plp) { w.I64(b.Length); if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); } w.I32(0); }
                        else { w.U16(b.Length); w.Bytes(b); }
                        return;
                    }
                case BIGVARBIN: case BIGBINARY:
                    {
                        var b = v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString());
                        if (Plp) { w.I64(b.Length); if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); } w.I32(0); }
                        else { w.U16(b.Length); w.Bytes(b); }
                        return;
                    }
            }
            throw new NotSupportedException("type " + Tag);
        }

        public static Encoding Gbk;
        public static bool ToBool(object v) => v is bool b ? b : v is string s ? (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToInt64(v) != 0;
        public static DateTime ToDate(object v) => v is DateTime d ? d : v is DateTimeOffset o ? o.LocalDateTime : v is DateOnly od ? od.ToDateTime(TimeOnly.MinValue) : DateTime.Parse(MsDot(v.ToString()), System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>'yyyy-MM-dd HH:mm:ss:fff': SQL Server reads the digits after a third colon as milliseconds; PostgreSQL and .NET want a dot.</summary>
        static readonly System.Text.RegularExpressions.Regex MsColon = new System.Text.RegularExpressions.Regex(@"^(\s*\d{4}-\d{1,2}-\d{1,2}[ T]\d{1,2}:\d{2}:\d{2}):(\d{1,3}\s*)$");
        public static string MsDot(string s) => MsColon.Replace(s, "$1.$2");
        public static string ToStr(object v)
        {
            switch (v)
            {
                case string s: return s;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fff");
                case bool b: return b ? "1" : "0";
                case byte[] bytes: return "0x" + Convert.ToHexString(bytes);
                case IFormattable f: return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                default: return v.ToString();
            }
        }

        /// <summary>Reads a TYPE_INFO (as in an RPC parameter).</summary>
        public static TdsType ReadInfo(TdsReader r)
        {
            var t = new TdsType { Tag = r.U8() };
            switch (t.Tag)
            {
                case INT1: case BIT: t.Len = 1; break;
                case INT2: t.Len = 2; break;
                case INT4: case FLT4: case MONEY4: case DATETIM4: t.Len = 4; break;
                case INT8: case FLT8: case MONEY: case DATETIME: t.Len = 8; break;
                case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID: t.Len = r.U8(); break;
                case DECN: case NUMN: t.Len = r.U8(); t.Prec = r.U8(); t.Scale = r.U8(); break;
                case DATEN: break;
                case TIMEN: case DATETIME2N: case DTOFFSETN: t.Scale = r.U8(); break;
                case NVARCHAR: case NCHAR: case BIGVARCHR: case BIGCHAR: t.Len = r.U16(); t.Collation = r.Bytes(5); break;
                case BIGVARBIN: case BIGBINARY: t.Len = r.U16(); break;
                case TEXT: case NTEXT: t.Len = r.I32(); t.Collation = r.Bytes(5); break;
                case IMAGE: t.Len = r.I32(); break;
                case XML: if (r.U8() != 0) { r.BVarChar(); r.BVarChar(); r.USVarChar(); } break;
                case SSVARIANT: t.Len = r.I32(); break;
                default: throw new NotSupportedException("parameter type 0x" + t.Tag.ToString("X2"));
            }
            return t;
        }

        static Encoding EncodingOf(byte[] coll)
        {
            if (coll == null) return Gbk;
            int lcid = (coll[0] | coll[1] << 8 | coll[2] << 16) & 0xFFFFF;
            if ((coll[3] & 0x04) != 0) return Encoding.UTF8;
            switch (lcid)
            {
                case 0x0804: case 0x1004: return Gbk;
                case 0x0404: case 0x0C04: case 0x1404: return Encoding.GetEncoding(950);
                case 0x0411: return Encoding.GetEncoding(932);
                case 0x0412: return Encoding.GetEncoding(949);
                default: return Encoding.GetEncoding(1252);
            }
        }

        /// <summary>Reads a value written in this type (as in an RPC parameter).</summary>
        public object ReadValue(TdsReader r)
        {
            switch (Tag)
            {
                case INT1: return r.U8();
                case BIT: return r.U8() != 0;
                case INT2: return (short)r.U16();
                case INT4: return r.I32();
                case INT8: return r.I64();
                case FLT4: { var v = BitConverter.ToSingle(r.B, r.P); r.P += 4; return v; }
                case FLT8: { var v = BitConverter.ToDouble(r.B, r.P); r.P += 8; return v; }
                case MONEY: { long hi = r.I32(); long lo = r.U32(); return ((hi << 32) | lo) / 10000m; }
                case MONEY4: return r.I32() / 10000m;
                case DATETIME: { int d = r.I32(); uint t = r.U32(); return Base1900.AddDays(d).AddMilliseconds(Math.Round(t * 10 / 3.0)); }
                case DATETIM4: { int d = r.U16(); int m = r.U16(); return Base1900.AddDays(d).AddMinutes(m); }
            }
            if (Plp)
            {
                var b = r.Plp();
                if (b == null) return null;
                return Tag == NVARCHAR || Tag == XML ? Encoding.Unicode.GetString(b).TrimStart('\uFEFF') : Tag == BIGVARCHR ? EncodingOf(Collation).GetString(b) : (object)b;
            }
            switch (Tag)
            {
                case NVARCHAR: case NCHAR: case BIGVARCHR: case BIGCHAR: case BIGVARBIN: case BIGBINARY:
                    {
                        int n = r.U16(); if (n == 0xFFFF) return null;
                        var b = r.Bytes(n);
                        if (Tag == NVARCHAR || Tag == NCHAR) return Encoding.Unicode.GetString(b);
                        if (Tag == BIGVARCHR || Tag == BIGCHAR) return EncodingOf(Collation).GetString(b);
                        return b;
                    }
                case TEXT: case NTEXT: case IMAGE:
                    {
                        int n = r.I32(); if (n == -1) return null;
                        var b = r.Bytes(n);
                        return Tag == NTEXT ? Encoding.Unicode.GetString(b) : Tag == TEXT ? EncodingOf(Collation).GetString(b) : (object)b;
                    }
                case SSVARIANT:
                    {
                        int n = r.I32(); if (n == 0) return null;
                        int end = r.P + n; var bt = new TdsType { Tag = r.U8() }; int props = r.U8();
                        switch (bt.Tag)
                        {
                            case DECN: case NUMN: bt.Prec = r.U8(); bt.Scale = r.U8(); break;
                            case NVARCHAR: case NCHAR: case BIGVARCHR: case BIGCHAR: bt.Collation = r.Bytes(5); r.U16(); break;
                            case BIGVARBIN: case BIGBINARY: r.U16(); break;
                            case TIMEN: case DATETIME2N: case DTOFFSETN: bt.Scale = r.U8(); break;
                        }
                        int len = end - r.P; object v;
                        if (bt.Tag == NVARCHAR || bt.Tag == NCHAR) v = Encoding.Unicode.GetString(r.Bytes(len));
                        else if (bt.Tag == BIGVARCHR || bt.Tag == BIGCHAR) v = EncodingOf(bt.Collation).GetString(r.Bytes(len));
                        else if (bt.Tag == BIGVARBIN || bt.Tag == BIGBINARY) v = r.Bytes(len);
                        else { var tmp = new byte[len + 1]; tmp[0] = (byte)len; Buffer.BlockCopy(r.B, r.P, tmp, 1, len); r.P += len; bt.Len = len; v = bt.ReadValue(new TdsReader(tmp)); }
                        r.P = end; return v;
                    }
            }
            int l = r.U8();
            if (l == 0) return null;
            switch (Tag)
            {
                case INTN: return l == 1 ? (object)r.U8() : l == 2 ? (object)(short)r.U16() : l == 4 ? (object)r.I32() : r.I64();
                case BITN: return r.U8() != 0;
                case FLTN: return l == 4 ? (object)new TdsType { Tag = FLT4 }.ReadValue(r) : new TdsType { Tag = FLT8 }.ReadValue(r);
                case MONEYN: return new TdsType { Tag = l == 4 ? MONEY4 : MONEY }.ReadValue(r);
                case DATETIMN: return new TdsType { Tag = l == 4 ? DATETIM4 : DATETIME }.ReadValue(r);
                case GUID: return new Guid(r.Bytes(16));
                case DECN: case NUMN:
                    {
                        int sign = r.U8(); var mag = r.Bytes(l - 1);
                        var big = new System.Numerics.BigInteger(mag, isUnsigned: true);
                        decimal d = (decimal)big;
                        for (int i = 0; i < Scale; i++) d /= 10;
                        return sign == 0 ? -d : d;
                    }
                case DATEN: { var b = r.Bytes(3); return Base1.AddDays(b[0] | b[1] << 8 | b[2] << 16); }
                case TIMEN: case DATETIME2N: case DTOFFSETN:
                    {
                        int tl = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                        var tb = r.Bytes(tl); long t = 0; for (int i = tl - 1; i >= 0; i--) t = t << 8 | tb[i];
                        for (int i = Scale; i < 7; i++) t *= 10;
                        if (Tag == TIMEN) return new TimeSpan(t);
                        var b = r.Bytes(3); var dt = Base1.AddDays(b[0] | b[1] << 8 | b[2] << 16).AddTicks(t);
                        // The offset is folded into a plain DateTime and not kept, unlike SQL
                        // Server's datetimeoffset, which carries it with the value.
                        if (Tag == DTOFFSETN) { int off = (short)r.U16(); return dt.AddMinutes(off); }
                        return dt;
                    }
            }
            throw new NotSupportedException("parameter type 0x" + Tag.ToString("X2"));
        }

        /// <summary>The T-SQL type name this TDS type stands for (for parameters without declarations).</summary>
        public string SqlName()
        {
            switch (Tag)
            {
                case INT1: return "tinyint";
                case INT2: return "smallint";
                case INT4: return "int";
                case INT8: return "bigint";
                case INTN: return Len == 1 ? "tinyint" : Len == 2 ? "smallint" : Len == 4 ? "int" : "bigint";
                case BIT: case BITN: return "bit";
                case FLT4: return "real";
                case FLT8: return "float";
                case FLTN: return Len == 4 ? "real" : "float";
                case MONEY: case MONEY4: case MONEYN: return "money";
                case DECN: case NUMN: return "decimal(" + Prec + "," + Scale + ")";
                // datetime2 and datetimeoffset parameters are declared as datetime here, so they
                // lose the fractional precision and offset that SQL Server would keep.
                case DATETIME: case DATETIM4: case DATETIMN: case DATETIME2N: case DTOFFSETN: return "datetime";
                case DATEN: return "date";
                case TIMEN: return "time";
                case GUID: return "uniqueidentifier";
                case NVARCHAR: case NCHAR: case NTEXT: case XML: return "nvarchar(max)";
                case BIGVARCHR: case BIGCHAR: case TEXT: return "varchar(max)";
                case BIGVARBIN: case BIGBINARY: case IMAGE: return "varbinary(max)";
                default: return "sql_variant";
            }
        }
    }
}
