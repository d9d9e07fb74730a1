-- MariaDB schema (standing in for SQL Server, the code's own target)
CREATE TABLE IF NOT EXISTS UserByGUID (
  UserId VARCHAR(50) NOT NULL PRIMARY KEY,
  FullName VARCHAR(50), Salary DOUBLE, Age INT, Birthday DATETIME, Photo LONGBLOB,
  AllowEdit INT, AllowDelete INT, Enabled INT, DeleteMark INT, Description VARCHAR(200),
  CreateDate DATETIME, CreateUserId VARCHAR(50), CreateUserRealname VARCHAR(50),
  ModifyDate DATETIME, ModifyUserId VARCHAR(50), ModifyUserRealname VARCHAR(50)
);
CREATE TABLE IF NOT EXISTS UserByInt (
  UserId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FullName VARCHAR(50), Salary DOUBLE, Age INT, Birthday DATETIME, Photo LONGBLOB,
  AllowEdit INT, AllowDelete INT, Enabled INT, DeleteMark INT, Description VARCHAR(200),
  CreateDate DATETIME, CreateUserId VARCHAR(50), CreateUserRealname VARCHAR(50),
  ModifyDate DATETIME, ModifyUserId VARCHAR(50), ModifyUserRealname VARCHAR(50)
);
CREATE TABLE IF NOT EXISTS BaseTableColumns (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TableCode VARCHAR(50), ModuleCode VARCHAR(50), ColumnCode VARCHAR(50), ColumnName VARCHAR(50)
);
