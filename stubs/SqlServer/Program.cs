// Stand-in for SQL Server, not the real one: a TDS listener on a loopback port that speaks the part
// of the protocol Mono's System.Data.SqlClient uses for THM (prelogin without encryption,
// login, SQL batch, RPC sp_executesql, transactions, result sets, errors) and hands each statement on
// to SQLite, with the database file attached as dbo. Only the T-SQL forms SQLite lacks are rewritten.
// Usage: SqlServer <port> <database file> <schema .sql, run when the database file is new>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string database = Path.GetFullPath(args[1]);
            if (!File.Exists(database))
            {
                using (var session = new Session(null, database))
                {
                    session.Schema(File.ReadAllText(args[2]));
                }
            }
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on " + listener.LocalEndpoint);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new Session(client, database).Serve()) { IsBackground = true }.Start();
            }
        }
    }

    public class Session : IDisposable
    {
        private const int PacketSize = 4096;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static long transactions;

        private readonly TcpClient client;
        private readonly SqliteConnection db;
        private readonly MemoryStream output = new MemoryStream();
        private readonly BinaryWriter w;
        private SqliteTransaction transaction;
        private byte[] descriptor;
        private byte[] input;
        private int pos;

        public Session(TcpClient client, string database)
        {
            this.client = client;
            w = new BinaryWriter(output);
            db = new SqliteConnection("Data Source=:memory:");
            db.Open();
            using (var attach = db.CreateCommand())
            {
                attach.CommandText = "ATTACH DATABASE @file AS dbo";
                attach.Parameters.AddWithValue("@file", database);
                attach.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            db.Dispose();
            client?.Dispose();
        }

        public void Serve()
        {
            using (this)
            {
                try
                {
                    var net = client.GetStream();
                    while (true)
                    {
                        byte type = Receive(net);
                        try
                        {
                            Dispatch(type);
                        }
                        catch (Exception e)
                        {
                            // 515 is SQL Server's number for a NULL in a NOT NULL column.
                            output.SetLength(0);
                            // Any other failure is sent as error 50000 with SQLite's message,
                            // whereas SQL Server sends the number and text of the specific error.
                            Error(e is SqliteException { SqliteExtendedErrorCode: 1299 } ? 515 : 50000, e.Message);
                            Done(0xFD, 0x02, 0);
                        }
                        Send(net);
                    }
                }
                catch (IOException)
                {
                    // The client closed the connection.
                }
            }
        }

        private void Dispatch(byte type)
        {
            if (type == 0x12)
            {
                // PRELOGIN: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS.
                w.Write(new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
                                     0x0A, 0, 0x06, 0x40, 0, 0, 2, 0, 0 });
            }
            else if (type == 0x10)
            {
                Login();
            }
            else if (type == 0x01)
            {
                SkipHeaders();
                Execute(Text(input.Length - pos), new List<(string, object)>(), false);
            }
            else if (type == 0x03)
            {
                SkipHeaders();
                Rpc();
            }
            else if (type == 0x0E)
            {
                SkipHeaders();
                TransactionRequest();
            }
        }

        private byte Receive(Stream net)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            do
            {
                net.ReadExactly(header);
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                net.ReadExactly(body);
                message.Write(body);
            }
            while ((header[1] & 0x01) == 0);
            input = message.ToArray();
            pos = 0;
            return header[0];
        }

        private void Send(Stream net)
        {
            var data = output.ToArray();
            output.SetLength(0);
            int offset = 0;
            byte packet = 1;
            do
            {
                int size = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + size == data.Length;
                net.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packet++, 0 });
                net.Write(data, offset, size);
                offset += size;
            }
            while (offset < data.Length);
        }

        private int U16()
        {
            pos += 2;
            return BitConverter.ToUInt16(input, pos - 2);
        }

        private string Text(int bytes)
        {
            pos += bytes;
            return Encoding.Unicode.GetString(input, pos - bytes, bytes);
        }

        private void SkipHeaders()
        {
            pos += BitConverter.ToInt32(input, 0);
        }

        private void Login()
        {
            // Any login is accepted without checking user or password, which SQL Server checks.
            // The database named in the login is only echoed back, and every session works on the
            // same attached file.
            string database = Encoding.Unicode.GetString(input, BitConverter.ToUInt16(input, 68), 2 * BitConverter.ToUInt16(input, 70));
            EnvChange(1, database, "master");
            Token(0xE3, () => { w.Write((byte)7); w.Write((byte)Collation.Length); w.Write(Collation); w.Write((byte)0); });
            EnvChange(2, "us_english", "");
            Token(0xAD, () =>
            {
                w.Write((byte)1);
                w.Write(new byte[] { 0x74, 0, 0, 0x04 });
                VarChar("Microsoft SQL Server");
                w.Write(new byte[] { 0x0A, 0, 0x06, 0x40 });
            });
            EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            Done(0xFD, 0, 0);
        }

        private void TransactionRequest()
        {
            int request = U16();
            if (request == 5)
            {
                transaction = db.BeginTransaction();
                descriptor = BitConverter.GetBytes(Interlocked.Increment(ref transactions));
                Token(0xE3, () => { w.Write((byte)8); w.Write((byte)8); w.Write(descriptor); w.Write((byte)0); });
            }
            else if (transaction != null && (request == 7 || request == 8))
            {
                if (request == 7)
                {
                    transaction.Commit();
                }
                else
                {
                    transaction.Rollback();
                }
                transaction = null;
                Token(0xE3, () => { w.Write((byte)(request == 7 ? 9 : 10)); w.Write((byte)0); w.Write((byte)8); w.Write(descriptor); });
            }
            Done(0xFD, 0, 0);
        }

        private void Rpc()
        {
            int procedure = U16() == 0xFFFF ? U16() : -1;
            U16();
            var parameters = new List<(string, object)>();
            while (pos < input.Length)
            {
                string name = Text(2 * input[pos++]);
                pos++;
                parameters.Add((name, Value()));
            }
            // Only sp_executesql is run, and a procedure called by name is refused as well,
            // whereas SQL Server runs stored procedures called by id or by name.
            if (procedure != 10)
            {
                throw new NotSupportedException("Only sp_executesql is served.");
            }
            Execute((string)parameters[0].Item2, parameters.GetRange(2, parameters.Count - 2), true);
        }

        /// <summary>Reads one RPC parameter's TYPE_INFO and value.</summary>
        private object Value()
        {
            byte type = input[pos++];
            if (type == 0xE7)
            {
                pos += 7;
                int bytes = U16();
                return bytes == 0xFFFF ? null : Text(bytes);
            }
            int scale = type == 0x6A || type == 0x6C ? input[pos += 2] : 0;
            pos++;
            int length = input[pos++];
            pos += length;
            if (length == 0)
            {
                return null;
            }
            int at = pos - length;
            switch (type)
            {
                case 0x26:
                    return length == 8 ? BitConverter.ToInt64(input, at) : (object)BitConverter.ToInt32(input, at);
                case 0x68:
                    return input[at] != 0;
                case 0x6A:
                case 0x6C:
                    return new decimal(BitConverter.ToInt32(input, at + 1), length > 5 ? BitConverter.ToInt32(input, at + 5) : 0,
                        length > 9 ? BitConverter.ToInt32(input, at + 9) : 0, input[at] == 0, (byte)scale);
                case 0x6D:
                    return BitConverter.ToDouble(input, at);
                case 0x6E:
                    return ((long)BitConverter.ToInt32(input, at) << 32 | BitConverter.ToUInt32(input, at + 4)) / 10000m;
                case 0x6F:
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(input, at))
                        .AddTicks((long)Math.Round(BitConverter.ToUInt32(input, at + 4) * 100000.0 / 3));
            }
            // Parameters of any other TDS type fail the whole request, where SQL Server accepts
            // them.
            throw new NotSupportedException("TDS type 0x" + type.ToString("X2") + " is not served.");
        }

        /// <summary>Rewrites the T-SQL forms SQLite lacks.</summary>
        private static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"INT IDENTITY\(1,\s*1\) NOT NULL PRIMARY KEY", "INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            sql = sql.Replace("SELECT CONVERT(Int,SCOPE_IDENTITY())", ";SELECT last_insert_rowid()");
            return Regex.Replace(sql, @"^SELECT TOP \((\d+)\) (.*)$", "SELECT $2 LIMIT $1", RegexOptions.Singleline);
        }

        public void Schema(string sql)
        {
            new SqliteCommand(ToSqlite(sql), db).ExecuteNonQuery();
        }

        private void Execute(string sql, List<(string, object)> parameters, bool rpc)
        {
            byte done = rpc ? (byte)0xFF : (byte)0xFD;
            using (var command = db.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = ToSqlite(sql);
                foreach (var (name, value) in parameters)
                {
                    command.Parameters.AddWithValue(name, value ?? DBNull.Value);
                }
                using (var reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount > 0)
                        {
                            Results(reader, done);
                        }
                    }
                    while (reader.NextResult());
                    Done(done, 0x10, Math.Max(reader.RecordsAffected, 0));
                }
            }
            if (rpc)
            {
                w.Write((byte)0x79);
                w.Write(0);
                Done(0xFE, 0, 0);
            }
        }

        /// <summary>Sends one result set in the TDS types of its columns' declared SQL types.</summary>
        private void Results(SqliteDataReader reader, byte done)
        {
            var types = new byte[reader.FieldCount];
            w.Write((byte)0x81);
            w.Write((ushort)types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                string declared = reader.GetDataTypeName(i).ToUpperInvariant();
                // Column types are derived from the type names SQLite reports as declared, and any
                // type not matched here is sent as float; SQL Server sends each column's own type.
                types[i] = declared.Contains("CHAR") || declared.Contains("TEXT") ? (byte)0xE7
                    : declared.StartsWith("BIT") ? (byte)0x68
                    : declared.Contains("INT") ? (byte)0x26
                    : declared.Contains("MONEY") ? (byte)0x6E
                    : declared.Contains("DATE") ? (byte)0x6F
                    : (byte)0x6D;
                w.Write(0);
                w.Write((ushort)1);
                w.Write(types[i]);
                if (types[i] == 0xE7)
                {
                    w.Write((ushort)8000);
                    w.Write(Collation);
                }
                else
                {
                    w.Write((byte)(types[i] == 0x26 ? 4 : types[i] == 0x68 ? 1 : 8));
                }
                VarChar(reader.GetName(i));
            }
            long rows = 0;
            for (; reader.Read(); rows++)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < types.Length; i++)
                {
                    if (reader.IsDBNull(i))
                    {
                        w.Write(types[i] == 0xE7 ? new byte[] { 0xFF, 0xFF } : new byte[] { 0 });
                    }
                    else if (types[i] == 0xE7)
                    {
                        var text = Encoding.Unicode.GetBytes(reader.GetString(i));
                        w.Write((ushort)text.Length);
                        w.Write(text);
                    }
                    else if (types[i] == 0x26)
                    {
                        w.Write((byte)4);
                        w.Write(reader.GetInt32(i));
                    }
                    else if (types[i] == 0x68)
                    {
                        w.Write((byte)1);
                        w.Write(reader.GetBoolean(i));
                    }
                    else if (types[i] == 0x6E)
                    {
                        long money = (long)Math.Round(Convert.ToDecimal(reader.GetValue(i)) * 10000m);
                        w.Write((byte)8);
                        w.Write((int)(money >> 32));
                        w.Write((uint)money);
                    }
                    else if (types[i] == 0x6F)
                    {
                        var time = reader.GetDateTime(i);
                        w.Write((byte)8);
                        w.Write((time.Date - new DateTime(1900, 1, 1)).Days);
                        w.Write((uint)Math.Round(time.TimeOfDay.Ticks * 3 / 100000.0));
                    }
                    else
                    {
                        w.Write((byte)8);
                        w.Write(reader.GetDouble(i));
                    }
                }
            }
            Done(done, 0x11, rows);
        }

        private void Done(byte token, ushort status, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(count);
        }

        private void Error(int number, string message)
        {
            Token(0xAA, () =>
            {
                w.Write(number);
                w.Write((byte)1);
                w.Write((byte)16);
                w.Write((ushort)message.Length);
                w.Write(Encoding.Unicode.GetBytes(message));
                VarChar("THM");
                VarChar("");
                w.Write(1);
            });
        }

        private void EnvChange(byte type, string value, string old)
        {
            Token(0xE3, () => { w.Write(type); VarChar(value); VarChar(old); });
        }

        /// <summary>Writes a token with its u16 length before the body that body() writes.</summary>
        private void Token(byte token, Action body)
        {
            w.Write(token);
            long start = output.Position;
            w.Write((ushort)0);
            body();
            long end = output.Position;
            output.Position = start;
            w.Write((ushort)(end - start - 2));
            output.Position = end;
        }

        private void VarChar(string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}
