/*
 * Implements IDBConnection over one OracleConnection that the caller opens and closes. Each query
 * builds a fresh command on it, then either fills a table or reads a scalar, and disposes the
 * command. CreateCommand is shared with OracleDBTransaction, so both bind parameters the same way.
 */
using System.Data;
using Oracle.DataAccess.Client;

namespace Brisalin.LANLEVO.PRD.Basics.DataAccess
{
    public class OracleDBConnection : IDBConnection
    {
        private readonly OracleConnection conn;

        public OracleDBConnection(string connectionString)
        {
            conn = new OracleConnection(connectionString);
        }

        public ConnectionState ConnState => conn.State;

        public void Open() => conn.Open();

        public void Close() => conn.Close();

        public DataTable GetSqlResultToDt(string sqlText, OracleParameter[] parameters)
        {
            using (OracleCommand cmd = CreateCommand(conn, sqlText, parameters))
            {
                DataTable dt = new DataTable();
                new OracleDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        public object GetSqlResultToObj(string sqlText, OracleParameter[] parameters)
        {
            using (OracleCommand cmd = CreateCommand(conn, sqlText, parameters))
            {
                // ExecuteScalar returns the first column of the first row. It returns null when no
                // row matches and DBNull.Value when that cell is null.
                return cmd.ExecuteScalar();
            }
        }

        internal static OracleCommand CreateCommand(OracleConnection conn, string sqlText, OracleParameter[] parameters)
        {
            OracleCommand cmd = new OracleCommand(sqlText, conn);
            // A null array is allowed and adds nothing, for SQL without bind variables.
            if (parameters != null)
            {
                cmd.Parameters.AddRange(parameters);
            }
            return cmd;
        }
    }
}
