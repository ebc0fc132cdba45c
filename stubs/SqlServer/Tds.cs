// Stand-in for Microsoft SQL Server: the TDS packets and tokens that System.Data.SqlClient
// exchanges with the server, only as far as this program's uses need them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServer
{
    // One TDS message: the type and status of its first packet and the payload of all its packets.
    class TdsMessage
    {
        public byte Type;
        public byte Status;
        public byte[] Data;
    }

    class Login7
    {
        public string HostName;
        public string User;
        public string Password;
        public string Database;
        public int PacketSize;
        public bool Sspi;
    }

    class RpcParam
    {
        public string Name;
        public byte Status;
        public object Value;
    }

    enum ColType { Int, BigInt, Float, DateTime, NVarChar }

    class SqlError : Exception
    {
        public int Number;
        public byte Class;

        public SqlError(int number, byte cls, string message) : base(message)
        {
            Number = number;
            Class = cls;
        }
    }

    static class Tds
    {
        public const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
        public const byte DoneToken = 0xFD, DoneProcToken = 0xFE, DoneInProcToken = 0xFF;
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;

        // Chinese_PRC_CI_AS: LCID 0x0804, ignore case, width and kana (bits 20, 22, 23), sort id 0; code page 936.
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

        public static TdsMessage Read(Stream s)
        {
            byte[] header = new byte[8];
            MemoryStream data = new MemoryStream();
            TdsMessage m = null;
            while (true)
            {
                if (!ReadFull(s, header, 8))
                {
                    if (m == null)
                    {
                        return null;
                    }
                    throw new EndOfStreamException();
                }
                if (m == null)
                {
                    m = new TdsMessage();
                    m.Type = header[0];
                    m.Status = header[1];
                }
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadFull(s, body, body.Length))
                {
                    throw new EndOfStreamException();
                }
                data.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                {
                    break;
                }
            }
            m.Data = data.ToArray();
            return m;
        }

        static bool ReadFull(Stream s, byte[] buf, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = s.Read(buf, got, count - got);
                if (n <= 0)
                {
                    return false;
                }
                got += n;
            }
            return true;
        }

        public static void Send(Stream s, byte type, byte[] payload, int packetSize, int spid)
        {
            int max = packetSize - 8;
            int offset = 0;
            byte packetId = 1;
            MemoryStream output = new MemoryStream();
            do
            {
                int n = Math.Min(max, payload.Length - offset);
                bool last = offset + n >= payload.Length;
                output.WriteByte(type);
                output.WriteByte((byte)(last ? 0x01 : 0x00));
                output.WriteByte((byte)((n + 8) >> 8));
                output.WriteByte((byte)(n + 8));
                output.WriteByte((byte)(spid >> 8));
                output.WriteByte((byte)spid);
                output.WriteByte(packetId++);
                output.WriteByte(0);
                output.Write(payload, offset, n);
                offset += n;
            }
            while (offset < payload.Length);
            byte[] bytes = output.ToArray();
            s.Write(bytes, 0, bytes.Length);
            s.Flush();
        }

        // PRELOGIN answer: version 11.0.2100, ENCRYPT_NOT_SUP, instance matches, no MARS.
        public static byte[] PreLoginReply()
        {
            byte[][] options = { new byte[] { 11, 0, 0x08, 0x34, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[] { 0x00 } };
            byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
            MemoryStream ms = new MemoryStream();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                ms.WriteByte(tokens[i]);
                ms.WriteByte((byte)(offset >> 8));
                ms.WriteByte((byte)offset);
                ms.WriteByte(0);
                ms.WriteByte((byte)options[i].Length);
                offset += options[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] o in options)
            {
                ms.Write(o, 0, o.Length);
            }
            return ms.ToArray();
        }

        public static Login7 ParseLogin7(byte[] d)
        {
            Login7 l = new Login7();
            l.PacketSize = BitConverter.ToInt32(d, 8);
            l.Sspi = (d[25] & 0x80) != 0;
            l.HostName = LoginString(d, 36);
            l.User = LoginString(d, 40);
            int offset = BitConverter.ToUInt16(d, 44);
            int length = BitConverter.ToUInt16(d, 46) * 2;
            byte[] pwd = new byte[length];
            for (int i = 0; i < length; i++)
            {
                int b = d[offset + i] ^ 0xA5;
                pwd[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            l.Password = Encoding.Unicode.GetString(pwd);
            l.Database = LoginString(d, 68);
            return l;
        }

        static string LoginString(byte[] d, int at)
        {
            int offset = BitConverter.ToUInt16(d, at);
            int length = BitConverter.ToUInt16(d, at + 2);
            return Encoding.Unicode.GetString(d, offset, length * 2);
        }

        // SQL batch: ALL_HEADERS (TDS 7.2 and later) then the UTF-16 text.
        public static string ParseBatch(byte[] d)
        {
            int p = (int)BitConverter.ToUInt32(d, 0);
            return Encoding.Unicode.GetString(d, p, d.Length - p);
        }

        // RPC request: ALL_HEADERS, procedure name or id, option flags, then the parameters.
        public static List<RpcParam> ParseRpc(byte[] d, out string procName, out int procId)
        {
            int p = (int)BitConverter.ToUInt32(d, 0);
            int nameLength = BitConverter.ToUInt16(d, p);
            p += 2;
            procName = null;
            procId = -1;
            if (nameLength == 0xFFFF)
            {
                procId = BitConverter.ToUInt16(d, p);
                p += 2;
            }
            else
            {
                procName = Encoding.Unicode.GetString(d, p, nameLength * 2);
                p += nameLength * 2;
            }
            p += 2;
            List<RpcParam> list = new List<RpcParam>();
            while (p < d.Length && d[p] != 0x80 && d[p] != 0xFF)
            {
                RpcParam rp = new RpcParam();
                int n = d[p++];
                rp.Name = Encoding.Unicode.GetString(d, p, n * 2);
                p += n * 2;
                rp.Status = d[p++];
                rp.Value = ReadValue(d, ref p, list.Count + 1);
                list.Add(rp);
            }
            return list;
        }

        static object ReadValue(byte[] d, ref int p, int ordinal)
        {
            byte type = d[p++];
            switch (type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                case 0x6D: // FLTN
                case 0x6F: // DATETIMN
                    {
                        p++;
                        int n = d[p++];
                        int at = p;
                        p += n;
                        if (n == 0)
                        {
                            return null;
                        }
                        if (type == 0x6D)
                        {
                            return n == 4 ? (double)BitConverter.ToSingle(d, at) : BitConverter.ToDouble(d, at);
                        }
                        if (type == 0x6F)
                        {
                            DateTime t = n == 4
                                ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, at)).AddMinutes(BitConverter.ToUInt16(d, at + 2))
                                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, at)).AddTicks((long)BitConverter.ToUInt32(d, at + 4) * 10000000 / 300);
                            return t.ToString(t.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff");
                        }
                        switch (n)
                        {
                            case 1: return (long)d[at];
                            case 2: return (long)BitConverter.ToInt16(d, at);
                            case 4: return (long)BitConverter.ToInt32(d, at);
                            default: return BitConverter.ToInt64(d, at);
                        }
                    }
                case 0xA7: // BIGVARCHAR
                case 0xAF: // BIGCHAR
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                case 0xA5: // BIGVARBINARY
                case 0xAD: // BIGBINARY
                    {
                        int max = BitConverter.ToUInt16(d, p);
                        p += 2;
                        if (type != 0xA5 && type != 0xAD)
                        {
                            p += 5;
                        }
                        byte[] bytes;
                        if (max == 0xFFFF)
                        {
                            bytes = ReadPlp(d, ref p);
                        }
                        else
                        {
                            int n = BitConverter.ToUInt16(d, p);
                            p += 2;
                            bytes = null;
                            if (n != 0xFFFF)
                            {
                                bytes = new byte[n];
                                Array.Copy(d, p, bytes, 0, n);
                                p += n;
                            }
                        }
                        return Decode(type, bytes);
                    }
                case 0x23: // TEXT
                case 0x63: // NTEXT
                case 0x22: // IMAGE
                    {
                        p += 4;
                        if (type != 0x22)
                        {
                            p += 5;
                        }
                        int n = BitConverter.ToInt32(d, p);
                        p += 4;
                        if (n == -1)
                        {
                            return null;
                        }
                        byte[] bytes = new byte[n];
                        Array.Copy(d, p, bytes, 0, n);
                        p += n;
                        return Decode(type, bytes);
                    }
                default:
                    // SQL Server accepts many more parameter types, such as DECIMAL,
                    // UNIQUEIDENTIFIER and the newer date and time types. This stub refuses them
                    // with error 8009.
                    throw new SqlError(8009, 16, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter " + ordinal + ": Data type 0x" + type.ToString("X2") + " is unknown.");
            }
        }

        static byte[] ReadPlp(byte[] d, ref int p)
        {
            ulong total = BitConverter.ToUInt64(d, p);
            p += 8;
            if (total == ulong.MaxValue)
            {
                return null;
            }
            MemoryStream ms = new MemoryStream();
            while (true)
            {
                int n = BitConverter.ToInt32(d, p);
                p += 4;
                if (n == 0)
                {
                    break;
                }
                ms.Write(d, p, n);
                p += n;
            }
            return ms.ToArray();
        }

        static object Decode(byte type, byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }
            switch (type)
            {
                case 0xE7:
                case 0xEF:
                case 0x63:
                    return Encoding.Unicode.GetString(bytes);
                case 0xA7:
                case 0xAF:
                case 0x23:
                    // The client encodes VarChar in the code page of the collation it was given at login.
                    return Encoding.GetEncoding(936).GetString(bytes);
                default:
                    return bytes;
            }
        }
    }

    // Builds the token stream of one reply.
    class TokenWriter
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter w;

        public TokenWriter()
        {
            w = new BinaryWriter(ms);
        }

        public byte[] ToArray()
        {
            w.Flush();
            return ms.ToArray();
        }

        static void BVarChar(BinaryWriter b, string s)
        {
            b.Write((byte)s.Length);
            b.Write(Encoding.Unicode.GetBytes(s));
        }

        // Writes a token with a 2-byte length before its body.
        void Sized(byte token, Action<BinaryWriter> body)
        {
            MemoryStream part = new MemoryStream();
            BinaryWriter b = new BinaryWriter(part);
            body(b);
            b.Flush();
            w.Write(token);
            w.Write((ushort)part.Length);
            w.Write(part.ToArray());
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Sized(0xE3, b => { b.Write(type); BVarChar(b, newValue); BVarChar(b, oldValue); });
        }

        public void EnvChangeCollation()
        {
            Sized(0xE3, b => { b.Write((byte)7); b.Write((byte)5); b.Write(Tds.Collation); b.Write((byte)0); });
        }

        public void LoginAck()
        {
            // The reply always claims TDS 7.4 and version 11.0.2100. SQL Server instead answers
            // with the TDS version it agrees on for the client that logs in.
            Sized(0xAD, b =>
            {
                b.Write((byte)1);
                b.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                BVarChar(b, "Microsoft SQL Server");
                b.Write(new byte[] { 11, 0, 0x08, 0x34 });
            });
        }

        public void Error(int number, byte cls, string message)
        {
            // The state and line number are always 1 and the procedure name is empty. SQL Server
            // reports the error's own state, the line in the batch or procedure, and the
            // procedure's name.
            Sized(0xAA, b =>
            {
                b.Write(number);
                b.Write((byte)1);
                b.Write(cls);
                b.Write((ushort)message.Length);
                b.Write(Encoding.Unicode.GetBytes(message));
                BVarChar(b, Environment.MachineName);
                BVarChar(b, "");
                b.Write(1);
            });
        }

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(curCmd);
            w.Write(count);
        }

        public void ReturnStatus(int value)
        {
            w.Write((byte)0x79);
            w.Write(value);
        }

        // COLMETADATA and one ROW per row; an NVARCHAR column longer than 4000 characters goes as nvarchar(max).
        public void ResultSet(string[] names, ColType[] types, List<object[]> rows)
        {
            bool[] plp = new bool[types.Length];
            for (int i = 0; i < types.Length; i++)
            {
                if (types[i] == ColType.NVarChar)
                {
                    foreach (object[] row in rows)
                    {
                        string s = row[i] as string;
                        if (s != null && s.Length > 4000)
                        {
                            plp[i] = true;
                        }
                    }
                }
            }
            w.Write((byte)0x81);
            w.Write((ushort)names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                // User type 0 and flags 0x0001 mark every column as nullable and read-only. SQL
                // Server sets these flags from the column's real definition.
                w.Write(0);
                w.Write((ushort)0x0001);
                switch (types[i])
                {
                    case ColType.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                    case ColType.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                    case ColType.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                    case ColType.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                    // Each NVARCHAR column is described as 8000 bytes or as nvarchar(max), never
                    // with the length it was declared with as SQL Server would.
                    default: w.Write((byte)0xE7); w.Write((ushort)(plp[i] ? 0xFFFF : 8000)); w.Write(Tds.Collation); break;
                }
                BVarChar(w, names[i]);
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < names.Length; i++)
                {
                    object v = row[i];
                    switch (types[i])
                    {
                        case ColType.Int:
                        case ColType.BigInt:
                        case ColType.Float:
                            if (v == null)
                            {
                                w.Write((byte)0);
                            }
                            else if (types[i] == ColType.Int)
                            {
                                w.Write((byte)4);
                                w.Write((int)(long)v);
                            }
                            else if (types[i] == ColType.BigInt)
                            {
                                w.Write((byte)8);
                                w.Write((long)v);
                            }
                            else
                            {
                                w.Write((byte)8);
                                w.Write((double)v);
                            }
                            break;
                        case ColType.DateTime:
                            if (v == null)
                            {
                                w.Write((byte)0);
                            }
                            else
                            {
                                DateTime t = (DateTime)v;
                                int days = (t.Date - new DateTime(1900, 1, 1)).Days;
                                long ticks = (long)Math.Round(t.TimeOfDay.Ticks * 300.0 / 10000000);
                                if (ticks >= 300L * 86400)
                                {
                                    days++;
                                    ticks = 0;
                                }
                                w.Write((byte)8);
                                w.Write(days);
                                w.Write((uint)ticks);
                            }
                            break;
                        default:
                            byte[] bytes = v == null ? null : Encoding.Unicode.GetBytes((string)v);
                            if (plp[i])
                            {
                                if (bytes == null)
                                {
                                    w.Write(ulong.MaxValue);
                                }
                                else
                                {
                                    w.Write((ulong)bytes.Length);
                                    if (bytes.Length > 0)
                                    {
                                        w.Write(bytes.Length);
                                        w.Write(bytes);
                                    }
                                    w.Write(0);
                                }
                            }
                            else if (bytes == null)
                            {
                                w.Write((ushort)0xFFFF);
                            }
                            else
                            {
                                w.Write((ushort)bytes.Length);
                                w.Write(bytes);
                            }
                            break;
                    }
                }
            }
        }
    }
}
