// Part of the stand-in for SQL Server (see Program.cs): the TDS 7.4 wire format it speaks.
// Packets: 8-byte header (type, status with bit 0 = end of message, big-endian length, spid,
// packet id, window). Tokens: little-endian, strings in UTF-16.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reads whole messages from a client and sends messages split into packets.</summary>
    sealed class TdsConnection
    {
        public const byte PreLogin = 0x12, Login7 = 0x10, SqlBatch = 0x01, Rpc = 0x03, Attention = 0x06, Reply = 0x04;
        readonly NetworkStream stream;
        public int PacketSize = 4096;

        public TdsConnection(NetworkStream stream) { this.stream = stream; }

        /// <summary>The next message's type and payload, or null payload when the client hung up.</summary>
        public (byte Type, byte[] Payload) Read()
        {
            var message = new MemoryStream();
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null) return (0, null);
                byte[] body = ReadExactly(((header[2] << 8) | header[3]) - 8);
                if (body == null) return (0, null);
                message.Write(body, 0, body.Length);
                if ((header[1] & 1) != 0) return (header[0], message.ToArray());
            }
        }

        public void Send(byte[] payload)
        {
            int room = PacketSize - 8, offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(room, payload.Length - offset);
                bool last = offset + n == payload.Length;
                int length = n + 8;
                // Every reply packet carries SPID 51 and window 0, and the packet id counts up
                // from 1 in each message. A real SQL Server puts the session's own SPID in this
                // header.
                stream.Write(new byte[] { Reply, (byte)(last ? 1 : 0), (byte)(length >> 8), (byte)length, 0, 51, packetId++, 0 }, 0, 8);
                stream.Write(payload, offset, n);
                offset += n;
            } while (offset < payload.Length);
            stream.Flush();
        }

        byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int done = 0; done < count;)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n == 0) return null;
                done += n;
            }
            return buffer;
        }
    }

    /// <summary>Builds a server message: the pre-login answer or a stream of tokens.</summary>
    sealed class TokenWriter
    {
        // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409 with its flags, sort id 52.
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;

        readonly MemoryStream buffer = new MemoryStream();
        readonly BinaryWriter w;

        public TokenWriter() { w = new BinaryWriter(buffer, Encoding.Unicode); }

        public byte[] ToArray() => buffer.ToArray();

        /// <summary>Answers pre-login: server version 12.0, encryption not supported, no MARS.</summary>
        public static byte[] PreLoginReply()
        {
            // option, big-endian offset and length; then the data: version, encryption, instance, mars.
            byte[] options = { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF };
            byte[] data = { 12, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00 };
            var reply = new byte[options.Length + data.Length];
            options.CopyTo(reply, 0);
            data.CopyTo(reply, options.Length);
            return reply;
        }

        public void LoginAck()
        {
            Token(0xAD, t =>
            {
                t.Write((byte)1);                              // interface: T-SQL
                t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
                // The program name and version are fixed here. A real SQL Server sends its own
                // product name and its build number.
                BVarChar(t, "SQL Server stand-in");
                t.Write(new byte[] { 12, 0, 0x07, 0xD0 });      // version 12.0.2000
            });
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Token(0xE3, t => { t.Write(type); BVarChar(t, newValue); BVarChar(t, oldValue); });
        }

        public void CollationChange()
        {
            Token(0xE3, t => { t.Write((byte)7); t.Write((byte)5); t.Write(Collation); t.Write((byte)0); });
        }

        public void Error(int number, byte severity, string message)
        {
            Token(0xAA, t =>
            {
                t.Write(number);
                t.Write((byte)1);          // state
                t.Write(severity);
                t.Write((ushort)message.Length);
                t.Write(Encoding.Unicode.GetBytes(message));
                BVarChar(t, "127.0.0.1");
                BVarChar(t, "");
                t.Write(1);                // line number
            });
        }

        public void DoneToken(byte token, ushort status, long rowCount)
        {
            w.Write(token);
            w.Write(status);
            w.Write((ushort)0);            // current command
            w.Write(rowCount);
        }

        public void ReturnStatus(int value)
        {
            w.Write((byte)0x79);
            w.Write(value);
        }

        /// <summary>A result set: whole-number columns go as int, every other column as nvarchar(max).</summary>
        public void ResultSet(IList<string> names, IList<object[]> rows)
        {
            int count = names.Count;
            var isInt = new bool[count];
            for (int c = 0; c < count; c++)
            {
                bool any = false, allInt = true;
                foreach (object[] row in rows)
                {
                    if (row[c] is DBNull) continue;
                    any = true;
                    allInt &= row[c] is long l && l >= int.MinValue && l <= int.MaxValue;
                }
                isInt[c] = any && allInt;
            }

            w.Write((byte)0x81);
            w.Write((ushort)count);
            for (int c = 0; c < count; c++)
            {
                w.Write(0);                // user type
                w.Write((ushort)0x0001);   // nullable
                if (isInt[c]) { w.Write((byte)0x26); w.Write((byte)4); }
                else { w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); }
                BVarChar(w, names[c]);
            }

            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int c = 0; c < count; c++)
                {
                    object value = row[c];
                    if (isInt[c])
                    {
                        if (value is DBNull) w.Write((byte)0);
                        else { w.Write((byte)4); w.Write((int)(long)value); }
                    }
                    else if (value is DBNull)
                    {
                        w.Write(ulong.MaxValue);   // PLP null
                    }
                    else
                    {
                        // PLP: total length, one chunk, then the zero-length terminator.
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                        w.Write((ulong)text.Length);
                        if (text.Length > 0) { w.Write(text.Length); w.Write(text); }
                        w.Write(0);
                    }
                }
            }
        }

        void Token(byte type, Action<BinaryWriter> body)
        {
            var content = new MemoryStream();
            body(new BinaryWriter(content, Encoding.Unicode));
            w.Write(type);
            w.Write((ushort)content.Length);
            w.Write(content.ToArray());
        }

        static void BVarChar(BinaryWriter t, string s)
        {
            t.Write((byte)s.Length);
            t.Write(Encoding.Unicode.GetBytes(s));
        }
    }

    /// <summary>Reads the fields of a client message.</summary>
    sealed class TokenReader
    {
        readonly byte[] data;
        public int Position;

        public TokenReader(byte[] data) { this.data = data; }

        public bool AtEnd => Position >= data.Length;
        public byte Byte() => data[Position++];
        public ushort UShort() { Position += 2; return BitConverter.ToUInt16(data, Position - 2); }
        public int Int() { Position += 4; return BitConverter.ToInt32(data, Position - 4); }
        public string Text(int bytes) { Position += bytes; return Encoding.Unicode.GetString(data, Position - bytes, bytes); }

        /// <summary>Skips ALL_HEADERS, which starts SQL batch and RPC messages (TDS 7.2+).</summary>
        public void SkipAllHeaders() { Position += BitConverter.ToInt32(data, Position); }

        /// <summary>One RPC parameter value: int, nvarchar, ntext and datetime types, null as DBNull.</summary>
        public object Value()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x26: // INTN
                {
                    Byte();
                    int length = Byte();
                    if (length == 0) return DBNull.Value;
                    Position += length;
                    return length switch
                    {
                        1 => (long)data[Position - 1],
                        2 => (long)BitConverter.ToInt16(data, Position - 2),
                        4 => (long)BitConverter.ToInt32(data, Position - 4),
                        _ => BitConverter.ToInt64(data, Position - 8),
                    };
                }
                case 0x6F: // DATETIMN: days since 1900-01-01 and 1/300 seconds since midnight
                {
                    Byte();
                    int length = Byte();
                    if (length == 0) return DBNull.Value;
                    if (length == 4) return new DateTime(1900, 1, 1).AddDays(UShort()).AddMinutes(UShort());
                    int days = Int();
                    uint ticks = (uint)Int();
                    return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
                }
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                {
                    ushort max = UShort();
                    Position += 5; // collation
                    if (max == 0xFFFF) return Plp();
                    ushort length = UShort();
                    return length == 0xFFFF ? DBNull.Value : Text(length);
                }
                case 0x63: // NTEXT
                {
                    Int();
                    Position += 5;
                    int length = Int();
                    return length < 0 ? DBNull.Value : Text(length);
                }
                default:
                    throw new NotSupportedException($"The stand-in takes no parameter of TDS type 0x{type:X2}.");
            }
        }

        object Plp()
        {
            Position += 8;
            if (BitConverter.ToUInt64(data, Position - 8) == ulong.MaxValue) return DBNull.Value;
            var text = new StringBuilder();
            for (int chunk = Int(); chunk > 0; chunk = Int()) text.Append(Text(chunk));
            return text.ToString();
        }
    }
}
