// Stand-in for SQL Server, over PostgreSQL: a DbCommand around NpgsqlCommand that rewrites its T-SQL text into
// PostgreSQL's before running it (TSqlRewriter); parameters (@p0, ...) pass through to Npgsql as they are.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
    public sealed class SqlServerCommand : DbCommand
    {
        private static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSERVER_STUB_TRACE") == "1";

        private readonly NpgsqlCommand inner = new NpgsqlCommand();
        private SqlServerConnection connection;
        private SqlServerTransaction transaction;

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return inner.CommandType; }
            set { inner.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return inner.UpdatedRowSource; }
            set { inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (SqlServerConnection)value;
                inner.Connection = connection == null ? null : connection.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return inner.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                transaction = (SqlServerTransaction)value;
                inner.Transaction = transaction == null ? null : transaction.Inner;
            }
        }

        public override void Cancel()
        {
            inner.Cancel();
        }

        /// <summary>
        /// Prepare does nothing here, unlike SqlCommand.Prepare, which prepares the command on the
        /// server; each Execute call rewrites the text and sends it again.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return inner.CreateParameter();
        }

        public override int ExecuteNonQuery()
        {
            Ready();
            return inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            Ready();
            return inner.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Ready();
            return new SqlServerDataReader(inner.ExecuteReader(behavior));
        }

        private void Ready()
        {
            string text = CommandText;
            var untyped = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (CommandType == CommandType.Text)
            {
                text = TSqlRewriter.Rewrite(text, untyped);
            }
            foreach (NpgsqlParameter parameter in inner.Parameters)
            {
                // SqlClient would send such a value as an int. Here, an int parameter that the
                // rewriter listed as a lone COALESCE or ISNULL fallback is sent as untyped text
                // instead (1 becomes "1"), so PostgreSQL reads it as the other argument's type,
                // boolean included.
                if (parameter.Value is int && untyped.Contains(parameter.ParameterName.TrimStart('@', ':')))
                {
                    parameter.NpgsqlDbType = NpgsqlDbType.Unknown;
                    parameter.Value = ((int)parameter.Value).ToString(CultureInfo.InvariantCulture);
                }
                // LINQ to SQL gives a string parameter the size of nvarchar(4000) even for a longer value; Npgsql
                // would cut the value to that size, while the columns here are text.
                string textValue = parameter.Value as string;
                byte[] bytesValue = parameter.Value as byte[];
                int length = textValue != null ? textValue.Length : bytesValue != null ? bytesValue.Length : 0;
                if (parameter.Size > 0 && length > parameter.Size)
                {
                    parameter.Size = 0;
                }
            }
            if (Trace)
            {
                Console.Error.WriteLine("-- T-SQL:\n" + CommandText);
                foreach (NpgsqlParameter p in inner.Parameters)
                {
                    Console.Error.WriteLine("--   " + p.ParameterName + " = " + (p.Value == null ? "null" : p.Value + " (" + p.Value.GetType().Name + ")") + " size " + p.Size);
                }
                Console.Error.WriteLine("-- PostgreSQL:\n" + text);
            }
            inner.CommandText = text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
