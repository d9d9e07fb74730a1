/*
 * Integration tests of the generated managers against the configured database. Each test starts
 * from the user tables emptied by the DatabaseTest base constructor, so row counts and the first
 * row are predictable. Tests run one at a time because they all share those tables and the static
 * settings.
 */
using System;
using System.Data;
using CodeBuilder.Business;
using CodeBuilder.Model;
using DotNet.DbUtilities;
using DotNet.Manager;
using DotNet.Utilities;
using Xunit;

namespace CodeBuilder.Tests
{
    public class ManagerTests : DatabaseTest
    {
        /// <summary>
        /// Fixed bytes that are compared after a read to check that a binary column round-trips
        /// unchanged.
        /// </summary>
        private static readonly byte[] Photo = { 0xFF, 0xD8, 0x00, 0x01 };

        /// <summary>
        /// Adds a row keyed by a new client-side GUID, with a fixed birthday and photo, and returns
        /// the key that Add gives back.
        /// </summary>
        private static string AddGuid(string fullName, int age, int enabled = 1, string description = null)
        {
            return new UserByGUIDManager().Add(new UserByGUIDEntity
            {
                UserId = BaseBusinessLogic.NewGuid(), FullName = fullName, Age = age, Enabled = enabled,
                Description = description, Birthday = new DateTime(1978, 5, 19), Photo = Photo
            });
        }

        [Fact]
        public void AddWithClientGuidStoresTheRow()
        {
            string userId = AddGuid("王小明", 33);

            UserByGUIDEntity entity = new UserByGUIDManager().GetEntity(userId);
            Assert.Equal(userId, entity.UserId);
            Assert.Equal("王小明", entity.FullName);
            Assert.Equal(new DateTime(1978, 5, 19), entity.Birthday);
            Assert.Equal(Photo, entity.Photo);
            // The dates are filled in although the entity set none. The creator id stays null
            // because this manager has no UserInfo.
            Assert.NotNull(entity.CreateDate);
            Assert.NotNull(entity.ModifyDate);
            Assert.Null(entity.CreateUserId);
        }

        [Fact]
        public void AddWithIdentityLetsTheDatabaseMakeTheKey()
        {
            UserByIntManager manager = new UserByIntManager();
            // With identity on, Add returns an empty string instead of a key, so the key is read
            // from the only row in the table.
            Assert.Equal(string.Empty, manager.Add(new UserByIntEntity { FullName = "王小明", Photo = Photo, Birthday = new DateTime(1978, 5, 19) }, true));

            int userId = (int)manager.GetDT().Rows[0][UserByIntTable.FieldUserId];
            UserByIntEntity entity = manager.GetEntity(userId);
            Assert.Equal("王小明", entity.FullName);
            Assert.Equal(Photo, entity.Photo);
            Assert.Equal(new DateTime(1978, 5, 19), entity.Birthday);
        }

        [Fact]
        public void UpdateWritesTheRowWithThatKey()
        {
            UserByGUIDManager manager = new UserByGUIDManager();
            UserByGUIDEntity entity = manager.GetEntity(AddGuid("王小明", 33));
            entity.FullName = "xiaoming";
            Assert.Equal(1, manager.UpdateEntity(entity));
            Assert.Equal("xiaoming", manager.GetEntity(entity.UserId).FullName);

            // A fresh GUID matches no row, so Update reports 0 rows.
            entity.UserId = BaseBusinessLogic.NewGuid();
            Assert.Equal(0, manager.Update(entity));
        }

        [Fact]
        public void GetDTFiltersOnOneOrTwoFields()
        {
            AddGuid("xiaoming", 33);
            AddGuid("xiaoming", 34, 0);
            AddGuid("王小明", 35, 0);
            UserByGUIDManager manager = new UserByGUIDManager();

            Assert.Equal(3, manager.GetDT().Rows.Count);
            Assert.Equal(2, manager.GetDT(UserByGUIDTable.FieldFullName, "xiaoming").Rows.Count);
            // Enabled is compared as the string "0". Only the age-34 row has both that value and
            // the name.
            Assert.Equal(1, manager.GetDT(UserByGUIDTable.FieldEnabled, "0", UserByGUIDTable.FieldFullName, "xiaoming").Rows.Count);
        }

        [Fact]
        public void SearchFindsEnabledRowsByAgeDescending()
        {
            AddGuid("xiaoming", 20);
            AddGuid("王小明", 40, 1, "also xiaoming");
            AddGuid("xiaoming", 50, 0);
            AddGuid("李四", 60);
            UserByGUIDManager manager = new UserByGUIDManager();

            // The test expects the surrounding spaces to be ignored and the description to be
            // searched. The enabled rows aged 20 and 40 match, the disabled age-50 row does not,
            // and the age-40 row comes first.
            DataTable dataTable = manager.Search(" xiaoming ");
            Assert.Equal(2, dataTable.Rows.Count);
            Assert.Equal(40, dataTable.Rows[0][UserByGUIDTable.FieldAge]);
            // An empty search is expected to return all four rows, including the disabled one.
            Assert.Equal(4, manager.Search("").Rows.Count);
        }

        [Fact]
        public void DeleteReturnsTheRowsDeleted()
        {
            string userId = AddGuid("xiaoming", 1);
            AddGuid("xiaoming", 2);
            AddGuid("王小明", 3);
            AddGuid("王小明", 4);
            UserByGUIDManager manager = new UserByGUIDManager();

            Assert.Equal(1, manager.Delete(userId));
            // Only one row with that name is left, because the other was deleted by key above.
            Assert.Equal(1, manager.Delete(UserByGUIDTable.FieldFullName, "xiaoming"));
            // The two remaining rows, which have the other name, are deleted here.
            Assert.Equal(2, manager.Delete());
            Assert.Equal(0, manager.GetDT().Rows.Count);
        }

        [Fact]
        public void SetTableColumnsRegistersEveryColumn()
        {
            UserByIntManager manager = new UserByIntManager();
            manager.SetTableColumns();
            // the 17 rows of the first call are cleared and added in
            Assert.Equal(34, manager.SetTableColumns());
            manager.CurrentTableName = BaseTableColumnsTable.TableName;
            // After two calls the table holds 17 rows for this table code, not 34.
            Assert.Equal(17, manager.GetDT(BaseTableColumnsTable.FieldTableCode, UserByIntTable.TableName).Rows.Count);
            DataTable dataTable = manager.GetDT(BaseTableColumnsTable.FieldTableCode, UserByIntTable.TableName,
                BaseTableColumnsTable.FieldColumnCode, "Photo");
            Assert.Equal("照片", dataTable.Rows[0][BaseTableColumnsTable.FieldColumnName]);
            Assert.Equal("UserByInt", dataTable.Rows[0][BaseTableColumnsTable.FieldModuleCode]);

            // a manager on another table clears and registers that table's rows alone
            for (int i = 0; i < 2; i++)
            {
                // Each copy table is registered twice, and the counts below show that the second
                // call replaced the first.
                new UserByIntManager("UserByIntCopy").SetTableColumns();
                new UserByGUIDManager("UserByGUIDCopy").SetTableColumns();
            }
            Assert.Equal(17, manager.GetDT(BaseTableColumnsTable.FieldTableCode, "UserByIntCopy").Rows.Count);
            Assert.Equal(17, manager.GetDT(BaseTableColumnsTable.FieldTableCode, "UserByGUIDCopy").Rows.Count);
            // Registering the copies leaves the original table's 17 rows untouched.
            Assert.Equal(17, manager.GetDT(BaseTableColumnsTable.FieldTableCode, UserByIntTable.TableName).Rows.Count);
        }

        [Fact]
        public void PresetGuidTurnsIdentityOffAndIsTheKeyReturned()
        {
            UserByGUIDManager manager = new UserByGUIDManager();
            string userId = BaseBusinessLogic.NewGuid();
            // A preset key makes Add return that key and leaves Identity false, even with true
            // passed to Add.
            Assert.Equal(userId, manager.Add(new UserByGUIDEntity { UserId = userId }, true));
            Assert.False(manager.Identity);
            Assert.Equal(userId, manager.GetEntity(userId).UserId);
        }

        [Fact]
        public void UserInfoStampsCreatorOnAddAndOnlyModifierOnUpdate()
        {
            // Both managers share one helper, and each has its own operator.
            IDbHelper dbHelper = new BaseDbHelper(BaseSystemInfo.DataBaseType, BaseSystemInfo.DbConnection);
            UserByGUIDManager creator = new UserByGUIDManager(dbHelper, new BaseUserInfo { Id = "1", Realname = "王小明" });
            UserByGUIDManager modifier = new UserByGUIDManager(dbHelper, new BaseUserInfo { Id = "2", Realname = "李四" });
            string userId = creator.Add(new UserByGUIDEntity { UserId = BaseBusinessLogic.NewGuid() });

            UserByGUIDEntity entity = creator.GetEntity(userId);
            Assert.Equal(new[] { "1", "王小明", "1", "王小明" },
                new[] { entity.CreateUserId, entity.CreateUserRealname, entity.ModifyUserId, entity.ModifyUserRealname });
            modifier.UpdateEntity(entity);
            entity = creator.GetEntity(userId);
            // Update replaces only the modifier pair; the creator pair written by Add stays.
            Assert.Equal(new[] { "1", "王小明", "2", "李四" },
                new[] { entity.CreateUserId, entity.CreateUserRealname, entity.ModifyUserId, entity.ModifyUserRealname });
        }
    }
}
