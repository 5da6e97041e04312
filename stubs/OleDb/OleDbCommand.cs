// Stand-in for the Access (Jet) OleDb provider, which Mono lacks: a command that translates the
// Access SQL the project writes (SELECT TOP n, ID AUTOINCREMENT) for SQLite and hands it on.
using Microsoft.Data.Sqlite;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbCommand : IDisposable
    {
        private static readonly Regex Top = new Regex(@"\bSELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
        private static readonly Regex Literal = new Regex("'[^']*'");
        private readonly SqliteCommand command;

        internal OleDbCommand(SqliteCommand command)
        {
            this.command = command;
        }

        public string CommandText { get; set; }

        public CommandType CommandType
        {
            get { return command.CommandType; }
            set { command.CommandType = value; }
        }

        public int ExecuteNonQuery()
        {
            Prepare();
            return command.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            Prepare();
            return new OleDbDataReader(command.ExecuteReader());
        }

        public object ExecuteScalar()
        {
            Prepare();
            return command.ExecuteScalar();
        }

        public void Dispose()
        {
            command.Dispose();
        }

        private void Prepare()
        {
            command.CommandText = ToSqlite(CommandText);
        }

        /// <summary>
        /// TOP n becomes LIMIT n at the end of its own SELECT (sub-queries included); a column declared
        /// AUTOINCREMENT becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT, any other primary key of that
        /// table UNIQUE. Quoted literals are left as they are.
        /// </summary>
        private static string ToSqlite(string sql)
        {
            // the same text with each literal blanked out, so that only SQL is matched and scanned
            string masked = Literal.Replace(sql, m => new string(' ', m.Length));
            Match top;
            while ((top = Top.Match(masked)).Success)
            {
                int start = top.Index + top.Length, end = start, depth = 0;
                while (end < masked.Length && masked[end] != ';' && (masked[end] != ')' || depth > 0))
                {
                    if (masked[end] == '(') depth++;
                    if (masked[end] == ')') depth--;
                    end++;
                }
                Func<string, string> limit = s => s.Substring(0, top.Index) + "SELECT " + s.Substring(start, end - start) + " LIMIT " + top.Groups[1].Value + s.Substring(end);
                sql = limit(sql);
                masked = limit(masked);
            }
            if (Regex.IsMatch(masked, @"^\s*CREATE\s+TABLE\b[^;]*\bAUTOINCREMENT\b", RegexOptions.IgnoreCase))
            {
                sql = Regex.Replace(sql, @"\bprimary\s+key\b", "UNIQUE", RegexOptions.IgnoreCase);
                sql = Regex.Replace(sql, @"\bAUTOINCREMENT\b", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            }
            return sql;
        }
    }
}
