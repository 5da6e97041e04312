// Stand-in for the Access (Jet) OleDb provider, which Mono lacks: the project's OleDb connection,
// handed on to SQLite through Microsoft.Data.Sqlite. Compiled into GALLALIA off Windows only.
using Microsoft.Data.Sqlite;
using System.Data.Common;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly SqliteConnection connection;

        /// <summary>
        /// The Data Source of the connection string is the SQLite file, its backslashes turned into '/'.
        /// Pooling is off, so that Close releases the file as Jet does.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder
            {
                DataSource = builder["Data Source"].ToString().Replace('\\', '/'),
                Pooling = false
            };
            connection = new SqliteConnection(sqlite.ConnectionString);
        }

        public ConnectionState State
        {
            get { return connection.State; }
        }

        public void Open()
        {
            connection.Open();
        }

        public void Close()
        {
            connection.Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(connection.CreateCommand());
        }
    }
}
