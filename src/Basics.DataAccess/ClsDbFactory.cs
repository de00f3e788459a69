/*
 * Builds the Oracle data-access objects. dbType is never read, so every call returns an Oracle
 * type.
 */
namespace Brisalin.LANLEVO.PRD.Basics.DataAccess
{
    public class ClsDbFactory
    {
        public static IDBConnection CreateDBConnection(DataBaseType dbType, string connectionString)
        {
            // The returned connection is still closed, so callers must call Open before querying.
            return new OracleDBConnection(connectionString);
        }

        /// <summary>
        /// 返回连接已打开、事务已开始的事务
        /// </summary>
        public static IDBTransaction CreateDBTransaction(DataBaseType dbType, string connectionString)
        {
            return new OracleDBTransaction(connectionString);
        }
    }
}
