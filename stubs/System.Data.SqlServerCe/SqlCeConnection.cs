// Stand-in for SQL Server Compact's connection: the .sdf file is a SQLite file opened through
// Mono.Data.Sqlite. Of the connection string only the data source is used; the password and the
// size keys are accepted and ignored.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString;
        private SqliteConnection conn;

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        internal SqliteConnection Inner
        {
            get { return conn; }
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        /// <summary>
        /// The file named by "Data Source" ("Data source = x.sdf"); keys are matched without case and spaces,
        /// pieces without '=' (for example from a password holding ';') are skipped.
        /// </summary>
        public override string DataSource
        {
            get
            {
                foreach (string part in (connectionString ?? string.Empty).Split(';'))
                {
                    int i = part.IndexOf('=');
                    if (i > 0 && part.Substring(0, i).Replace(" ", "").Trim().Equals("DataSource", StringComparison.OrdinalIgnoreCase))
                    {
                        return part.Substring(i + 1).Trim();
                    }
                }
                return string.Empty;
            }
        }

        public override string Database
        {
            get { return DataSource; }
        }

        public override string ServerVersion
        {
            // Reports the version of the SQLite engine underneath, not a SQL Server Compact
            // version.
            get { return conn == null ? null : conn.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return conn == null ? ConnectionState.Closed : conn.State; }
        }

        public override void Open()
        {
            string file = DataSource;
            if (Path.DirectorySeparatorChar == '/')
            {
                file = file.Replace('\\', '/');
            }
            conn = new SqliteConnection("Data Source=" + file + ";Default Timeout=10");
            conn.Open();
        }

        public override void Close()
        {
            if (conn != null)
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public new SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            // isolationLevel is ignored and SQLite is always asked for Serializable, whereas SQL
            // Server Compact starts the transaction at the level passed in.
            return new SqlCeTransaction(this, conn.BeginTransaction(IsolationLevel.Serializable));
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction(isolationLevel);
        }

        public new SqlCeCommand CreateCommand()
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = this;
            return cmd;
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private SqlCeConnection connection;
        private SqliteTransaction trans;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction trans)
        {
            this.connection = connection;
            this.trans = trans;
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return trans.IsolationLevel; }
        }

        public override void Commit()
        {
            trans.Commit();
        }

        public override void Rollback()
        {
            trans.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            trans.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// An error of the database engine.
    /// </summary>
    public class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The database file stayed locked by another connection longer than the lock timeout.
    /// </summary>
    public class SqlCeLockTimeoutException : SqlCeException
    {
        public SqlCeLockTimeoutException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public enum DbRangeOptions
    {
        Default,
        Match
    }

    public enum DbSeekOptions
    {
        FirstEqual
    }

    public enum ResultSetOptions
    {
        Updatable
    }
}
