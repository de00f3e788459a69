// Prints what each job of CMNModuleLogic gives for one account.
// Arguments: connection string, account id, dictionary type.
using System;
using System.Data;
using Brisalin.LANLEVO.PRD.Basics.BaseResources.Constant;
using Brisalin.LANLEVO.PRD.Basics.DataAccess;
using Brisalin.LANLEVO.PRD.Service.CMNModuleService;
using Brisalin.LANLEVO.PRD.Service.DataModels;
using Brisalin.LANLEVO.PRD.WCF.DataModels;

// Set before any other call, because the factory calls below read the connection string back from
// here.
DataManager.ConnectionString = args[0];
SUserInfo user = new SUserInfo { AccountID = int.Parse(args[1]) };
// Enum.Parse throws when the third argument names no DictionaryType member, and GMouldScrapReason
// is the only member.
DictionaryType dicType = Enum.Parse<DictionaryType>(args[2]);

// Passing null applies no flag filter; ValueFlag.Valid keeps only rows flagged '1'.
Print("Mould types, all", CMNModuleLogic.GetTP_MST_GMouldType(user, null));
Print("Mould types, valid", CMNModuleLogic.GetTP_MST_GMouldType(user, ValueFlag.Valid));
// The factory returns an unopened connection, so Open must run before the status queries.
IDBConnection conn = ClsDbFactory.CreateDBConnection(DataBaseType.Oracle, DataManager.ConnectionString);
conn.Open();
Print("Mould statuses, all", CMNModuleLogic.GetTP_SYS_GMouldStatus(conn));
Print("Mould statuses, line-used", CMNModuleLogic.GetTP_SYS_GMouldStatus(conn, true));
Print(dicType + ", all", CMNModuleLogic.GetTP_MST_DataDictionary(user, dicType, null));
Print(dicType + ", valid", CMNModuleLogic.GetTP_MST_DataDictionary(user, dicType, ValueFlag.Valid));

ServiceResultEntity re = CMNModuleLogic.GetAccountDate(user);
Console.WriteLine($"GetAccountDate(user): Status {re.Status}, Result {re.Result}");
Console.WriteLine($"GetAccountDate(conn, user): {CMNModuleLogic.GetAccountDate(conn, user)}");
// The transaction form needs no open connection of its own: CreateDBTransaction opens one, and
// Commit closes it.
conn.Close();
IDBTransaction tran = ClsDbFactory.CreateDBTransaction(DataBaseType.Oracle, DataManager.ConnectionString);
Console.WriteLine($"GetAccountDate(tran, user): {CMNModuleLogic.GetAccountDate(tran, user)}");
tran.Commit();

// Writes one line per row with the cells joined by " | "; an empty table prints only the title.
static void Print(string title, DataTable dt)
{
    Console.WriteLine(title + ":");
    foreach (DataRow row in dt.Rows)
    {
        Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
    }
}
