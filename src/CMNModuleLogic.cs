/*
 * Read-only lookups against Oracle for mould types, mould statuses, data dictionary entries and
 * the account date, each scoped by the caller's account where the query takes one. Most lookups
 * come in pairs: one overload creates and opens its own connection from
 * DataManager.ConnectionString, delegates to the overload that takes a connection, and closes the
 * connection in finally. The connection-taking overload builds parameterized SQL and leaves the
 * connection's lifetime to the caller. Optional filters append a clause and its parameter
 * together, so placeholders and parameters stay in step. The account date can also be read through
 * a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brisalin.LANLEVO.PRD.Basics.DataAccess;
using System.Data;
using Oracle.DataAccess.Client;
using Brisalin.LANLEVO.PRD.Service.DataModels;
using Brisalin.LANLEVO.PRD.WCF.DataModels;
using Brisalin.LANLEVO.PRD.Basics.BaseResources.Constant;

namespace Brisalin.LANLEVO.PRD.Service.CMNModuleService
{
    public class CMNModuleLogic
    {

        #region 模具类型

        /// <summary>
        /// 获取模具类型信息
        /// <para>create date:2014-09-26</para>
        /// </summary>
        /// <param name="valueFlag">有效状态，为null时不作为查询条件</param>
        public static DataTable  GetTP_MST_GMouldType(SUserInfo user, ValueFlag? valueFlag)
        {
            // Declared outside try so finally can reach it; it stays null if the factory throws,
            // which is why finally checks for null.
            IDBConnection conn = null;
            try
            {
                conn = ClsDbFactory.CreateDBConnection(DataBaseType.Oracle, DataManager.ConnectionString);
                conn.Open();
                return GetTP_MST_GMouldType(conn, user, valueFlag);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Closes only a connection that is still open, so a connection that failed to open
                // is not closed again.
                if (conn != null && conn.ConnState == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 获取模具类型信息
        /// <para>create date:2014-09-26</para>
        /// </summary>
        /// <param name="valueFlag">有效状态，为null时不作为查询条件</param>
        public static DataTable GetTP_MST_GMouldType(IDBConnection conn, SUserInfo user, ValueFlag? valueFlag)
        {
            List<OracleParameter> oraParam = new List<OracleParameter>();
            string sqlCmd = "SELECT GMouldTypeID, GMouldTypeCode, GMouldTypeName, CanManyTimes " +
                            " FROM TP_MST_GMouldType GMT" +
                            " WHERE GMT.AccountID = :AccountID";
            // Every mould type row is restricted to the caller's account.
            oraParam.Add(new OracleParameter(":AccountID", OracleDbType.Int32, user.AccountID, ParameterDirection.Input));
            // A null valueFlag adds no filter, so rows of every valid state are returned.
            if (valueFlag != null)
            {
                sqlCmd += " AND GMT.ValueFlag = :ValueFlag";
                // The enum's numeric value is bound to a Char-typed parameter.
                oraParam.Add(new OracleParameter(":ValueFlag", OracleDbType.Char, (int)valueFlag, ParameterDirection.Input));
            }
            // ORDER BY is appended after any optional filter so it always ends the statement.
            sqlCmd += " ORDER BY GMT.GmouldTypeCode";
            return conn.GetSqlResultToDt(sqlCmd, oraParam.ToArray());
        }

        #endregion

        #region 模具状态


        /// <summary>
        /// 获取模具状态
        /// </summary>
        public static DataTable GetTP_SYS_GMouldStatus(IDBConnection conn,bool isLineStatus=false) {
            // No account filter here, so the same status list is returned for every account.
            string sqlCmd = "SELECT GMouldStatusID, GMouldStatusName, DisplayNo " +
                            " FROM TP_SYS_GMouldStatus GMS";
            // With isLineStatus true only rows whose LineUsedFlag is '1' are returned; the default
            // false returns every status.
            if (isLineStatus) {
                sqlCmd += " WHERE GMS.LineUsedFlag = '1'";
            }
            sqlCmd += " ORDER BY GMS.DisplayNo";
            // The statement has no placeholders, so null is passed for the parameter array.
            return conn.GetSqlResultToDt(sqlCmd, null);
        }
        #endregion

        #region 数据字典
        /// <summary>
        /// 获取系统字典的相关信息
        /// </summary>
        public static DataTable GetTP_MST_DataDictionary(SUserInfo user, DictionaryType dicType, ValueFlag? valueFlag)
        {
            IDBConnection conn = null;
            try
            {
                conn = ClsDbFactory.CreateDBConnection(DataBaseType.Oracle, DataManager.ConnectionString);
                conn.Open();
                return GetTP_MST_DataDictionary(conn, user, dicType, valueFlag);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (conn != null && conn.ConnState == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 获取系统字典的相关信息
        /// </summary>
        public static DataTable GetTP_MST_DataDictionary(IDBConnection conn, SUserInfo user, DictionaryType dicType, ValueFlag? valueFlag)
        {
            List<OracleParameter> oraParam = new List<OracleParameter>();
            string sqlCmd = "SELECT MDD.DictionaryID, MDD.DictionaryValue, MDD.DisplayNo " +
                            " FROM TP_MST_DataDictionary MDD" +
                            " WHERE MDD.AccountID = :AccountID" +
                            "   AND MDD.DictionaryType = :DictionaryType";
            oraParam.Add(new OracleParameter(":AccountID", OracleDbType.Int32, user.AccountID, ParameterDirection.Input));
            // The dictionary type is bound by its enum name through ToString, not by its number as
            // valueFlag is.
            oraParam.Add(new OracleParameter(":DictionaryType", OracleDbType.Char, dicType.ToString(), ParameterDirection.Input));
            if(valueFlag != null)
            {
                sqlCmd += " AND MDD.ValueFlag = :ValueFlag";
                oraParam.Add(new OracleParameter(":ValueFlag", OracleDbType.Char, (int)valueFlag, ParameterDirection.Input));
            }
            // Rows come back in DisplayNo order, after any valueFlag filter.
            sqlCmd += " ORDER BY MDD.DisplayNo";
            return conn.GetSqlResultToDt(sqlCmd, oraParam.ToArray());
        }
        #endregion

        #region 系统资源

        #region public Methods
        /// <summary>
        /// 获取帐套的日期
        /// </summary>
        public static ServiceResultEntity GetAccountDate(SUserInfo user)
        {
            IDBConnection conn = null;
            try
            {
                conn = ClsDbFactory.CreateDBConnection(DataBaseType.Oracle, DataManager.ConnectionString);
                conn.Open();
                // The raw scalar from the database function is checked before it is converted.
                object result = GetAccountDate(conn, user);
                ServiceResultEntity re = new ServiceResultEntity();
                // A null or DBNull date leaves Result unset and reports ParameterLack; otherwise
                // Result holds the value converted to DateTime.
                if (result == null || result == DBNull.Value)
                {
                    re.Status = ServiceResultStatus.ParameterLack;
                    return re;
                }
                re.Result = Convert.ToDateTime(result);
                return re;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (conn != null && conn.ConnState == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// 获取帐套的日期
        /// </summary>
        public static object GetAccountDate(IDBConnection conn, SUserInfo user)
        { 
            try
            {
                // The date comes from the database function FUN_CMN_GetAccountDate, selected from
                // DUAL so the query yields a single value.
                string strSql = "SELECT FUN_CMN_GetAccountDate(:AccountID) FROM DUAL";
                OracleParameter[] paras = new OracleParameter[] {
                    new OracleParameter (":AccountID",OracleDbType.Int32,user.AccountID,ParameterDirection .Input),
                };
                return conn.GetSqlResultToObj(strSql, paras);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取帐套的日期
        /// </summary>
        public static object GetAccountDate(IDBTransaction tran, SUserInfo user)
        {
            try
            {
                // Same query as the connection overload.
                string strSql = "SELECT FUN_CMN_GetAccountDate(:AccountID) FROM DUAL";
                OracleParameter[] paras = new OracleParameter[] {
                    new OracleParameter (":AccountID",OracleDbType.Int32,user.AccountID,ParameterDirection .Input),
                };
                // Running the query on the transaction lets callers read the account date inside
                // work they have not yet committed.
                return tran.GetSqlResultToObj(strSql, paras);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        #endregion

    }
}
