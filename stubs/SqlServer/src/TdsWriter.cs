// Stands in for SQL Server: writes the TDS response tokens (login acknowledgement, environment changes,
// column metadata, rows, DONE, errors) and maps SQL Server column types to their TDS encodings.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace EvvaRex.SqlServerStandin
{
    /// <summary>
    /// A SQL Server column type as declared in the schema, e.g. "decimal(18,2)" or "nvarchar(50)".
    /// </summary>
    public sealed class SqlType
    {
        public string Name;
        public byte Precision = 38, Scale;

        public static SqlType Parse(string declared)
        {
            var type = new SqlType { Name = "nvarchar" };
            if (string.IsNullOrEmpty(declared))
                return type;
            string text = declared.Trim().ToLowerInvariant();
            int paren = text.IndexOf('(');
            type.Name = (paren < 0 ? text : text.Substring(0, paren)).Trim();
            if (type.Name == "integer")
                type.Name = "int";
            if (type.Name == "money" || type.Name == "smallmoney")
            {
                type.Precision = 19;
                type.Scale = 4;
            }
            if (paren >= 0 && (type.Name == "decimal" || type.Name == "numeric"))
            {
                string[] parts = text.Substring(paren + 1).TrimEnd(')').Split(',');
                type.Precision = byte.Parse(parts[0].Trim(), CultureInfo.InvariantCulture);
                type.Scale = parts.Length > 1 ? byte.Parse(parts[1].Trim(), CultureInfo.InvariantCulture) : (byte)0;
            }
            else if (type.Name == "decimal" || type.Name == "numeric")
                type.Precision = 18;
            return type;
        }

        public bool IsKnown
        {
            get { return Array.IndexOf(Known, Name) >= 0; }
        }

        private static readonly string[] Known =
        {
            "bigint", "int", "smallint", "tinyint", "bit", "float", "real", "decimal", "numeric", "money", "smallmoney",
            "datetime", "datetime2", "smalldatetime", "date", "uniqueidentifier", "nvarchar", "varchar", "nchar",
            "char", "ntext", "text", "xml", "varbinary", "binary", "image", "timestamp", "rowversion"
        };

        /// <summary>
        /// The .NET value a reader of this column gets, converted from what SQLite stored.
        /// </summary>
        public object Convert(object value)
        {
            if (value == null || value is DBNull)
                return null;
            switch (Name)
            {
                case "bigint": return System.Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case "int": return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case "smallint": return System.Convert.ToInt16(value, CultureInfo.InvariantCulture);
                case "tinyint": return System.Convert.ToByte(value, CultureInfo.InvariantCulture);
                case "bit":
                    if (value is string)
                        return ((string)value).Equals("true", StringComparison.OrdinalIgnoreCase) || (string)value == "1";
                    return System.Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                case "float": return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case "real": return System.Convert.ToSingle(value, CultureInfo.InvariantCulture);
                case "decimal": case "numeric": case "money": case "smallmoney":
                    return Math.Round(value is string ? decimal.Parse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture)
                        : System.Convert.ToDecimal(value, CultureInfo.InvariantCulture), Scale);
                case "datetime": case "datetime2": case "smalldatetime": case "date":
                    return value is DateTime ? value : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
                case "uniqueidentifier":
                    return value is Guid ? value : value is byte[] ? new Guid((byte[])value) : new Guid(value.ToString());
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion":
                    return value is byte[] ? value : Encoding.UTF8.GetBytes(value.ToString());
                default:
                    if (value is byte[])
                        return Encoding.UTF8.GetString((byte[])value);
                    if (value is DateTime)
                        return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                    return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// Collects the tokens of one response message and sends it in packets of the agreed size.
    /// </summary>
    public sealed class TdsWriter
    {
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly MemoryStream _buffer = new MemoryStream();
        private readonly BinaryWriter _out;
        private readonly NetworkStream _stream;
        public int PacketSize = 4096;

        public TdsWriter(NetworkStream stream)
        {
            _stream = stream;
            _out = new BinaryWriter(_buffer, Encoding.Unicode);
        }

        public void Send(byte packetType)
        {
            byte[] data = _buffer.ToArray();
            _buffer.SetLength(0);
            int offset = 0, packetId = 1;
            do
            {
                int size = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + size >= data.Length;
                var packet = new byte[size + 8];
                packet[0] = packetType;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                // The SPID bytes stay zero, where SQL Server puts the session id.
                packet[6] = (byte)packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, size);
                _stream.Write(packet, 0, packet.Length);
                offset += size;
            } while (offset < data.Length);
        }

        public void Raw(byte[] data)
        {
            _out.Write(data);
        }

        private void BVarChar(string text)
        {
            _out.Write((byte)text.Length);
            _out.Write(Encoding.Unicode.GetBytes(text));
        }

        private void UsVarChar(string text)
        {
            _out.Write((ushort)text.Length);
            _out.Write(Encoding.Unicode.GetBytes(text));
        }

        /// <summary>
        /// A token with a two-byte length, whose body is written by the callback.
        /// </summary>
        private void Token(byte token, Action body)
        {
            _out.Write(token);
            long lengthAt = _buffer.Position;
            _out.Write((ushort)0);
            body();
            long end = _buffer.Position;
            _buffer.Position = lengthAt;
            _out.Write((ushort)(end - lengthAt - 2));
            _buffer.Position = end;
        }

        public void LoginAck(uint tdsVersion)
        {
            Token(0xAD, () =>
            {
                _out.Write((byte)1);
                _out.Write(new[] { (byte)(tdsVersion >> 24), (byte)(tdsVersion >> 16), (byte)(tdsVersion >> 8), (byte)tdsVersion });
                BVarChar("Microsoft SQL Server");
                _out.Write(new byte[] { 11, 0, 0, 0 });
            });
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Token(0xE3, () =>
            {
                _out.Write(type);
                BVarChar(newValue);
                BVarChar(oldValue);
            });
        }

        public void EnvChangeCollation()
        {
            Token(0xE3, () =>
            {
                _out.Write((byte)7);
                _out.Write((byte)Collation.Length);
                _out.Write(Collation);
                _out.Write((byte)0);
            });
        }

        /// <summary>
        /// Types 8 (begin), 9 (commit) and 10 (rollback) carry the transaction descriptor.
        /// </summary>
        public void EnvChangeTransaction(byte type, long descriptor)
        {
            Token(0xE3, () =>
            {
                _out.Write(type);
                if (type != 8)
                    _out.Write((byte)0);
                _out.Write((byte)8);
                _out.Write(descriptor);
                if (type == 8)
                    _out.Write((byte)0);
            });
        }

        public void Error(int number, byte severity, string message)
        {
            Token(0xAA, () =>
            {
                _out.Write(number);
                _out.Write((byte)1);
                _out.Write(severity);
                UsVarChar(message);
                BVarChar("127.0.0.1");
                BVarChar("");
                _out.Write(1);
            });
        }

        public void Done(byte token, ushort status, long rowCount, ushort command = 0xC1)
        {
            _out.Write(token);
            _out.Write(status);
            _out.Write(command);
            _out.Write(rowCount);
        }

        public void ReturnStatus(int value)
        {
            _out.Write((byte)0x79);
            _out.Write(value);
        }

        public void ColMetadata(string[] names, SqlType[] types)
        {
            _out.Write((byte)0x81);
            _out.Write((ushort)names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                _out.Write(0);
                _out.Write((ushort)0x0009);
                TypeInfo(types[i]);
                BVarChar(names[i]);
            }
        }

        private void TypeInfo(SqlType type)
        {
            switch (type.Name)
            {
                case "bigint": _out.Write(new byte[] { 0x26, 8 }); break;
                case "int": _out.Write(new byte[] { 0x26, 4 }); break;
                case "smallint": _out.Write(new byte[] { 0x26, 2 }); break;
                case "tinyint": _out.Write(new byte[] { 0x26, 1 }); break;
                case "bit": _out.Write(new byte[] { 0x68, 1 }); break;
                case "float": _out.Write(new byte[] { 0x6D, 8 }); break;
                case "real": _out.Write(new byte[] { 0x6D, 4 }); break;
                // money and smallmoney are described as decimal(19,4), not as the money types SQL
                // Server sends.
                case "decimal": case "numeric": case "money": case "smallmoney":
                    _out.Write(new byte[] { 0x6A, 17, type.Precision, type.Scale }); break;
                // datetime2, smalldatetime and date columns are all sent as datetime, so a client
                // gets datetime values in 1/300-second steps rather than each column's own TDS
                // type as SQL Server sends it.
                case "datetime": case "datetime2": case "smalldatetime": case "date": _out.Write(new byte[] { 0x6F, 8 }); break;
                case "uniqueidentifier": _out.Write(new byte[] { 0x24, 16 }); break;
                // Binary columns are always described as varbinary(max), whatever length and kind
                // were declared, where SQL Server sends the declared type and length.
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion":
                    _out.Write(new byte[] { 0xA5, 0xFF, 0xFF }); break;
                // Every other column, including char, varchar and text, is described as
                // nvarchar(max) with one fixed collation, unlike SQL Server, which keeps the
                // declared type, length and collation.
                default:
                    _out.Write(new byte[] { 0xE7, 0xFF, 0xFF });
                    _out.Write(Collation);
                    break;
            }
        }

        public void Row(object[] values, SqlType[] types)
        {
            _out.Write((byte)0xD1);
            for (int i = 0; i < values.Length; i++)
                Value(values[i], types[i]);
        }

        private void Value(object value, SqlType type)
        {
            switch (type.Name)
            {
                case "bigint": case "int": case "smallint": case "tinyint": case "bit": case "float": case "real":
                case "decimal": case "numeric": case "money": case "smallmoney":
                case "datetime": case "datetime2": case "smalldatetime": case "date": case "uniqueidentifier":
                    if (value == null)
                    {
                        _out.Write((byte)0);
                        return;
                    }
                    break;
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion":
                    Plp((byte[])value);
                    return;
                default:
                    Plp(value == null ? null : Encoding.Unicode.GetBytes((string)value));
                    return;
            }
            switch (type.Name)
            {
                case "bigint": _out.Write((byte)8); _out.Write((long)value); break;
                case "int": _out.Write((byte)4); _out.Write((int)value); break;
                case "smallint": _out.Write((byte)2); _out.Write((short)value); break;
                case "tinyint": _out.Write((byte)1); _out.Write((byte)value); break;
                case "bit": _out.Write((byte)1); _out.Write((bool)value ? (byte)1 : (byte)0); break;
                case "float": _out.Write((byte)8); _out.Write((double)value); break;
                case "real": _out.Write((byte)4); _out.Write((float)value); break;
                case "uniqueidentifier": _out.Write((byte)16); _out.Write(((Guid)value).ToByteArray()); break;
                case "datetime": case "datetime2": case "smalldatetime": case "date":
                    var date = (DateTime)value;
                    _out.Write((byte)8);
                    _out.Write((int)(date.Date - new DateTime(1900, 1, 1)).TotalDays);
                    _out.Write((uint)Math.Round(date.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                    break;
                default:
                    decimal scaled = Math.Round((decimal)value * Pow10(type.Scale));
                    _out.Write((byte)17);
                    _out.Write(scaled < 0 ? (byte)0 : (byte)1);
                    int[] bits = decimal.GetBits(Math.Abs(scaled));
                    _out.Write(bits[0]);
                    _out.Write(bits[1]);
                    _out.Write(bits[2]);
                    _out.Write(0);
                    break;
            }
        }

        private static decimal Pow10(int n)
        {
            decimal result = 1;
            while (n-- > 0)
                result *= 10;
            return result;
        }

        /// <summary>
        /// A (max) value: total length, one chunk and the terminator; null is all ones.
        /// </summary>
        private void Plp(byte[] data)
        {
            if (data == null)
            {
                _out.Write(ulong.MaxValue);
                return;
            }
            _out.Write((ulong)data.Length);
            if (data.Length > 0)
            {
                _out.Write(data.Length);
                _out.Write(data);
            }
            _out.Write(0);
        }
    }
}
