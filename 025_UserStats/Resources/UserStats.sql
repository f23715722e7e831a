-- The empty usage database (version One) that User.Stats writes when it has neither a working database nor a
-- backup; embedded as UserStats.mdb. Access/Jet doesn't run here, so it is an SQLite file (see
-- Cake.ConnectionFactory.Access): sqlite3 UserStats.mdb < UserStats.sql
-- The SYSTEM row is VERSION_KEY = 1, both ciphered with UTILS.SHARED.CipherString.
CREATE TABLE [SYSTEM] ([ID] INTEGER PRIMARY KEY, [KEY] TEXT, [VALUE] TEXT);
CREATE TABLE [COMPANY] ([ID] INTEGER PRIMARY KEY, [CODE] TEXT, [NAME] TEXT);
CREATE TABLE [USER] ([ID] INTEGER PRIMARY KEY, [CODE] TEXT, [USERNAME] TEXT, [COMPANY] INTEGER);
CREATE TABLE [YEAR] ([ID] INTEGER PRIMARY KEY, [YEAR] INTEGER);
CREATE TABLE [MONTH] ([ID] INTEGER PRIMARY KEY, [YEAR_ID] INTEGER, [MONTH] INTEGER);
CREATE TABLE [LOGIN] ([ID] INTEGER PRIMARY KEY, [USER] INTEGER, [MONTH] INTEGER, [COUNT] INTEGER, [FIRSTMONTHLYLOGIN] DATETIME, [LASTMONTHLYLOGIN] DATETIME);
INSERT INTO [SYSTEM] ([KEY], [VALUE]) VALUES ('l97FGgsUpOC9BzjunHN7rw==', 'JnrzjfUDli/a8LANgKKoVA==');
