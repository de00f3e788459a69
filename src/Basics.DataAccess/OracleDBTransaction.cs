/*
 * Opens a connection and begins a transaction in the constructor, so a new instance already holds
 * an open connection. Every scalar query is enlisted in that transaction, and Commit ends both.
 */
using Oracle.DataAccess.Client;

namespace Brisalin.LANLEVO.PRD.Basics.DataAccess
{
    public class OracleDBTransaction : IDBTransaction
    {
        private readonly OracleConnection conn;
        private readonly OracleTransaction tran;

        public OracleDBTransaction(string connectionString)
        {
            conn = new OracleConnection(connectionString);
            conn.Open();
            tran = conn.BeginTransaction();
        }

        public object GetSqlResultToObj(string sqlText, OracleParameter[] parameters)
        {
            using (OracleCommand cmd = OracleDBConnection.CreateCommand(conn, sqlText, parameters))
            {
                cmd.Transaction = tran;
                return cmd.ExecuteScalar();
            }
        }

        public void Commit()
        {
            // The commit must come before Close, because closing a connection with a pending
            // transaction drops the uncommitted work.
            tran.Commit();
            conn.Close();
        }
    }
}
