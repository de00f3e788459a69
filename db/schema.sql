-- What CMNModuleLogic reads (PostgreSQL). No seed rows.
CREATE TABLE TP_MST_Account (AccountID int PRIMARY KEY, AccountDate timestamp);

CREATE TABLE TP_MST_GMouldType (GMouldTypeID serial PRIMARY KEY, AccountID int, GMouldTypeCode varchar(50),
    GMouldTypeName varchar(50), CanManyTimes char(1), ValueFlag char(1));

CREATE TABLE TP_SYS_GMouldStatus (GMouldStatusID serial PRIMARY KEY, GMouldStatusName varchar(50), DisplayNo int,
    LineUsedFlag char(1));

CREATE TABLE TP_MST_DataDictionary (DictionaryID serial PRIMARY KEY, AccountID int, DictionaryType varchar(50),
    DictionaryValue varchar(100), DisplayNo int, ValueFlag char(1));

-- The account's date, null for an unknown account.
CREATE FUNCTION FUN_CMN_GetAccountDate(p_AccountID int) RETURNS timestamp LANGUAGE sql STABLE
    AS $$ SELECT AccountDate FROM TP_MST_Account WHERE AccountID = p_AccountID $$;
