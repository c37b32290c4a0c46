// Stand-in for SQL Server, over PostgreSQL: a DbConnection around NpgsqlConnection that reports a SQL Server version,
// so LINQ to SQL talks to it as to SQL Server 2008, and hands out commands that rewrite T-SQL.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace SqlServer
{
    public sealed class SqlServerConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner;

        public SqlServerConnection()
            : this(null)
        {
        }

        public SqlServerConnection(string connectionString)
        {
            Inner = new NpgsqlConnection(WithDefaultSchema(connectionString));
            Inner.StateChange += (sender, e) => OnStateChange(e);
        }

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = WithDefaultSchema(value); }
        }

        public override int ConnectionTimeout
        {
            get { return Inner.ConnectionTimeout; }
        }

        public override string Database
        {
            get { return Inner.Database; }
        }

        public override string DataSource
        {
            get { return Inner.DataSource; }
        }

        public override string ServerVersion
        {
            // This is a fixed value, whatever PostgreSQL server is behind the connection, where
            // SqlConnection reports the connected server's own version.
            get { return "10.00.1600"; }
        }

        public override ConnectionState State
        {
            get { return Inner.State; }
        }

        protected override DbProviderFactory DbProviderFactory
        {
            get { return SqlServerFactory.Instance; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            Inner.Open();
        }

        public override void Close()
        {
            Inner.Close();
        }

        public override void EnlistTransaction(System.Transactions.Transaction transaction)
        {
            Inner.EnlistTransaction(transaction);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // PostgreSQL has no Snapshot or Chaos level: Snapshot is its RepeatableRead.
            if (isolationLevel == IsolationLevel.Snapshot)
            {
                isolationLevel = IsolationLevel.RepeatableRead;
            }
            else if (isolationLevel == IsolationLevel.Chaos)
            {
                // SqlConnection refuses Chaos with an error; here the transaction begins with no
                // level named, so the default level applies.
                isolationLevel = IsolationLevel.Unspecified;
            }
            return new SqlServerTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand { Connection = this };
        }

        // SQL Server looks up an unqualified table name in the schema dbo ("update X set ..." sent by ExecuteCommand).
        private static string WithDefaultSchema(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return connectionString;
            }
            var builder = new NpgsqlConnectionStringBuilder(connectionString);
            if (string.IsNullOrEmpty(builder.SearchPath))
            {
                builder.SearchPath = "dbo,public";
            }
            return builder.ConnectionString;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
