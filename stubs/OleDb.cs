// Stand-in for System.Data.OleDb with the Visual FoxPro provider (VFPOLEDB), which Mono doesn't have
// ("OleDb is not implemented"). Compiled into Card_Connect.exe off Windows, it runs the two commands
// Form1 sends and writes real dBase/FoxPro free tables of character fields:
//   CREATE TABLE <path> (<name> C (<width>), ...)          makes <path>.dbf, and fails if it exists
//   INSERT INTO <path> ([a],[b],...) VALUES(?,?,...)       appends one row, parameters by position
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private string dataSource;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            dataSource = builder.ContainsKey("Data Source") ? (string)builder["Data Source"] : "";
        }

        /// <summary>
        /// Only checks that the Data Source folder exists, using the current folder when none is
        /// given. No provider is loaded and no connection state is kept, so commands run whether or
        /// not this was called. System.Data.OleDb requires an open connection.
        /// </summary>
        public void Open()
        {
            if (!Directory.Exists(dataSource == "" ? "." : dataSource))
                throw new DirectoryNotFoundException("Invalid path or file name: " + dataSource);
        }

        /// <summary>
        /// A table path is taken relative to the Data Source folder.
        /// </summary>
        internal string TableFile(string table)
        {
            return Path.Combine(dataSource, table.Trim()) + ".dbf";
        }

        /// <summary>
        /// Does nothing in this stub, because nothing is held open. Dispose below is the same.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    public class OleDbParameter
    {
        public string ParameterName;
        public object Value;
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter { ParameterName = parameterName, Value = value };
            Add(parameter);
            return parameter;
        }
    }

    public class OleDbCommand
    {
        private static readonly Encoding codePage = Encoding.GetEncoding(1252);

        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        /// <summary>
        /// System.Data.OleDb hands the text to the provider, but this recognises only the two
        /// command shapes and ignores CommandType. A null Connection gives NullReferenceException,
        /// not the InvalidOperationException the library throws.
        /// </summary>
        public int ExecuteNonQuery()
        {
            Match create = Regex.Match(CommandText, @"^\s*CREATE TABLE (.+?) \((.*)\)\s*$", RegexOptions.IgnoreCase);
            if (create.Success)
            {
                MatchCollection fields = Regex.Matches(create.Groups[2].Value, @"(\w+) C \((\d+)\)");
                CreateTable(Connection.TableFile(create.Groups[1].Value), fields);
                return 0;
            }
            Match insert = Regex.Match(CommandText, @"^\s*INSERT INTO (.+?) \((.*?)\) VALUES\(", RegexOptions.IgnoreCase);
            if (insert.Success)
            {
                MatchCollection columns = Regex.Matches(insert.Groups[2].Value, @"\[(\w+)\]");
                if (columns.Count != Parameters.Count)
                    throw new InvalidOperationException("Column count mismatch");
                Dictionary<string, string> row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < columns.Count; i++)
                    row[columns[i].Groups[1].Value] = Convert.ToString(Parameters[i].Value);
                AppendRow(Connection.TableFile(insert.Groups[1].Value), row);
                return 1;
            }
            throw new NotSupportedException("Command not supported: " + CommandText);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Header: version, date of last update, row count, header and row lengths, then one
        /// 32-byte descriptor a field (name, type C, width) and 0x0D; 0x1A ends the file.
        /// </summary>
        private static void CreateTable(string file, MatchCollection fields)
        {
            byte[] header = new byte[32 + 32 * fields.Count + 1];
            header[0] = 0x03;
            int rowLength = 1;
            for (int i = 0; i < fields.Count; i++)
            {
                byte[] descriptor = new byte[32];
                Encoding.ASCII.GetBytes(fields[i].Groups[1].Value.ToUpperInvariant(), 0, Math.Min(10, fields[i].Groups[1].Value.Length), descriptor, 0);
                descriptor[11] = (byte)'C';
                descriptor[16] = byte.Parse(fields[i].Groups[2].Value);
                descriptor.CopyTo(header, 32 + 32 * i);
                rowLength += descriptor[16];
            }
            BitConverter.GetBytes((ushort)header.Length).CopyTo(header, 8);
            BitConverter.GetBytes((ushort)rowLength).CopyTo(header, 10);
            header[header.Length - 1] = 0x0D;
            using (FileStream stream = new FileStream(file, FileMode.CreateNew))
            {
                WriteDate(header);
                stream.Write(header, 0, header.Length);
                stream.WriteByte(0x1A);
            }
        }

        private static void AppendRow(string file, Dictionary<string, string> row)
        {
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.ReadWrite))
            {
                byte[] start = new byte[32];
                stream.Read(start, 0, 32);
                int count = BitConverter.ToInt32(start, 4);
                int headerLength = BitConverter.ToUInt16(start, 8);
                int rowLength = BitConverter.ToUInt16(start, 10);
                byte[] header = new byte[headerLength];
                start.CopyTo(header, 0);
                stream.Read(header, 32, headerLength - 32);

                byte[] record = new byte[rowLength];
                record[0] = (byte)' ';
                int offset = 1;
                for (int at = 32; header[at] != 0x0D; at += 32)
                {
                    string name = Encoding.ASCII.GetString(header, at, 11).TrimEnd('\0');
                    int width = header[at + 16];
                    string value;
                    if (!row.TryGetValue(name, out value)) value = "";
                    value = value.Length > width ? value.Substring(0, width) : value.PadRight(width);
                    codePage.GetBytes(value, 0, width, record, offset);
                    offset += width;
                }

                stream.Position = headerLength + (long)count * rowLength;
                stream.Write(record, 0, rowLength);
                stream.WriteByte(0x1A);
                BitConverter.GetBytes(count + 1).CopyTo(header, 4);
                WriteDate(header);
                stream.Position = 0;
                stream.Write(header, 0, 12);
            }
        }

        private static void WriteDate(byte[] header)
        {
            header[1] = (byte)(DateTime.Today.Year - 1900);
            header[2] = (byte)DateTime.Today.Month;
            header[3] = (byte)DateTime.Today.Day;
        }
    }
}
