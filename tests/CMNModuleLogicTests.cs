/*
 * Integration tests for CMNModuleLogic that insert rows through Npgsql and read them back through
 * the logic methods, checking both order and filtering. Rows for another account or dictionary
 * type are inserted alongside, to show the queries leave them out. The status table has no account
 * column, so that test tags names with the account id and compares only its own rows.
 */
using System;
using System.Data;
using System.Linq;
using Brisalin.LANLEVO.PRD.Basics.BaseResources.Constant;
using Brisalin.LANLEVO.PRD.Basics.DataAccess;
using Brisalin.LANLEVO.PRD.Service.CMNModuleService;
using Brisalin.LANLEVO.PRD.Service.DataModels;
using Brisalin.LANLEVO.PRD.WCF.DataModels;
using Npgsql;
using Xunit;

// Against the database that .ci/run prepares; each test inserts its own rows, under an account of its own.
public class CMNModuleLogicTests
{
    private const string ConnectionString = "Host=localhost;Username=lanlevo;Password=lanlevo;Database=lanlevo";
    private readonly SUserInfo user = new SUserInfo { AccountID = Random.Shared.Next(1000000, int.MaxValue) };

    public CMNModuleLogicTests()
    {
        // Set per instance, so the static value points at the test database before any logic call.
        DataManager.ConnectionString = ConnectionString;
    }

    private void Exec(string sql)
    {
        using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
        {
            conn.Open();
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            // Any statement may refer to @user, which is bound as an integer parameter.
            cmd.Parameters.AddWithValue("user", user.AccountID);
            cmd.ExecuteNonQuery();
        }
    }

    private static string[] Column(DataTable dt, string column)
    {
        // Reads one column of every row as text, in row order, so the assertions check order as
        // well as content.
        return dt.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
    }

    [Fact]
    public void MouldTypesAreTheAccountsOrderedByCodeAndFilteredBySetFlag()
    {
        // 'A' has flag '0' yet comes first in the unfiltered list. This shows that order follows
        // the code rather than insertion, and that null applies no flag filter.
        Exec("INSERT INTO TP_MST_GMouldType (AccountID, GMouldTypeCode, ValueFlag) VALUES " +
            "(@user, 'B', '1'), (@user, 'A', '0'), (@user, 'C', '1'), (@user + 1, 'AA', '1')");

        Assert.Equal(new[] { "A", "B", "C" }, Column(CMNModuleLogic.GetTP_MST_GMouldType(user, null), "GMouldTypeCode"));
        Assert.Equal(new[] { "B", "C" }, Column(CMNModuleLogic.GetTP_MST_GMouldType(user, ValueFlag.Valid), "GMouldTypeCode"));
    }

    [Fact]
    public void MouldStatusesAreOrderedByDisplayNoAndFilteredToLineStatuses()
    {
        // DisplayNo values 3, 1, 2 are inserted out of order. The expected order repair, ready, in
        // use follows DisplayNo, and the line-used call drops repair because its flag is '0'.
        Exec("INSERT INTO TP_SYS_GMouldStatus (GMouldStatusName, DisplayNo, LineUsedFlag) VALUES " +
            "(@user || ' in use', 3, '1'), (@user || ' repair', 1, '0'), (@user || ' ready', 2, '1')");
        IDBConnection conn = ClsDbFactory.CreateDBConnection(DataBaseType.Oracle, ConnectionString);
        conn.Open();
        // Keeps only names starting with this account id and a space, because the status table is
        // shared by all tests.
        Func<DataTable, string> ours = dt => string.Join(", ", Column(dt, "GMouldStatusName").Where(n => n.StartsWith(user.AccountID + " ")));

        Assert.Equal($"{user.AccountID} repair, {user.AccountID} ready, {user.AccountID} in use", ours(CMNModuleLogic.GetTP_SYS_GMouldStatus(conn)));
        Assert.Equal($"{user.AccountID} ready, {user.AccountID} in use", ours(CMNModuleLogic.GetTP_SYS_GMouldStatus(conn, true)));
        conn.Close();
    }

    [Fact]
    public void DictionaryEntriesAreTheAccountsOfOneTypeOrderedByDisplayNoAndFilteredBySetFlag()
    {
        // 'other type' and 'other account' must not appear. 'worn' (DisplayNo 1) precedes
        // 'cracked' (2) in the unfiltered list despite its flag '0'.
        Exec("INSERT INTO TP_MST_DataDictionary (AccountID, DictionaryType, DictionaryValue, DisplayNo, ValueFlag) VALUES " +
            "(@user, 'GMouldScrapReason', 'cracked', 2, '1'), (@user, 'GMouldScrapReason', 'worn', 1, '0'), " +
            "(@user, 'OtherType', 'other type', 0, '1'), (@user + 1, 'GMouldScrapReason', 'other account', 0, '1')");

        Assert.Equal(new[] { "worn", "cracked" },
            Column(CMNModuleLogic.GetTP_MST_DataDictionary(user, DictionaryType.GMouldScrapReason, null), "DictionaryValue"));
        Assert.Equal(new[] { "cracked" },
            Column(CMNModuleLogic.GetTP_MST_DataDictionary(user, DictionaryType.GMouldScrapReason, ValueFlag.Valid), "DictionaryValue"));
    }

    [Fact]
    public void AccountDateComesFromEachCallAndIsParameterLackForAnUnknownAccount()
    {
        // No account row exists yet, so the status is ParameterLack rather than a thrown error.
        Assert.Equal(ServiceResultStatus.ParameterLack, CMNModuleLogic.GetAccountDate(user).Status);

        // The timestamp text must match the DateTime built next, because Result is compared as an
        // object and must box that DateTime.
        Exec("INSERT INTO TP_MST_Account VALUES (@user, '2026-12-01 08:30:00')");
        DateTime date = new DateTime(2026, 12, 1, 8, 30, 0);
        ServiceResultEntity re = CMNModuleLogic.GetAccountDate(user);
        Assert.Equal(ServiceResultStatus.Success, re.Status);
        Assert.Equal(date, re.Result);

        IDBConnection conn = ClsDbFactory.CreateDBConnection(DataBaseType.Oracle, ConnectionString);
        conn.Open();
        // The connection and transaction overloads return the date itself, not a
        // ServiceResultEntity.
        Assert.Equal(date, CMNModuleLogic.GetAccountDate(conn, user));
        conn.Close();
        IDBTransaction tran = ClsDbFactory.CreateDBTransaction(DataBaseType.Oracle, ConnectionString);
        Assert.Equal(date, CMNModuleLogic.GetAccountDate(tran, user));
        tran.Commit();
    }
}
