// Stands in for SQL Server: a small TDS 7.4 server on 127.0.0.1 for System.Data.SqlClient.
// Pre-login without encryption, SQL login checked against one login and password, SQL batches
// and sp_executesql calls (NVARCHAR parameters). Its databases are the files <name>.mdf of a
// data folder (master, tempdb, model and msdb always, dbid 1-4; the others in name order).
// It answers the two statements the project sends: SqlDbWorker's sysdatabases list and
// BACKUP DATABASE ... TO DISK (copies the database file); anything else fails with error 102.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    public class TdsServer
    {
        private static readonly string[] SystemDatabases = { "master", "tempdb", "model", "msdb" };
        private const int PacketSize = 4096;

        private static readonly Regex ListQuery = new Regex(
            @"^\s*SELECT\s+\[name\]\s+FROM\s+master\.dbo\.sysdatabases\s+(?<user>WHERE\s+dbid\s*>\s*4\s+)?ORDER\s+BY\s+\[name\]\s*;?\s*$",
            RegexOptions.IgnoreCase);
        private static readonly Regex BackupQuery = new Regex(
            @"^\s*BACKUP\s+DATABASE\s+(?<db>@\w+|\[(?:[^\]]|\]\])+\]|\w+)\s+TO\s+DISK\s*=\s*(?<disk>@\w+|N?'(?:[^']|'')*')(?:\s+WITH\s+(?<opt>\w+)(?:\s*,\s*(?<opt>\w+))*)?\s*;?\s*$",
            RegexOptions.IgnoreCase);

        private readonly int port;
        private readonly string dataFolder;
        private readonly string login;
        private readonly string password;
        private TcpListener listener;

        public TdsServer(int port, string dataFolder, string login, string password)
        {
            this.port = port;
            this.dataFolder = dataFolder;
            this.login = login;
            this.password = password;
        }

        /// <summary>
        /// Listens on 127.0.0.1 and serves each connection on its own background thread.
        /// </summary>
        public void Start()
        {
            // Every database has its file, the system ones too (created empty when missing).
            foreach (var name in SystemDatabases)
                if (!File.Exists(DatabaseFile(name))) File.WriteAllBytes(DatabaseFile(name), new byte[0]);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private string DatabaseFile(string name)
        {
            return Path.Combine(dataFolder, name + ".mdf");
        }

        /// <summary>
        /// The databases in dbid order: the four system databases, then the data folder's files by name.
        /// </summary>
        private List<string> Databases()
        {
            var user = Directory.GetFiles(dataFolder, "*.mdf").Select(Path.GetFileNameWithoutExtension)
                .Where(name => !SystemDatabases.Contains(name, StringComparer.OrdinalIgnoreCase))
                .OrderBy(name => name, StringComparer.OrdinalIgnoreCase);
            return SystemDatabases.Concat(user).ToList();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = Receive(stream, out type)) != null)
                    {
                        var reply = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                        // Only pre-login, login, SQL batch, RPC and attention messages are
                        // handled. Any other type, such as a transaction manager request, ends the
                        // connection without a reply, where SQL Server would serve it.
                        if (type == 18)
                            PreLogin(reply);
                        else if (type == 16)
                        {
                            if (!Login(message, reply))
                            {
                                Send(stream, reply);
                                return;
                            }
                        }
                        else if (type == 1)
                        {
                            var headers = BitConverter.ToInt32(message, 0);
                            Execute(Encoding.Unicode.GetString(message, headers, message.Length - headers), new Dictionary<string, string>(), reply, false);
                        }
                        else if (type == 3)
                            Rpc(message, reply);
                        else if (type == 6)
                            Done(reply, 0xFD, 0x20, 0);
                        else
                            return;
                        Send(stream, reply);
                    }
                }
                catch (IOException) { }
            }
        }

        /// <summary>
        /// Reads one client message (all its packets up to end of message); null when the client closed.
        /// </summary>
        private static byte[] Receive(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFully(stream, header, 8)) return null;
                type = header[0];
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(stream, body, body.Length)) return null;
                message.Write(body, 0, body.Length);
            } while ((header[1] & 1) == 0);
            return message.ToArray();
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) <= 0) return false;
            return true;
        }

        /// <summary>
        /// Sends a reply as tabular result packets of at most the packet size.
        /// </summary>
        private static void Send(Stream stream, BinaryWriter reply)
        {
            var data = ((MemoryStream)reply.BaseStream).ToArray();
            byte packetId = 1;
            var offset = 0;
            do
            {
                var length = Math.Min(PacketSize - 8, data.Length - offset);
                var last = offset + length == data.Length;
                var packet = new byte[length + 8];
                packet[0] = 4;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[5] = 51;
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < data.Length);
        }

        private static void PreLogin(BinaryWriter w)
        {
            // VERSION (15.0.2000), ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT = 0, MARS = 0.
            w.Write(new byte[]
            {
                0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF,
                15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0
            });
        }

        private bool Login(byte[] m, BinaryWriter w)
        {
            Func<int, string> field = at => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
            var user = field(40);
            var database = field(68);
            // The password travels with each byte's nibbles swapped and XORed with 0xA5.
            var secret = new byte[BitConverter.ToUInt16(m, 46) * 2];
            for (var i = 0; i < secret.Length; i++)
            {
                var b = m[BitConverter.ToUInt16(m, 44) + i] ^ 0xA5;
                secret[i] = (byte)((b << 4 | b >> 4) & 0xFF);
            }
            // The login name is compared case-sensitively, whereas SQL Server with a
            // case-insensitive collation accepts it in any case.
            if (user != login || Encoding.Unicode.GetString(secret) != password)
            {
                Error(w, 18456, 1, 14, string.Format("Login failed for user '{0}'.", user));
                Done(w, 0xFD, 2, 0);
                return false;
            }
            if (database.Length == 0) database = "master";
            if (!Databases().Contains(database, StringComparer.OrdinalIgnoreCase))
            {
                Error(w, 4060, 1, 11, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", database));
                Done(w, 0xFD, 2, 0);
                return false;
            }
            EnvChange(w, 1, database, "master");
            // Collation SQL_Latin1_General_CP1_CI_AS.
            w.Write((byte)0xE3); w.Write((ushort)8); w.Write((byte)7); w.Write((byte)5); w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); w.Write((byte)0);
            const string program = "SqlServerStandIn";
            w.Write((byte)0xAD); w.Write((ushort)(10 + program.Length * 2)); w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0, 0, 4 }); BVarChar(w, program); w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            // The packet size is always 4096, whatever size the client asked for. SQL Server
            // grants the size the client requests.
            EnvChange(w, 4, PacketSize.ToString(), BitConverter.ToInt32(m, 8).ToString());
            Done(w, 0xFD, 0, 0);
            return true;
        }

        /// <summary>
        /// An RPC request: sp_executesql with its statement, parameter list and NVARCHAR values.
        /// </summary>
        private void Rpc(byte[] m, BinaryWriter w)
        {
            var r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
            r.BaseStream.Position = r.ReadInt32();
            var nameLength = r.ReadUInt16();
            var procedure = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "") : new string(r.ReadChars(nameLength));
            r.ReadUInt16();
            var values = new List<KeyValuePair<string, string>>();
            while (r.BaseStream.Position < m.Length)
            {
                var name = new string(r.ReadChars(r.ReadByte()));
                r.ReadByte();
                var type = r.ReadByte();
                if (type != 0xE7)
                {
                    Error(w, 8009, 1, 16, string.Format("Parameter {0} has TDS type 0x{1:X2}; this server takes NVARCHAR parameters only.", name, type));
                    Done(w, 0xFE, 2, 0);
                    return;
                }
                var maxLength = r.ReadUInt16();
                r.ReadBytes(5);
                string value = null;
                if (maxLength != 0xFFFF)
                {
                    var length = r.ReadUInt16();
                    if (length != 0xFFFF) value = Encoding.Unicode.GetString(r.ReadBytes(length));
                }
                else if (r.ReadUInt64() != ulong.MaxValue)
                {
                    // nvarchar(max) comes in chunks, ended by a chunk of length zero.
                    var text = new StringBuilder();
                    for (int chunk; (chunk = r.ReadInt32()) != 0;)
                        text.Append(Encoding.Unicode.GetString(r.ReadBytes(chunk)));
                    value = text.ToString();
                }
                values.Add(new KeyValuePair<string, string>(name, value));
            }
            if (!procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count < 1)
            {
                Error(w, 2812, 62, 16, string.Format("Could not find stored procedure '{0}'; this server runs sp_executesql only.", procedure));
                Done(w, 0xFE, 2, 0);
                return;
            }
            var arguments = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var value in values.Skip(2))
                arguments[value.Key] = value.Value;
            Execute(values[0].Value, arguments, w, true);
        }

        /// <summary>
        /// Runs one statement: the database list or BACKUP DATABASE; anything else is an error.
        /// </summary>
        private void Execute(string sql, Dictionary<string, string> arguments, BinaryWriter w, bool rpc)
        {
            var done = (byte)(rpc ? 0xFE : 0xFD);
            Match match;
            if ((match = ListQuery.Match(sql)).Success)
            {
                var names = Databases().Skip(match.Groups["user"].Success ? 4 : 0).OrderBy(name => name, StringComparer.OrdinalIgnoreCase).ToList();
                w.Write((byte)0x81); w.Write((ushort)1);
                w.Write(0); w.Write((ushort)1); w.Write((byte)0xE7); w.Write((ushort)256); w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
                BVarChar(w, "name");
                foreach (var name in names)
                {
                    w.Write((byte)0xD1); w.Write((ushort)(name.Length * 2)); w.Write(Encoding.Unicode.GetBytes(name));
                }
                Done(w, done, 0x10, names.Count);
                return;
            }
            if ((match = BackupQuery.Match(sql)).Success)
            {
                string database, disk, known;
                try
                {
                    database = Value(match.Groups["db"].Value, arguments);
                    disk = Value(match.Groups["disk"].Value, arguments);
                }
                catch (KeyNotFoundException ex)
                {
                    Error(w, 137, 2, 15, ex.Message);
                    Done(w, done, 2, 0);
                    return;
                }
                // CHECKSUM and NO_CHECKSUM are accepted but change nothing here, whereas SQL
                // Server verifies page checksums under CHECKSUM.
                var options = match.Groups["opt"].Captures.Cast<Capture>().Select(c => c.Value.ToUpperInvariant()).ToList();
                var unknown = options.FirstOrDefault(o => o != "INIT" && o != "NOINIT" && o != "CHECKSUM" && o != "NO_CHECKSUM");
                if (unknown != null)
                    Error(w, 102, 1, 15, string.Format("Incorrect syntax near '{0}'; this server takes the BACKUP options INIT, NOINIT, CHECKSUM and NO_CHECKSUM.", unknown));
                else if ((known = Databases().FirstOrDefault(name => name.Equals(database, StringComparison.OrdinalIgnoreCase))) == null)
                {
                    Error(w, 911, 11, 16, string.Format("Database '{0}' does not exist. Make sure that the name is entered correctly.", database));
                    Error(w, 3013, 1, 16, "BACKUP DATABASE is terminating abnormally.");
                }
                else
                {
                    // Clients send Windows paths ("...\Temp/x.bak"): their backslashes are folder separators here.
                    disk = (disk ?? "").Replace('\\', '/');
                    try
                    {
                        var content = File.ReadAllBytes(DatabaseFile(known));
                        // Without INIT, the raw database bytes are appended after whatever the
                        // file already holds. A real backup file is a media set whose backup sets
                        // RESTORE can tell apart.
                        using (var file = new FileStream(disk, options.Contains("INIT") ? FileMode.Create : FileMode.Append))
                            file.Write(content, 0, content.Length);
                        Done(w, done, 0, 0);
                        return;
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
                    {
                        Error(w, 3201, 1, 16, string.Format("Cannot open backup device '{0}'. {1}", disk, ex.Message));
                        Error(w, 3013, 1, 16, "BACKUP DATABASE is terminating abnormally.");
                    }
                }
                Done(w, done, 2, 0);
                return;
            }
            Error(w, 102, 1, 15, string.Format("Incorrect syntax near '{0}'. This server runs only the sysdatabases list and BACKUP DATABASE: {1}",
                sql.Trim().Split(' ')[0], sql.Trim()));
            Done(w, done, 2, 0);
        }

        /// <summary>
        /// The value of a name or path in the statement: a @variable, a [quoted] or plain name, or an N'string'.
        /// </summary>
        private static string Value(string token, Dictionary<string, string> arguments)
        {
            if (token.StartsWith("@"))
            {
                if (!arguments.ContainsKey(token)) throw new KeyNotFoundException(string.Format("Must declare the scalar variable \"{0}\".", token));
                return arguments[token];
            }
            if (token.StartsWith("[")) return token.Substring(1, token.Length - 2).Replace("]]", "]");
            if (token.EndsWith("'")) return token.Substring(token.IndexOf('\'') + 1, token.Length - token.IndexOf('\'') - 2).Replace("''", "'");
            return token;
        }

        private static void Error(BinaryWriter w, int number, byte state, byte severity, string message)
        {
            const string server = "SqlServerStandIn";
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            w.Write(number); w.Write(state); w.Write(severity);
            w.Write((ushort)message.Length); w.Write(Encoding.Unicode.GetBytes(message));
            BVarChar(w, server); BVarChar(w, "");
            w.Write(1);
        }

        private static void EnvChange(BinaryWriter w, byte type, string value, string old)
        {
            w.Write((byte)0xE3); w.Write((ushort)(3 + (value.Length + old.Length) * 2)); w.Write(type);
            BVarChar(w, value); BVarChar(w, old);
        }

        private static void Done(BinaryWriter w, byte token, ushort status, long rows)
        {
            if (token == 0xFE)
            {
                // A procedure call reports its return status before its end.
                w.Write((byte)0x79); w.Write(0);
            }
            w.Write(token); w.Write(status); w.Write((ushort)0); w.Write(rows);
        }

        private static void BVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length); w.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}
