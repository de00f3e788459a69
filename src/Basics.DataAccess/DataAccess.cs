/*
 * Declares the database-neutral contract that the logic layer queries through. The caller opens
 * and closes a connection itself. A transaction runs scalar queries and ends with Commit.
 */
using System.Data;
using Oracle.DataAccess.Client;

namespace Brisalin.LANLEVO.PRD.Basics.DataAccess
{
    public enum DataBaseType
    {
        Oracle
    }

    public interface IDBConnection
    {
        ConnectionState ConnState { get; }

        void Open();

        void Close();

        /// <summary>
        /// 返回查询结果表；parameters 可为 null
        /// </summary>
        DataTable GetSqlResultToDt(string sqlText, OracleParameter[] parameters);

        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        object GetSqlResultToObj(string sqlText, OracleParameter[] parameters);
    }

    public interface IDBTransaction
    {
        /// <summary>
        /// Unlike IDBConnection, this offers only scalar queries and no Open.
        /// </summary>
        object GetSqlResultToObj(string sqlText, OracleParameter[] parameters);

        /// <summary>
        /// 提交事务并关闭连接
        /// </summary>
        void Commit();
    }
}
