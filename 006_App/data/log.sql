-- jcz\log.db3: the system log MyLog writes.
CREATE TABLE Log(LogId INTEGER PRIMARY KEY AUTOINCREMENT, Level TEXT, Content TEXT, UserId TEXT, UserName TEXT, Time TEXT);
