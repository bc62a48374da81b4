// Stands in for SQL Server: one client connection. Answers PRELOGIN (no encryption) and LOGIN7, opens
// the SQLite file that AttachDbFilename names, and runs SQL batches, RPC requests (sp_executesql with
// typed parameters), transaction manager requests and attentions against it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Mono.Data.Sqlite;

namespace EvvaRex.SqlServerStandin
{
    public sealed class TdsSession
    {
        private const byte SqlBatch = 1, Rpc = 3, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly TdsWriter _writer;
        private SqliteConnection _connection;
        private SqliteTransaction _transaction;
        private SqlTranslator _translator;
        private long _transactionId;

        public TdsSession(TcpClient client)
        {
            _client = client;
            _stream = client.GetStream();
            _writer = new TdsWriter(_stream);
        }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] message;
                // A reset request here only rolls back an open transaction; SQL Server also
                // restores the session's other settings before running the request.
                while ((message = ReadMessage(out type, out status)) != null)
                {
                    // Status 0x08 asks for the pooled connection to be reset first.
                    if ((status & 0x08) != 0 && _transaction != null)
                        EndTransaction(false);
                    Dispatch(type, message);
                }
            }
            catch (Exception exception)
            {
                if (!(exception is IOException))
                    Console.Error.WriteLine(exception);
            }
            finally
            {
                if (_transaction != null)
                    _transaction.Rollback();
                if (_connection != null)
                    _connection.Dispose();
                _client.Close();
            }
        }

        private byte[] ReadMessage(out byte type, out byte status)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = status = 0;
            do
            {
                if (!ReadFully(header, 8))
                    return null;
                type = header[0];
                status = (byte)(status | header[1]);
                var body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(body, body.Length))
                    return null;
                message.Write(body, 0, body.Length);
            } while ((header[1] & 1) == 0);
            return message.ToArray();
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }

        private void Dispatch(byte type, byte[] message)
        {
            switch (type)
            {
                case PreLogin:
                    // VERSION and ENCRYPTION (2 = not supported), then the terminator.
                    _writer.Raw(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 11, 0, 0, 0, 0, 0, 2 });
                    _writer.Send(4);
                    break;
                case Login7:
                    Login(message);
                    break;
                case SqlBatch:
                    RunBatch(Encoding.Unicode.GetString(message, SkipHeaders(message), message.Length - SkipHeaders(message)));
                    break;
                case Rpc:
                    RunRpc(new TdsReader(message, SkipHeaders(message)));
                    break;
                case TransactionManager:
                    RunTransactionRequest(new TdsReader(message, SkipHeaders(message)));
                    break;
                // Each request runs to completion before the next message is read, so an attention
                // cancels nothing here and only gets a DONE with the attention bit, whereas SQL
                // Server stops the request that is running.
                case Attention:
                    _writer.Done(0xFD, TdsWriter.DoneAttention, 0);
                    _writer.Send(4);
                    break;
                default:
                    _writer.Error(4002, 16, "Unsupported TDS message type " + type);
                    _writer.Done(0xFD, TdsWriter.DoneError, 0);
                    _writer.Send(4);
                    break;
            }
        }

        private static int SkipHeaders(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        private void Login(byte[] message)
        {
            // Only the packet size, database name and attach file name are read from LOGIN7. The
            // user name and password are ignored, and any login succeeds once the file opens,
            // unlike SQL Server, which authenticates the login.
            int packetSize = BitConverter.ToInt32(message, 8);
            string database = LoginField(message, 68);
            string file = LoginField(message, 82);
            try
            {
                if (file.Length == 0)
                    throw new InvalidOperationException("This SQL Server stand-in needs AttachDbFilename in the connection string.");
                _connection = new SqliteConnection("Data Source=" + file + ";Default Timeout=30");
                _connection.Open();
                using (var pragma = new SqliteCommand("PRAGMA foreign_keys = ON", _connection))
                    pragma.ExecuteNonQuery();
                _translator = new SqlTranslator(_connection);
            }
            catch (Exception exception)
            {
                _writer.Error(15350, 14, "Cannot attach the database file " + file + ": " + exception.Message);
                _writer.Done(0xFD, TdsWriter.DoneError, 0);
                _writer.Send(4);
                return;
            }
            if (packetSize >= 512 && packetSize <= 32767)
                _writer.PacketSize = packetSize;
            // The database named in the login is reported back as given, with none of SQL Server's
            // check that it exists; with no name, the file name without its extension is used.
            _writer.EnvChange(1, database.Length > 0 ? database : Path.GetFileNameWithoutExtension(file), "master");
            _writer.EnvChangeCollation();
            _writer.EnvChange(4, _writer.PacketSize.ToString(CultureInfo.InvariantCulture), "4096");
            _writer.LoginAck(0x74000004);
            _writer.Done(0xFD, 0, 0);
            _writer.Send(4);
        }

        private static string LoginField(byte[] message, int at)
        {
            int offset = BitConverter.ToUInt16(message, at), length = BitConverter.ToUInt16(message, at + 2);
            return Encoding.Unicode.GetString(message, offset, length * 2);
        }

        private void RunBatch(string sql)
        {
            Execute(sql, null, 0xFD);
            _writer.Send(4);
        }

        /// <summary>
        /// One or more RPCs, each sp_executesql (by id 10 or by name) with the statement, the
        /// parameter declarations and the typed parameter values.
        /// </summary>
        private void RunRpc(TdsReader reader)
        {
            try
            {
                RunRpcs(reader);
            }
            catch (Exception exception)
            {
                _writer.Error(8009, 16, exception.Message);
                _writer.Done(0xFE, TdsWriter.DoneError, 0);
            }
            _writer.Send(4);
        }

        private void RunRpcs(TdsReader reader)
        {
            while (!reader.AtEnd)
            {
                ushort nameLength = reader.UInt16();
                string procedure = nameLength == 0xFFFF ? "procedure id " + reader.UInt16() : reader.Unicode(nameLength);
                reader.UInt16();
                var parameters = new List<KeyValuePair<string, object>>();
                while (!reader.AtEnd && reader.Peek() != 0xFF && reader.Peek() != 0x80 && reader.Peek() != 0xFE)
                {
                    string name = reader.Unicode(reader.Byte());
                    // The parameter status flags are skipped, so output parameters are never sent
                    // back as RETURNVALUE tokens as SQL Server sends them.
                    reader.Byte();
                    parameters.Add(new KeyValuePair<string, object>(name, reader.TypedValue()));
                }
                if (!reader.AtEnd)
                    reader.Byte();

                // Only sp_executesql is run; SQL Server would also run other system and user
                // stored procedures by name or id.
                if ((procedure != "procedure id 10" && !procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) || parameters.Count == 0)
                    throw new NotSupportedException("Only sp_executesql is supported, not " + procedure + ".");
                // The second parameter, the declarations, is skipped, so values are bound by name
                // as they arrived and are not converted to the declared types as SQL Server
                // converts them.
                bool ok = Execute((string)parameters[0].Value, parameters.GetRange(Math.Min(2, parameters.Count), Math.Max(0, parameters.Count - 2)), 0xFF);
                _writer.ReturnStatus(ok ? 0 : 1);
                _writer.Done(0xFE, reader.AtEnd ? (ushort)0 : TdsWriter.DoneMore, 0);
            }
        }

        private void RunTransactionRequest(TdsReader reader)
        {
            ushort request = reader.UInt16();
            try
            {
                // Only begin, commit and rollback are served; save points and distributed
                // transaction requests, which SQL Server accepts, give an error here. The
                // isolation level and name sent with a begin are ignored.
                if (request == 5)
                {
                    _transaction = _connection.BeginTransaction();
                    _writer.EnvChangeTransaction(8, ++_transactionId);
                }
                else if (request == 7 || request == 8)
                {
                    if (_transaction == null)
                        throw new InvalidOperationException("There is no transaction to end.");
                    EndTransaction(request == 7);
                }
                else
                    throw new NotSupportedException("Transaction request " + request + " is not supported.");
                _writer.Done(0xFD, 0, 0);
            }
            catch (Exception exception)
            {
                _writer.Error(3902, 16, exception.Message);
                _writer.Done(0xFD, TdsWriter.DoneError, 0);
            }
            _writer.Send(4);
        }

        private void EndTransaction(bool commit)
        {
            if (commit)
                _transaction.Commit();
            else
                _transaction.Rollback();
            _transaction = null;
            _writer.EnvChangeTransaction(commit ? (byte)9 : (byte)10, _transactionId);
        }

        /// <summary>
        /// Runs each translated statement of the batch, writing a result set and a DONE token
        /// (doneToken) for each; stops at the first error, which goes back as an ERROR token.
        /// </summary>
        private bool Execute(string sql, List<KeyValuePair<string, object>> parameters, byte doneToken)
        {
            try
            {
                using (IEnumerator<string> statements = _translator.Translate(sql).GetEnumerator())
                {
                    bool more = statements.MoveNext();
                    if (!more && doneToken == 0xFD)
                        _writer.Done(doneToken, 0, 0);
                    while (more)
                    {
                        string statement = statements.Current;
                        long rows = RunStatement(statement, parameters);
                        more = statements.MoveNext();
                        bool last = !more && doneToken == 0xFD;
                        _writer.Done(doneToken, (ushort)((last ? 0 : TdsWriter.DoneMore) | (rows >= 0 ? TdsWriter.DoneCount : 0)), Math.Max(rows, 0), Command(statement));
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                var sqlite = exception as SqliteException;
                // Error numbers are 50000 plus the SQLite error code, not the numbers SQL Server
                // would raise for the same failure.
                _writer.Error(sqlite != null ? 50000 + (int)sqlite.ErrorCode : 50000, 16, exception.Message);
                _writer.Done(doneToken, TdsWriter.DoneError, 0);
                return false;
            }
        }

        /// <summary>
        /// The token of the statement's kind, which tells SqlClient whether its count is of rows
        /// changed (INSERT, DELETE, UPDATE) or read (SELECT).
        /// </summary>
        private static ushort Command(string statement)
        {
            string upper = statement.TrimStart().ToUpperInvariant();
            return upper.StartsWith("INSERT") ? (ushort)0xC3 : upper.StartsWith("DELETE") ? (ushort)0xC4 : upper.StartsWith("UPDATE") ? (ushort)0xC5 : (ushort)0xC1;
        }

        /// <summary>
        /// Returns the rows changed or read, or -1 for a statement that counts none.
        /// </summary>
        private long RunStatement(string statement, List<KeyValuePair<string, object>> parameters)
        {
            string upper = statement.TrimStart().ToUpperInvariant();
            // A COMMIT or ROLLBACK with no open transaction is silently ignored here, whereas SQL
            // Server raises error 3902 or 3903.
            if (upper == "BEGIN" || upper == "COMMIT" || upper == "ROLLBACK")
            {
                if (upper == "BEGIN")
                {
                    _transaction = _connection.BeginTransaction();
                    _writer.EnvChangeTransaction(8, ++_transactionId);
                }
                else if (_transaction != null)
                    EndTransaction(upper == "COMMIT");
                return -1;
            }
            if (_translator.RunProcedure(statement, _transaction, batch =>
                {
                    foreach (string each in _translator.Translate(batch))
                        RunStatement(each, parameters);
                }))
                return -1;

            using (var command = new SqliteCommand(statement, _connection, _transaction))
            {
                if (parameters != null)
                    foreach (var parameter in parameters)
                        if (statement.IndexOf(parameter.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                            command.Parameters.Add(new SqliteParameter(parameter.Key, SqlTranslator.ToSqlite(parameter.Value)));
                using (var reader = command.ExecuteReader())
                {
                    if (reader.FieldCount == 0)
                    {
                        if (upper.StartsWith("CREATE") || upper.StartsWith("ALTER") || upper.StartsWith("DROP"))
                            _translator.SchemaChanged();
                        return upper.StartsWith("INSERT") || upper.StartsWith("UPDATE") || upper.StartsWith("DELETE") ? reader.RecordsAffected : -1;
                    }
                    return WriteResult(reader);
                }
            }
        }

        private long WriteResult(SqliteDataReader reader)
        {
            int count = reader.FieldCount;
            var names = new string[count];
            var rows = new List<object[]>();
            for (int i = 0; i < count; i++)
                names[i] = reader.GetName(i);
            while (reader.Read())
            {
                var row = new object[count];
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        row[i] = reader.GetValue(i);
                    }
                    catch (Exception)
                    {
                        row[i] = reader.GetString(i);
                    }
                }
                rows.Add(row);
            }
            var types = new SqlType[count];
            DataTable schema = reader.GetSchemaTable();
            for (int i = 0; i < count; i++)
            {
                types[i] = _translator.ColumnType(schema.Rows[i]["BaseTableName"] as string, schema.Rows[i]["BaseColumnName"] as string, names[i], rows, i);
                foreach (object[] row in rows)
                    row[i] = types[i].Convert(row[i]);
            }
            _writer.ColMetadata(names, types);
            foreach (object[] row in rows)
                _writer.Row(row, types);
            return rows.Count;
        }
    }

    /// <summary>
    /// Reads the fields of an incoming TDS message, including typed RPC parameter values.
    /// </summary>
    public sealed class TdsReader
    {
        private readonly byte[] _data;
        private int _at;

        public TdsReader(byte[] data, int at)
        {
            _data = data;
            _at = at;
        }

        public bool AtEnd
        {
            get { return _at >= _data.Length; }
        }

        public byte Peek()
        {
            return _data[_at];
        }

        public byte Byte()
        {
            return _data[_at++];
        }

        public ushort UInt16()
        {
            _at += 2;
            return BitConverter.ToUInt16(_data, _at - 2);
        }

        private int Int32()
        {
            _at += 4;
            return BitConverter.ToInt32(_data, _at - 4);
        }

        private byte[] Bytes(int count)
        {
            var bytes = new byte[count];
            Buffer.BlockCopy(_data, _at, bytes, 0, count);
            _at += count;
            return bytes;
        }

        public string Unicode(int chars)
        {
            _at += chars * 2;
            return Encoding.Unicode.GetString(_data, _at - chars * 2, chars * 2);
        }

        /// <summary>
        /// A TYPE_INFO followed by its value, as .NET: long, int, bool, double, decimal, DateTime,
        /// Guid, string, byte[], or null.
        /// </summary>
        public object TypedValue()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x1F: return null;
                case 0x30: return (int)Byte();
                case 0x34: return (int)BitConverter.ToInt16(Bytes(2), 0);
                case 0x38: return Int32();
                case 0x7F: return BitConverter.ToInt64(Bytes(8), 0);
                case 0x32: return Byte() != 0;
                case 0x3E: return BitConverter.ToDouble(Bytes(8), 0);
                case 0x3B: return (double)BitConverter.ToSingle(Bytes(4), 0);
                case 0x3D: case 0x3A: case 0x3C: case 0x7A:
                    return Fixed(type, Bytes(type == 0x3D || type == 0x3C ? 8 : 4));
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    Byte();
                    byte length = Byte();
                    if (length == 0)
                        return null;
                    byte[] value = Bytes(length);
                    switch (type)
                    {
                        case 0x26: return length == 8 ? BitConverter.ToInt64(value, 0) : length == 4 ? BitConverter.ToInt32(value, 0) : length == 2 ? BitConverter.ToInt16(value, 0) : (object)(int)value[0];
                        case 0x68: return value[0] != 0;
                        case 0x6D: return length == 8 ? BitConverter.ToDouble(value, 0) : BitConverter.ToSingle(value, 0);
                        case 0x24: return new Guid(value);
                        case 0x6E: return Fixed(length == 8 ? (byte)0x3C : (byte)0x7A, value);
                        default: return Fixed(length == 8 ? (byte)0x3D : (byte)0x3A, value);
                    }
                }
                case 0x6A: case 0x6C:
                {
                    Byte();
                    Byte();
                    byte scale = Byte(), length = Byte();
                    if (length == 0)
                        return null;
                    bool positive = Byte() == 1;
                    byte[] value = Bytes(length - 1);
                    var magnitude = new byte[16];
                    Buffer.BlockCopy(value, 0, magnitude, 0, Math.Min(12, value.Length));
                    var result = new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), !positive, scale);
                    return result;
                }
                case 0x28: case 0x29: case 0x2A: case 0x2B:
                {
                    byte scale = type == 0x28 ? (byte)0 : Byte();
                    byte length = Byte();
                    if (length == 0)
                        return null;
                    byte[] value = Bytes(length);
                    int timeLength = type == 0x28 ? 0 : (scale <= 2 ? 3 : scale <= 4 ? 4 : 5);
                    long ticks = 0;
                    for (int i = timeLength - 1; i >= 0; i--)
                        ticks = (ticks << 8) | value[i];
                    for (int i = scale; i < 7; i++)
                        ticks *= 10;
                    if (type == 0x29)
                        return new DateTime(ticks);
                    int days = value[timeLength] | (value[timeLength + 1] << 8) | (value[timeLength + 2] << 16);
                    return new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks);
                }
                case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                {
                    ushort maxLength = UInt16();
                    bool text = type != 0xA5 && type != 0xAD;
                    if (text)
                        Bytes(5);
                    byte[] value;
                    if (maxLength == 0xFFFF)
                        value = Plp();
                    else
                    {
                        ushort length = UInt16();
                        value = length == 0xFFFF ? null : Bytes(length);
                    }
                    return Decode(value, type);
                }
                case 0x22: case 0x23: case 0x63:
                {
                    Int32();
                    if (type != 0x22)
                        Bytes(5);
                    int length = Int32();
                    return Decode(length < 0 ? null : Bytes(length), type);
                }
                case 0xF1:
                    if (Byte() != 0)
                        throw new NotSupportedException("XML parameters with a schema are not supported.");
                    return Decode(Plp(), 0xE7);
                // Parameter types not listed, such as sql_variant and table-valued parameters, are
                // rejected here, though SQL Server accepts them.
                default:
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
            }
        }

        private static object Decode(byte[] value, byte type)
        {
            if (value == null)
                return null;
            if (type == 0xE7 || type == 0xEF || type == 0x63)
                return Encoding.Unicode.GetString(value).TrimStart('\uFEFF');
            // Varchar and text values are decoded with the platform's default encoding; the
            // collation that precedes them is skipped and does not choose the code page as it does
            // in SQL Server.
            if (type == 0xA7 || type == 0xAF || type == 0x23)
                return Encoding.Default.GetString(value);
            return value;
        }

        private byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(Bytes(8), 0);
            if (total == ulong.MaxValue)
                return null;
            var value = new MemoryStream();
            int chunk;
            while ((chunk = Int32()) != 0)
                value.Write(Bytes(chunk), 0, chunk);
            return value.ToArray();
        }

        /// <summary>
        /// datetime (days since 1900 and 1/300 s), smalldatetime (days and minutes), money and
        /// smallmoney (ten-thousandths).
        /// </summary>
        private static object Fixed(byte type, byte[] value)
        {
            switch (type)
            {
                case 0x3D:
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(value, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(value, 4) * (TimeSpan.TicksPerSecond / 300.0)));
                case 0x3A:
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(value, 0)).AddMinutes(BitConverter.ToUInt16(value, 2));
                case 0x3C:
                    return (decimal)(((long)BitConverter.ToInt32(value, 0) << 32) | BitConverter.ToUInt32(value, 4)) / 10000m;
                default:
                    return BitConverter.ToInt32(value, 0) / 10000m;
            }
        }
    }
}
