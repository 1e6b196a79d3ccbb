// Stand-in for Microsoft SQL Server (there is none here): a small TDS 7.4 server over SQLite.
// Usage: mono SqlServerStub.exe PORT DATA-FOLDER USER PASSWORD
// It listens on 127.0.0.1 only and accepts the one SQL login given. Each database is the SQLite
// file DATA-FOLDER/<name>.db (master.db is made when missing). It speaks what the managed
// SqlClient uses: pre-login without encryption, login7, SQL batches and RPC sp_executesql. The
// T-SQL it gets is handed to SQLite after a few rewrites (dbo. prefixes, sys.databases,
// object_id, DELETE without FROM); a batch is split into its statements, EXEC runs only
// sp_MSforeachtable (SQLite enforces no constraints, so there is nothing to switch) and any other
// procedure is SQL Server's "could not find stored procedure" error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStub
{
    /// <summary>
    /// Main creates the data folder and its master.db, listens only on the loopback address, and
    /// gives each accepted client a Session on its own background thread, closing the socket when
    /// Run returns. A Session reads one TDS message at a time and acts on its type. It writes reply
    /// tokens into a shared buffer, and Send cuts that buffer into packets. Login checks the
    /// credentials and opens the SQLite file that every later batch and RPC call runs against, so
    /// those messages need a successful login first. Statement text passes through Split and
    /// Translate before SQLite runs it, and Execute turns any rows into result tokens.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: SqlServerStub.exe PORT DATA-FOLDER USER PASSWORD");
                return 2;
            }

            Directory.CreateDirectory(args[1]);
            if (!File.Exists(Path.Combine(args[1], "master.db")))
            {
                SqliteConnection.CreateFile(Path.Combine(args[1], "master.db"));
            }

            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var session = new Session(client.GetStream(), args[1], args[2], args[3]);
                new Thread(() => { session.Run(); client.Close(); }) { IsBackground = true }.Start();
            }
        }
    }

    public class SqlError : Exception
    {
        public readonly int Number;
        public readonly byte Class;

        public SqlError(int number, byte errorClass, string message) : base(message)
        {
            Number = number;
            Class = errorClass;
        }
    }

    public class Session
    {
        private const byte Int = 0x26, Float = 0x6D, NVarChar = 0xE7, Bit = 0x68, VarChar = 0xA7, NChar = 0xEF, Char = 0xAF;
        private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly string[] Keywords = { "SELECT", "INSERT", "UPDATE", "DELETE", "EXEC", "EXECUTE", "CREATE", "DROP", "ALTER", "WITH", "SET", "DECLARE" };
        private static readonly Regex Comments = new Regex(@"--[^\n]*|/\*.*?\*/", RegexOptions.Singleline);

        private readonly Stream stream;
        private readonly string folder, user, password;
        private readonly MemoryStream reply = new MemoryStream();
        private SqliteConnection db;

        public Session(Stream stream, string folder, string user, string password)
        {
            this.stream = stream;
            this.folder = folder;
            this.user = user;
            this.password = password;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = Receive(out type)) != null)
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: if (!Login(message)) { return; } break;
                        case 0x01: Batch(Encoding.Unicode.GetString(message, HeadersLength(message), message.Length - HeadersLength(message))); break;
                        case 0x03: Rpc(message); break;
                        case 0x06: Done(0xFD, 0x20, 0); Send(); break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
            finally
            {
                db?.Dispose();
            }
        }

        // One message: packets of 8-byte headers until the one marked end-of-message.
        private byte[] Receive(out byte type)
        {
            var message = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null)
                {
                    return null;
                }

                type = header[0];
                message.Write(ReadExactly((header[2] << 8 | header[3]) - 8), 0, (header[2] << 8 | header[3]) - 8);
                if ((header[1] & 0x01) != 0)
                {
                    return message.ToArray();
                }
            }
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                {
                    return null;
                }
            }

            return buffer;
        }

        private void Send()
        {
            byte[] data = reply.ToArray();
            reply.SetLength(0);
            for (int offset = 0, packet = 1; offset < data.Length || offset == 0; packet++)
            {
                int size = Math.Min(4088, data.Length - offset);
                bool last = offset + size >= data.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, (byte)packet, 0 }, 0, 8);
                stream.Write(data, offset, size);
                offset += size;
                if (last)
                {
                    break;
                }
            }
        }

        private void PreLogin()
        {
            // Options VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then their data.
            byte[] data = { 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0, 0, 0, 0, 0x00 };
            int[] lengths = { 6, 1, 1, 4, 1 };
            int offset = 26;
            for (int option = 0; option < lengths.Length; offset += lengths[option++])
            {
                reply.Write(new byte[] { (byte)option, (byte)(offset >> 8), (byte)offset, 0, (byte)lengths[option] }, 0, 5);
            }

            reply.WriteByte(0xFF);
            reply.Write(data, 0, data.Length);
            Send();
        }

        private bool Login(byte[] m)
        {
            Func<int, string> field = at => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
            string loginUser = field(40);
            byte[] secret = new byte[BitConverter.ToUInt16(m, 46) * 2];
            for (int i = 0; i < secret.Length; i++)
            {
                int b = m[BitConverter.ToUInt16(m, 44) + i] ^ 0xA5;
                secret[i] = (byte)((b << 4 | b >> 4) & 0xFF);
            }

            string database = field(68) == "" ? "master" : field(68);
            try
            {
                if (loginUser != user || Encoding.Unicode.GetString(secret) != password)
                {
                    throw new SqlError(18456, 14, "Login failed for user '" + loginUser + "'.");
                }

                if (!File.Exists(DatabaseFile(database)))
                {
                    throw new SqlError(4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
                }
            }
            catch (SqlError error)
            {
                Error(error);
                Done(0xFD, DoneError, 0);
                Send();
                return false;
            }

            db = new SqliteConnection("Data Source=" + DatabaseFile(database));
            db.Open();
            Execute("CREATE TEMP TABLE sysdatabases (name TEXT)", null);
            EnvChange(1, UcsB(database), UcsB("master"));
            EnvChange(7, new byte[] { 5 }.Concat(Collation).ToArray(), new byte[] { 0 });
            // The packet size is always reported as 4096, and Send always cuts replies at that
            // size, whatever the login asks for; SQL Server uses the size the client requested,
            // within its limits.
            EnvChange(4, UcsB("4096"), UcsB("4096"));
            byte[] name = UcsB("SQL Server stand-in");
            Token(0xAD, new byte[] { 1, 0x74, 0, 0, 0x04 }.Concat(name).Concat(new byte[] { 15, 0, 0x07, 0xD0 }).ToArray());
            Done(0xFD, 0, 0);
            Send();
            return true;
        }

        private string DatabaseFile(string database)
        {
            return Path.Combine(folder, database + ".db");
        }

        private static int HeadersLength(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        private void Batch(string sql)
        {
            Run(sql, null, 0xFD);
            Send();
        }

        // RPC: only sp_executesql (procedure id 10): statement, parameter list, then the values.
        private void Rpc(byte[] m)
        {
            int at = HeadersLength(m);
            int procedureId = BitConverter.ToUInt16(m, at) == 0xFFFF ? BitConverter.ToUInt16(m, at + 2) : -1;
            string procedure = procedureId == -1 ? Encoding.Unicode.GetString(m, at + 2, BitConverter.ToUInt16(m, at) * 2) : "sp_executesql";
            at += procedureId == -1 ? 2 + BitConverter.ToUInt16(m, at) * 2 + 2 : 6;
            var values = new List<KeyValuePair<string, object>>();
            while (at < m.Length)
            {
                string name = Encoding.Unicode.GetString(m, at + 1, m[at] * 2);
                at += 1 + m[at] * 2 + 1;
                values.Add(new KeyValuePair<string, object>(name, ReadValue(m, ref at)));
            }

            if (procedureId != 10 && procedure != "sp_executesql")
            {
                Error(new SqlError(2812, 16, "Could not find stored procedure '" + procedure + "'."));
                Done(0xFE, DoneError, 0);
            }
            else
            {
                bool ok = Run((string)values[0].Value, values.Skip(2).ToList(), 0xFF);
                Token(0x79, BitConverter.GetBytes(ok ? 0 : 1), false);
                Done(0xFE, (ushort)(ok ? 0 : DoneError), 0);
            }

            Send();
        }

        private static object ReadValue(byte[] m, ref int at)
        {
            byte type = m[at++];
            if (type == Int || type == Float || type == Bit)
            {
                int length = m[++at];
                at++;
                byte[] bytes = m.Skip(at).Take(length).ToArray();
                at += length;
                return length == 0 ? DBNull.Value
                    : type == Float ? (length == 8 ? BitConverter.ToDouble(bytes, 0) : BitConverter.ToSingle(bytes, 0))
                    : length == 1 ? bytes[0] : length == 2 ? BitConverter.ToInt16(bytes, 0) : length == 4 ? BitConverter.ToInt32(bytes, 0) : (object)BitConverter.ToInt64(bytes, 0);
            }

            // Only int, float, bit and the four character types can be read here; a parameter of
            // any other type, such as datetime, decimal or varbinary, gets error 8016, while SQL
            // Server accepts every parameter type.
            if (type != NVarChar && type != VarChar && type != NChar && type != Char)
            {
                throw new SqlError(8016, 16, "The parameter type 0x" + type.ToString("X2") + " is not supported here.");
            }

            bool max = BitConverter.ToUInt16(m, at) == 0xFFFF;
            at += 7;
            var text = new MemoryStream();
            if (!max)
            {
                int length = BitConverter.ToUInt16(m, at);
                at += 2;
                if (length == 0xFFFF)
                {
                    return DBNull.Value;
                }

                text.Write(m, at, length);
                at += length;
            }
            else
            {
                if (BitConverter.ToUInt64(m, at) == ulong.MaxValue)
                {
                    at += 8;
                    return DBNull.Value;
                }

                for (at += 8; BitConverter.ToInt32(m, at) != 0; at += 4 + BitConverter.ToInt32(m, at))
                {
                    text.Write(m, at + 4, BitConverter.ToInt32(m, at));
                }

                at += 4;
            }

            Encoding encoding = type == NVarChar || type == NChar ? Encoding.Unicode : Encoding.GetEncoding(1252);
            return encoding.GetString(text.ToArray());
        }

        // Runs each statement of the text; the first error ends the batch, as a compile error does.
        private bool Run(string sql, List<KeyValuePair<string, object>> parameters, byte doneToken)
        {
            List<string> statements = Split(sql).Where(s => Comments.Replace(s, "").Trim() != "").ToList();
            // The database list is read from the data folder only for a batch that asks for it.
            if (Regex.IsMatch(sql, @"sysdatabases|sys\.databases", RegexOptions.IgnoreCase))
            {
                Execute("DELETE FROM temp.sysdatabases", null);
                foreach (string file in Directory.GetFiles(folder, "*.db"))
                {
                    Execute("INSERT INTO temp.sysdatabases (name) VALUES (@name)", new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("@name", Path.GetFileNameWithoutExtension(file)) });
                }
            }

            bool ok = true;
            for (int i = 0; i < statements.Count; i++)
            {
                ushort more = (ushort)(i < statements.Count - 1 ? DoneMore : 0);
                try
                {
                    string text = Comments.Replace(statements[i], " ").Trim();
                    string first = Regex.Match(text, @"^[^\s(;]+").Value;
                    if (Keywords.Contains(first.ToUpperInvariant()) && !first.ToUpperInvariant().StartsWith("EXEC"))
                    {
                        bool select;
                        long count = Execute(Translate(statements[i]), parameters, out select);
                        Done(doneToken, (ushort)(more | (count >= 0 ? DoneCount : 0)), Math.Max(count, 0), (byte)(select ? 0xC1 : 0xC5));
                        continue;
                    }

                    // A procedure call: EXEC name ..., or a bare name as the batch's first statement.
                    string procedure = first.ToUpperInvariant().StartsWith("EXEC") ? Regex.Match(text, @"^\S+\s+(?:@\w+\s*=\s*)?([^\s;]+)").Groups[1].Value : first;
                    if (i > 0 && procedure == first)
                    {
                        throw new SqlError(102, 15, "Incorrect syntax near '" + first + "'.");
                    }

                    if (!Regex.IsMatch(procedure, @"^(\[?sys\]?\.)?\[?sp_MSforeachtable\]?$", RegexOptions.IgnoreCase))
                    {
                        throw new SqlError(2812, 16, "Could not find stored procedure '" + procedure + "'.");
                    }

                    Done(doneToken, more, 0);
                }
                catch (SqlError error)
                {
                    // A missing procedure ends only its statement; any other error the batch.
                    Error(error);
                    Done(doneToken, (ushort)(DoneError | (error.Number == 2812 ? more : 0)), 0);
                    ok = false;
                    if (error.Number != 2812 || more == 0)
                    {
                        return false;
                    }
                }
                catch (SqliteException ex)
                {
                    Match missing = Regex.Match(ex.Message, @"no such (table|column): (\S+)");
                    // Any other SQLite failure is sent as error 102 with SQLite's own message,
                    // where SQL Server would give its own error number and wording for that fault.
                    Error(missing.Success
                        ? new SqlError(missing.Groups[1].Value == "table" ? 208 : 207, 16, "Invalid " + (missing.Groups[1].Value == "table" ? "object" : "column") + " name '" + missing.Groups[2].Value + "'.")
                        : new SqlError(102, 15, ex.Message.Replace("\n", " ")));
                    Done(doneToken, DoneError, 0);
                    return false;
                }
            }

            if (statements.Count == 0)
            {
                Done(doneToken, 0, 0);
            }

            return ok;
        }

        // Splits a batch at semicolons and at lines that start a new statement, outside strings,
        // comments and brackets.
        public static List<string> Split(string sql)
        {
            var statements = new List<string>();
            int start = 0, depth = 0;
            string previousWord = "";
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '[')
                {
                    char close = c == '[' ? ']' : c;
                    for (i++; i < sql.Length && !(sql[i] == close && (i + 1 >= sql.Length || sql[i + 1] != close || close == ']')); i += sql[i] == close ? 2 : 1)
                    {
                    }
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    i = sql.IndexOf('\n', i) < 0 ? sql.Length : sql.IndexOf('\n', i) - 1;
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    i = sql.IndexOf("*/", i + 2, StringComparison.Ordinal) < 0 ? sql.Length : sql.IndexOf("*/", i + 2, StringComparison.Ordinal) + 1;
                }
                else if (c == '(' || c == ')')
                {
                    depth += c == '(' ? 1 : -1;
                    previousWord = c.ToString();
                }
                else if (c == ';' && depth == 0)
                {
                    statements.Add(sql.Substring(start, i - start));
                    start = i + 1;
                }
                else if (char.IsLetter(c) && (i == 0 || !char.IsLetterOrDigit(sql[i - 1]) && sql[i - 1] != '_' && sql[i - 1] != '.' && sql[i - 1] != '@'))
                {
                    string word = Regex.Match(sql.Substring(i), @"^\w+").Value.ToUpperInvariant();
                    bool lineStart = sql.Substring(0, i).TrimEnd(' ', '\t').EndsWith("\n");
                    if (lineStart && depth == 0 && Keywords.Contains(word) && sql.Substring(start, i - start).Trim() != ""
                        && !new[] { "UNION", "ALL", "EXCEPT", "INTERSECT", "AS", "(" }.Contains(previousWord))
                    {
                        statements.Add(sql.Substring(start, i - start));
                        start = i;
                    }

                    previousWord = word;
                    i += word.Length - 1;
                }
            }

            statements.Add(sql.Substring(start));
            return statements;
        }

        // The few T-SQL forms that SQLite reads otherwise.
        public static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\b(master\.dbo\.sysdatabases|master\.\.sysdatabases|sys\.databases|sysdatabases)\b", "temp.sysdatabases", RegexOptions.IgnoreCase);
            // object_id gives the table's SQLite root page, and null for anything that is not a
            // table, so the number only tells whether the table exists; SQL Server returns the
            // object's own id, for views and procedures too.
            sql = Regex.Replace(sql, @"\bobject_id\s*\(\s*'(?:dbo\.)?([^']*)'\s*\)", "(SELECT rootpage FROM sqlite_master WHERE type = 'table' AND name = '$1' COLLATE NOCASE)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\[?\bdbo\]?\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bN'", "'");
            return Regex.Replace(sql, @"^(\s*DELETE)\s+(?!FROM\b)", "$1 FROM ", RegexOptions.IgnoreCase);
        }

        // Sends the result set, if the statement has one; returns the rows read or changed.
        private long Execute(string sql, List<KeyValuePair<string, object>> parameters)
        {
            bool select;
            return Execute(sql, parameters, out select);
        }

        private long Execute(string sql, List<KeyValuePair<string, object>> parameters, out bool select)
        {
            using (var command = new SqliteCommand(sql, db))
            {
                foreach (KeyValuePair<string, object> parameter in parameters ?? new List<KeyValuePair<string, object>>())
                {
                    command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                }

                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    select = reader.FieldCount > 0;
                    if (reader.FieldCount == 0)
                    {
                        reader.Close();
                        return reader.RecordsAffected;
                    }

                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                        {
                            row[i] = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
                        }

                        rows.Add(row);
                    }

                    Results(Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray(), rows);
                    return rows.Count;
                }
            }
        }

        // COLMETADATA and ROW tokens: whole numbers as int (bigint when too large), other numbers
        // as float, everything else as nvarchar.
        private void Results(string[] names, List<object[]> rows)
        {
            var body = new MemoryStream();
            body.Write(BitConverter.GetBytes((ushort)names.Length), 0, 2);
            var kinds = new byte[names.Length];
            var sizes = new int[names.Length];
            for (int c = 0; c < names.Length; c++)
            {
                List<object> values = rows.Select(r => r[c]).Where(v => v != DBNull.Value).ToList();
                bool whole = values.All(v => v is long || v is int || v is short || v is byte || v is bool);
                // The column type comes from the values in the rows, not from the table's
                // declaration, so an empty or all-null column is nvarchar, and bit or datetime
                // values come back as int or text; SQL Server always sends each column's declared
                // type, whatever the rows hold.
                kinds[c] = values.Count > 0 && whole ? Int : values.Count > 0 && values.All(v => v is double || v is float || v is decimal || v is long || v is int) ? Float : NVarChar;
                sizes[c] = kinds[c] == Int ? (values.All(v => Convert.ToInt64(v) >= int.MinValue && Convert.ToInt64(v) <= int.MaxValue) ? 4 : 8)
                    : kinds[c] == Float ? 8 : values.Select(v => Text(v).Length * 2).DefaultIfEmpty(0).Max() > 8000 ? 0xFFFF : 8000;
                body.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00, kinds[c] }, 0, 7);
                if (kinds[c] == NVarChar)
                {
                    body.Write(BitConverter.GetBytes((ushort)sizes[c]), 0, 2);
                    body.Write(Collation, 0, 5);
                }
                else
                {
                    body.WriteByte((byte)sizes[c]);
                }

                byte[] name = UcsB(names[c]);
                body.Write(name, 0, name.Length);
            }

            Token(0x81, body.ToArray(), false);
            foreach (object[] row in rows)
            {
                reply.WriteByte(0xD1);
                for (int c = 0; c < row.Length; c++)
                {
                    byte[] value = row[c] == DBNull.Value ? null
                        : kinds[c] == Float ? BitConverter.GetBytes(Convert.ToDouble(row[c]))
                        : kinds[c] == Int ? (sizes[c] == 4 ? BitConverter.GetBytes(Convert.ToInt32(row[c])) : BitConverter.GetBytes(Convert.ToInt64(row[c])))
                        : Encoding.Unicode.GetBytes(Text(row[c]));
                    if (kinds[c] != NVarChar)
                    {
                        reply.WriteByte((byte)(value?.Length ?? 0));
                    }
                    else if (sizes[c] != 0xFFFF)
                    {
                        reply.Write(BitConverter.GetBytes((ushort)(value?.Length ?? 0xFFFF)), 0, 2);
                    }
                    else
                    {
                        reply.Write(BitConverter.GetBytes(value == null ? ulong.MaxValue : (ulong)value.Length), 0, 8);
                        if (value != null && value.Length > 0)
                        {
                            reply.Write(BitConverter.GetBytes(value.Length), 0, 4);
                        }
                    }

                    if (value != null)
                    {
                        reply.Write(value, 0, value.Length);
                        if (kinds[c] == NVarChar && sizes[c] == 0xFFFF)
                        {
                            reply.Write(new byte[4], 0, 4);
                        }
                    }
                }
            }
        }

        private static string Text(object value)
        {
            return value is byte[] bytes ? "0x" + BitConverter.ToString(bytes).Replace("-", "")
                : value is DateTime date ? date.ToString("yyyy-MM-dd HH:mm:ss.fff")
                : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static byte[] UcsB(string text)
        {
            return new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();
        }

        private void Token(byte token, byte[] body, bool withLength = true)
        {
            reply.WriteByte(token);
            if (withLength)
            {
                reply.Write(BitConverter.GetBytes((ushort)body.Length), 0, 2);
            }

            reply.Write(body, 0, body.Length);
        }

        private void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            Token(0xE3, new[] { type }.Concat(newValue).Concat(oldValue).ToArray());
        }

        private void Error(SqlError error)
        {
            byte[] text = Encoding.Unicode.GetBytes(error.Message);
            Token(0xAA, BitConverter.GetBytes(error.Number).Concat(new byte[] { 1, error.Class })
                .Concat(BitConverter.GetBytes((ushort)error.Message.Length)).Concat(text)
                .Concat(UcsB("127.0.0.1")).Concat(new byte[] { 0 }).Concat(BitConverter.GetBytes(1)).ToArray());
        }

        private void Done(byte token, ushort status, long count, byte command = 0xC1)
        {
            Token(token, BitConverter.GetBytes(status).Concat(new byte[] { command, 0 }).Concat(BitConverter.GetBytes(count)).ToArray(), false);
        }
    }
}
