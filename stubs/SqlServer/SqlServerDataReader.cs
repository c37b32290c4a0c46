// Stand-in for SQL Server, over PostgreSQL: a DbDataReader around NpgsqlDataReader whose typed getters convert where
// SQL Server's types and PostgreSQL's differ (GetBoolean on the integer 1/0 of a CASE, GetInt32 on count(*)'s
// bigint, GetDecimal on a sum of integers, ...).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Npgsql;

namespace SqlServer
{
    public sealed class SqlServerDataReader : DbDataReader
    {
        private readonly NpgsqlDataReader inner;

        internal SqlServerDataReader(NpgsqlDataReader inner)
        {
            this.inner = inner;
        }

        public override int Depth
        {
            get { return inner.Depth; }
        }

        public override int FieldCount
        {
            get { return inner.FieldCount; }
        }

        public override bool HasRows
        {
            get { return inner.HasRows; }
        }

        public override bool IsClosed
        {
            get { return inner.IsClosed; }
        }

        public override int RecordsAffected
        {
            get { return inner.RecordsAffected; }
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override bool Read()
        {
            return inner.Read();
        }

        public override bool NextResult()
        {
            return inner.NextResult();
        }

        public override void Close()
        {
            inner.Close();
        }

        public override DataTable GetSchemaTable()
        {
            return inner.GetSchemaTable();
        }

        public override string GetName(int ordinal)
        {
            return inner.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return inner.GetOrdinal(name);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return inner.GetDataTypeName(ordinal);
        }

        public override Type GetFieldType(int ordinal)
        {
            return inner.GetFieldType(ordinal);
        }

        public override bool IsDBNull(int ordinal)
        {
            return inner.IsDBNull(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            return inner.GetValue(ordinal);
        }

        public override int GetValues(object[] values)
        {
            return inner.GetValues(values);
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        /// <summary>
        /// SqlDataReader throws InvalidCastException unless the column is bit. This accepts a
        /// boolean, text that trims to "1" or "true" in any case (" TRUE " gives true, "yes"
        /// false), or any number that isn't zero (2 or -0.5 give true).
        /// </summary>
        public override bool GetBoolean(int ordinal)
        {
            object value = inner.GetValue(ordinal);
            if (value is bool)
            {
                return (bool)value;
            }
            string text = value as string;
            if (text != null)
            {
                text = text.Trim();
                return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
            }
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0;
        }

        public override byte GetByte(int ordinal)
        {
            return Convert.ToByte(inner.GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override short GetInt16(int ordinal)
        {
            return Convert.ToInt16(inner.GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override int GetInt32(int ordinal)
        {
            // Any convertible value is taken, such as count(*)'s bigint 5 or the text "12", where
            // SqlDataReader throws for a column that isn't int. A numeric is rounded half to even
            // (2.5 gives 2), and a bigint beyond Int32's range throws OverflowException.
            return Convert.ToInt32(inner.GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override long GetInt64(int ordinal)
        {
            return Convert.ToInt64(inner.GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return Convert.ToDecimal(inner.GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override double GetDouble(int ordinal)
        {
            return Convert.ToDouble(inner.GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override float GetFloat(int ordinal)
        {
            return Convert.ToSingle(inner.GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return Convert.ToDateTime(inner.GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override Guid GetGuid(int ordinal)
        {
            object value = inner.GetValue(ordinal);
            return value is Guid ? (Guid)value : new Guid(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public override string GetString(int ordinal)
        {
            object value = inner.GetValue(ordinal);
            return value as string ?? Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public override char GetChar(int ordinal)
        {
            object value = inner.GetValue(ordinal);
            string text = value as string;
            return text != null ? text[0] : Convert.ToChar(value, CultureInfo.InvariantCulture);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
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
