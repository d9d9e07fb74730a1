/*
 * SettingsTests checks that the shipped configuration selects MySql and that the static DbHelper
 * runs statements on that database. EntityTests needs no database. It checks that an entity loads
 * from a DataRow, a DataTable and a data reader, and that DBNull turns into null.
 */
using System;
using System.Data;
using CodeBuilder.Business;
using CodeBuilder.Model;
using DotNet.DbUtilities;
using DotNet.Utilities;
using Xunit;

namespace CodeBuilder.Tests
{
    public class SettingsTests : DatabaseTest
    {
        [Fact]
        public void GetSettingPointsTheStaticDbHelperAtMariaDb()
        {
            // This holds only if the configuration file names MySql, since GetSetting ran in the
            // base constructor.
            Assert.Equal(DataBaseType.MySql, BaseSystemInfo.DataBaseType);
            new UserByGUIDManager().Add(new UserByGUIDEntity { UserId = BaseBusinessLogic.NewGuid(), Age = 41 });

            // The page's own statements
            Assert.Equal(-1, DbHelper.ExecuteNonQuery(" SELECT MAX(Age) AS MaxAge FROM UserByGUID"));
            DataTable dataTable = DbHelper.Fill(" SELECT * FROM UserByGUID");
            // The table was emptied first, so the row added above is the only one.
            Assert.Equal(41, dataTable.Rows[0][UserByGUIDTable.FieldAge]);
        }
    }

    public class EntityTests
    {
        private static DataTable MakeTable()
        {
            DataTable dataTable = new DataTable();
            // Adds one object-typed column for each public static field whose name starts with
            // Field, named by that field's value.
            foreach (var field in typeof(UserByIntTable).GetFields())
            {
                if (field.Name.StartsWith("Field"))
                {
                    dataTable.Columns.Add((string)field.GetValue(null), typeof(object));
                }
            }
            DataRow dataRow = dataTable.NewRow();
            foreach (DataColumn column in dataTable.Columns)
            {
                // Every column starts as DBNull, so the columns not set below stand for database
                // nulls.
                dataRow[column] = DBNull.Value;
            }
            // A long key and, below, a decimal salary check that loading converts them to the
            // entity's own types.
            dataRow[UserByIntTable.FieldUserId] = 7L;
            dataRow[UserByIntTable.FieldFullName] = "王小明";
            dataRow[UserByIntTable.FieldSalary] = 15000.5m;
            dataRow[UserByIntTable.FieldBirthday] = new DateTime(1978, 5, 19);
            dataRow[UserByIntTable.FieldPhoto] = new byte[] { 1, 2, 3 };
            dataTable.Rows.Add(dataRow);
            return dataTable;
        }

        private static void AssertLoaded(UserByIntEntity entity)
        {
            Assert.Equal(7, entity.UserId);
            Assert.Equal("王小明", entity.FullName);
            Assert.Equal(15000.5, entity.Salary);
            Assert.Equal(new DateTime(1978, 5, 19), entity.Birthday);
            Assert.Equal(new byte[] { 1, 2, 3 }, entity.Photo);
            // database nulls
            Assert.Null(entity.Age);
            Assert.Null(entity.Description);
            Assert.Null(entity.CreateDate);
        }

        [Fact]
        public void GetFromLoadsARowFromEachSource()
        {
            DataTable dataTable = MakeTable();
            AssertLoaded(new UserByIntEntity(dataTable.Rows[0]));
            AssertLoaded(new UserByIntEntity(dataTable));
            using (DataTableReader dataReader = dataTable.CreateDataReader())
            {
                dataReader.Read();
                // Read moves the reader onto the only row before the entity loads from it.
                AssertLoaded(new UserByIntEntity(dataReader));
            }
        }

        [Fact]
        public void NullOrEmptyTableLeavesTheDefaults()
        {
            // Clone copies the columns but none of the rows.
            DataTable empty = MakeTable().Clone();
            // GetFrom on a table with no rows returns null.
            Assert.Null(new UserByGUIDEntity().GetFrom(empty));
            foreach (UserByGUIDEntity entity in new[] { new UserByGUIDEntity((DataTable)null), new UserByGUIDEntity(empty) })
            {
                Assert.Null(entity.UserId);
                Assert.Equal(0, entity.Age);
                Assert.Equal(0, entity.Salary);
            }
        }
    }
}
