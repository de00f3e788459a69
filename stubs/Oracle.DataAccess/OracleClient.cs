// Stand-in for Oracle's unmanaged ODP.NET client, which no registry serves here: only the members that the
// data-access layer calls, each handed on to PostgreSQL through Npgsql (the connection string is Npgsql's).
using System;
using System.Data;
using System.Globalization;
using Npgsql;
using NpgsqlTypes;

namespace Oracle.DataAccess.Client
{
    public enum OracleDbType { Char, Int32 }

    public class OracleParameter : NpgsqlParameter
    {
        // A Char value is sent as its text, as Oracle converts it: the integer 1 is compared as '1'.
        public OracleParameter(string name, OracleDbType type, object obj, ParameterDirection direction)
            : base(name, type == OracleDbType.Char ? NpgsqlDbType.Char : NpgsqlDbType.Integer)
        {
            Value = type == OracleDbType.Char ? Convert.ToString(obj, CultureInfo.InvariantCulture) : obj;
            Direction = direction;
        }
    }

    public class OracleConnection
    {
        internal readonly NpgsqlConnection Inner;
        public OracleConnection(string connectionString) { Inner = new NpgsqlConnection(connectionString); }
        public ConnectionState State => Inner.State;
        public void Open() => Inner.Open();
        public void Close() => Inner.Close();
        public OracleTransaction BeginTransaction() => new OracleTransaction(Inner.BeginTransaction());
    }

    public class OracleTransaction
    {
        internal readonly NpgsqlTransaction Inner;
        internal OracleTransaction(NpgsqlTransaction inner) { Inner = inner; }
        public void Commit() => Inner.Commit();
    }

    public class OracleCommand : IDisposable
    {
        internal readonly NpgsqlCommand Inner;
        public OracleCommand(string cmdText, OracleConnection conn) { Inner = new NpgsqlCommand(cmdText, conn.Inner); }
        public OracleTransaction Transaction { set => Inner.Transaction = value.Inner; }
        public NpgsqlParameterCollection Parameters => Inner.Parameters;
        public object ExecuteScalar() => Inner.ExecuteScalar();
        public void Dispose() => Inner.Dispose();
    }

    public class OracleDataAdapter
    {
        private readonly OracleCommand command;
        public OracleDataAdapter(OracleCommand selectCommand) { command = selectCommand; }
        public int Fill(DataTable dataTable) => new NpgsqlDataAdapter(command.Inner).Fill(dataTable);
    }
}
