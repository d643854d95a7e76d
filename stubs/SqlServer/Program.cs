// A stand-in for SQL Server, for the repositories of Railway.Data on machines that have none.
// It listens on 127.0.0.1:1433 (where "Data Source=localhost" in the RAILWAYDB connection string leads) and speaks
// the part of TDS 7.4 that System.Data.SqlClient uses: pre-login without encryption, login7 for
// user sa with that connection string's password, SQL batches, and RPC sp_executesql with int, nvarchar
// and datetime parameters. It runs the statements on SQLite (Microsoft.Data.Sqlite) holding the
// tables companies, stations and values, and rewrites only the T-SQL those statements use: the
// [dbo]. prefix, a leading TOP n, Scope_Identity() and 'yyyy/MM/dd HH:mm:ss' literals. Dates are
// kept as 'yyyy-MM-dd HH:mm:ss.fff' text, so they compare in order. Results go back as column
// metadata, rows and done tokens; failures as ERROR tokens with SQLite's message.
//
// Start: dotnet run --project stubs/SqlServer [-- DATABASE_FILE]   (no file: a database in memory)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    static class Program
    {
        const int Port = 1433;
        const string User = "sa", Password = "YOUR_PASSWORD";

        const string Schema = @"
            CREATE TABLE IF NOT EXISTS companies (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT);
            CREATE TABLE IF NOT EXISTS stations (id INTEGER PRIMARY KEY AUTOINCREMENT, company_id INTEGER,
                code TEXT, name TEXT, address TEXT, phone TEXT, fax TEXT, email TEXT, value INTEGER,
                disp_order INTEGER, version INTEGER, status INTEGER, note TEXT,
                created TEXT, create_user INTEGER, modified TEXT, modify_user INTEGER);
            CREATE TABLE IF NOT EXISTS [values] (id INTEGER PRIMARY KEY AUTOINCREMENT, station_id INTEGER,
                raw_data TEXT, happened TEXT, version INTEGER, status INTEGER, note TEXT,
                created TEXT, create_user INTEGER, modified TEXT, modify_user INTEGER);";

        // One SQLite connection serves every client, one request at a time, so Scope_Identity()
        // (last_insert_rowid) answers for the INSERT of the same request.
        static SqliteConnection db;

        static int Main(string[] args)
        {
            db = new SqliteConnection("Data Source=" + (args.Length > 0 ? args[0] : ":memory:"));
            db.Open();
            using (var create = db.CreateCommand())
            {
                create.CommandText = Schema;
                create.ExecuteNonQuery();
            }

            var listener = new TcpListener(IPAddress.Loopback, Port);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine($"SQL Server stand-in: cannot listen on 127.0.0.1:{Port}: {e.Message}");
                return 1;
            }
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{Port}");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            {
                var tds = new TdsConnection(client.GetStream());
                bool loggedIn = false;
                try
                {
                    while (true)
                    {
                        var (type, payload) = tds.Read();
                        if (payload == null) return;
                        if (type == TdsConnection.PreLogin)
                        {
                            tds.Send(TokenWriter.PreLoginReply());
                            continue;
                        }
                        var reply = new TokenWriter();
                        if (type == TdsConnection.Login7)
                        {
                            loggedIn = Login(payload, reply, tds);
                        }
                        else if (!loggedIn)
                        {
                            return;
                        }
                        else if (type == TdsConnection.SqlBatch)
                        {
                            var r = new TokenReader(payload);
                            r.SkipAllHeaders();
                            Run(r.Text(payload.Length - r.Position), new List<(string, object)>(), reply, false);
                        }
                        else if (type == TdsConnection.Rpc)
                        {
                            Rpc(payload, reply);
                        }
                        else if (type == TdsConnection.Attention)
                        {
                            reply.DoneToken(TokenWriter.Done, TokenWriter.DoneAttention, 0);
                        }
                        else
                        {
                            reply.Error(50000, 16, $"The stand-in takes no TDS message of type 0x{type:X2}.");
                            reply.DoneToken(TokenWriter.Done, TokenWriter.DoneError, 0);
                        }
                        tds.Send(reply.ToArray());
                        if (!loggedIn) return;
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        /// <summary>Checks LOGIN7's user and password; on success answers with the database, the
        /// collation, LOGINACK and the client's packet size.</summary>
        static bool Login(byte[] payload, TokenWriter reply, TdsConnection tds)
        {
            var r = new TokenReader(payload);
            string Field(int at)
            {
                r.Position = at;
                int offset = r.UShort(), chars = r.UShort();
                r.Position = offset;
                return r.Text(chars * 2);
            }
            string user = Field(40);
            // The client swaps the nibbles of each password byte and XORs it with 0xA5.
            byte[] password = Encoding.Unicode.GetBytes(Field(44));
            for (int i = 0; i < password.Length; i++)
            {
                int b = password[i] ^ 0xA5;
                password[i] = (byte)((b << 4) | (b >> 4));
            }
            if (user != User || Encoding.Unicode.GetString(password) != Password)
            {
                reply.Error(18456, 14, $"Login failed for user '{user}'.");
                reply.DoneToken(TokenWriter.Done, TokenWriter.DoneError, 0);
                return false;
            }
            string database = Field(68);
            string packetSize = Math.Clamp(BitConverter.ToInt32(payload, 8), 512, 32767).ToString(CultureInfo.InvariantCulture);
            reply.EnvChange(1, database.Length > 0 ? database : "master", "master");
            reply.CollationChange();
            reply.LoginAck();
            reply.EnvChange(4, packetSize, "4096");
            reply.DoneToken(TokenWriter.Done, 0, 0);
            tds.PacketSize = int.Parse(packetSize, CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>sp_executesql: statement, parameter declarations, then the named values.</summary>
        static void Rpc(byte[] payload, TokenWriter reply)
        {
            var r = new TokenReader(payload);
            r.SkipAllHeaders();
            ushort nameLength = r.UShort();
            string procedure = nameLength != 0xFFFF ? r.Text(nameLength * 2) : r.UShort() is var id && id == 10 ? "sp_executesql" : "procedure id " + id;
            r.UShort(); // option flags
            var parameters = new List<(string Name, object Value)>();
            try
            {
                while (!r.AtEnd)
                {
                    string name = r.Text(r.Byte() * 2);
                    r.Byte(); // status flags
                    parameters.Add((name, r.Value()));
                }
            }
            catch (NotSupportedException e)
            {
                reply.Error(50000, 16, e.Message);
                reply.DoneToken(TokenWriter.DoneProc, TokenWriter.DoneError, 0);
                return;
            }
            if (procedure != "sp_executesql" || parameters.Count == 0 || !(parameters[0].Value is string sql))
            {
                reply.Error(2812, 16, $"Could not find stored procedure '{procedure}'.");
                reply.DoneToken(TokenWriter.DoneProc, TokenWriter.DoneError, 0);
                return;
            }
            Run(sql, parameters.Skip(2).ToList(), reply, true);
        }

        /// <summary>Runs each statement of a batch and writes its result set or row count.</summary>
        static void Run(string sql, List<(string Name, object Value)> parameters, TokenWriter reply, bool inProcedure)
        {
            byte done = inProcedure ? TokenWriter.DoneInProc : TokenWriter.Done;
            List<string> statements = Split(sql);
            bool failed = false;
            lock (db)
            {
                for (int i = 0; i < statements.Count && !failed; i++)
                {
                    ushort more = inProcedure || i < statements.Count - 1 ? TokenWriter.DoneMore : (ushort)0;
                    try
                    {
                        using var command = db.CreateCommand();
                        command.CommandText = Rewrite(statements[i]);
                        foreach (var (name, value) in parameters)
                            command.Parameters.AddWithValue(name, value is DateTime d ? DateText(d) : value);
                        using var reader = command.ExecuteReader();
                        if (reader.FieldCount == 0)
                        {
                            reply.DoneToken(done, (ushort)(more | TokenWriter.DoneCount), Math.Max(reader.RecordsAffected, 0));
                            continue;
                        }
                        var names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
                        var rows = new List<object[]>();
                        while (reader.Read())
                        {
                            var row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                        reply.ResultSet(names, rows);
                        reply.DoneToken(done, (ushort)(more | TokenWriter.DoneCount), rows.Count);
                    }
                    catch (SqliteException e)
                    {
                        failed = true;
                        reply.Error(50000, 16, e.Message);
                        reply.DoneToken(done, (ushort)(inProcedure ? TokenWriter.DoneMore | TokenWriter.DoneError : TokenWriter.DoneError), 0);
                    }
                }
            }
            if (inProcedure)
            {
                reply.ReturnStatus(failed ? -6 : 0);
                reply.DoneToken(TokenWriter.DoneProc, failed ? TokenWriter.DoneError : (ushort)0, 0);
            }
            else if (statements.Count == 0)
            {
                reply.DoneToken(TokenWriter.Done, 0, 0);
            }
        }

        /// <summary>Splits a batch at semicolons outside quotes and brackets.</summary>
        static List<string> Split(string sql)
        {
            var statements = new List<string>();
            var current = new StringBuilder();
            char closing = '\0';
            foreach (char c in sql)
            {
                if (closing != '\0')
                {
                    if (c == closing) closing = '\0';
                }
                else if (c == '\'') closing = '\'';
                else if (c == '[') closing = ']';
                else if (c == ';')
                {
                    statements.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            statements.Add(current.ToString());
            return statements.Where(s => s.Trim().Length > 0).ToList();
        }

        /// <summary>The T-SQL that the repositories use, in SQLite's words.</summary>
        static string Rewrite(string statement)
        {
            string s = Regex.Replace(statement, @"\[dbo\]\.", "", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bScope_Identity\s*\(\s*\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
            // 'yyyy/MM/dd HH:mm:ss' (the separator is the client culture's) to the stored form.
            s = Regex.Replace(s, @"'(\d{4})[/.-](\d{2})[/.-](\d{2}) (\d{2}:\d{2}:\d{2})'", "'$1-$2-$3 $4'");
            // SELECT TOP n ... becomes SELECT ... LIMIT n.
            Match top = Regex.Match(s, @"^\s*SELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success)
                s = "SELECT " + s.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            return s;
        }

        static string DateText(DateTime d)
        {
            return d.ToString(d.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }
    }
}
