/*
 * Provides data access for one user table keyed by a string UserId, on top of the DbHelper,
 * UserInfo, Identity, ReturnId and CurrentTableName state kept in BaseManager. The constructors
 * set the table name, database helper and current user. Add and Update go through AddEntity and
 * UpdateEntity, which fill a SQLBuilder with the shared columns from SetEntity plus key and audit
 * columns. Search returns a filtered DataTable, and SetTableColumns rewrites the column-caption
 * rows stored for this table in BaseTableColumnsTable. Identity is kept on the manager, so one Add
 * call can change how later inserts on the same instance handle the key.
 */
namespace CodeBuilder.Business
{
    using DotNet.Manager;
    using DotNet.Utilities;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    ///		业务逻辑类UserByGUIDManager
    /// </summary>	
    public class UserByGUIDManager : BaseManager, IBaseManager
	{
		#region 列表
		#region 搜索DataTable Search(string searchValue)
		/// <summary>
		/// Builds a DataTable of rows matching one search text. Whitespace is trimmed before
		/// GetSearchString sees the value. An empty result falls back to GetDT. Otherwise the query
		/// keeps rows with Enabled = 1 whose full name, creator name or description matches,
		/// ordered by Age descending.
		/// </summary>
		public DataTable Search(string searchValue)
		{
			searchValue = searchValue.Trim();
			searchValue = BaseBusinessLogic.GetSearchString(searchValue);
			if (string.IsNullOrEmpty(searchValue))
			{
				// 返回所有数据
				return GetDT();
			}
			// The select lists the key, name, salary, age, birthday, description, flag and audit
			// columns, so Photo, AllowEdit and AllowDelete do not appear in the result. The
			// Enabled = 1 filter applies only on this path, not to the GetDT fallback above.
			string strSql = " SELECT "
            + UserByGUIDTable.FieldUserId
            + "        ," + UserByGUIDTable.FieldFullName
            + "        ," + UserByGUIDTable.FieldSalary
            + "        ," + UserByGUIDTable.FieldAge
            + "        ," + UserByGUIDTable.FieldBirthday
            + "        ," + UserByGUIDTable.FieldDescription
			+ "        ," + UserByGUIDTable.FieldEnabled
			+ "        ," + UserByGUIDTable.FieldDeleteMark
			+ "        ," + UserByGUIDTable.FieldCreateUserId
			+ "        ," + UserByGUIDTable.FieldCreateUserRealname
			+ "        ," + UserByGUIDTable.FieldCreateDate
			+ "        ," + UserByGUIDTable.FieldModifyUserId
			+ "        ," + UserByGUIDTable.FieldModifyUserRealname
			+ "        ," + UserByGUIDTable.FieldModifyDate
			+ " FROM " + CurrentTableName
			+ " WHERE " + UserByGUIDTable.FieldEnabled + " = 1 "
            ;
			List<DbParameter> dbParameters = new List<DbParameter>();
			if (!string.IsNullOrEmpty(searchValue))
			{
				// Each LIKE gets its own parameter named after its column, and the OR group is
				// wrapped in parentheses so it stays under the Enabled = 1 condition. Without the
				// parentheses, a creator-name or description match would bypass the Enabled
				// filter.
				strSql += " AND (" + UserByGUIDTable.FieldFullName + " LIKE " + DbHelper.GetParameter(UserByGUIDTable.FieldFullName)
                  + " OR " + UserByGUIDTable.FieldCreateUserRealname + " LIKE " + DbHelper.GetParameter(UserByGUIDTable.FieldCreateUserRealname)
                  + " OR " + UserByGUIDTable.FieldDescription + " LIKE " + DbHelper.GetParameter(UserByGUIDTable.FieldDescription)
                  + ")";
				// All three parameters carry the same search text, so a row matches when any one
				// of the three columns matches it. The text is bound as a value, not spliced into
				// the SQL.
				dbParameters.Add(DbHelper.MakeInParam(UserByGUIDTable.FieldFullName, searchValue));
				dbParameters.Add(DbHelper.MakeInParam(UserByGUIDTable.FieldCreateUserRealname, searchValue));
				dbParameters.Add(DbHelper.MakeInParam(UserByGUIDTable.FieldDescription, searchValue));
            }
			// 根据字段排序
			strSql += " ORDER BY " + UserByGUIDTable.FieldAge + " DESC ";
			// Runs the assembled query with the collected parameters and returns the filled table.
			return DbHelper.Fill(strSql, dbParameters.ToArray());
		}
		#endregion
		#endregion
		
		#region 构造函数
        /// <summary>
        /// 当前表名
        /// </summary>
        public UserByGUIDManager()
		{
            // The constructors that chain through this() start from this default table name.
            CurrentTableName = UserByGUIDTable.TableName;
        }

        /// <summary>
		/// 当前表名
        /// </summary>
		public UserByGUIDManager(string tableName)
        {
            // Does not chain to the parameterless constructor, so only the given table name is set
            // here.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 指定数据库连接接口
        /// </summary>
        /// <param name="dbHelper">数据库连接接口</param>
        public UserByGUIDManager(DotNet.DbUtilities.IDbHelper dbHelper)
			: this()
		{
			// this() has already run, so the default table name is in place when the helper is
			// assigned.
			base.DbHelper = dbHelper;
		}

        /// <summary>
        /// 指定用戶
        /// </summary>
        /// <param name="userInfo">用户</param>
        public UserByGUIDManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}
        /// <summary>
        /// 指定数据库连接接口、用戶
        /// </summary>
        /// <param name="dbHelper">数据库连接接口</param>
        /// <param name="userInfo">用户</param>
        public UserByGUIDManager(DotNet.DbUtilities.IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chaining through this(dbHelper) sets the default table name and the helper first.
            // The user assigned here later supplies the create and modify audit values.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 指定数据库连接接口、用戶
		/// 当前表名
        /// </summary>
        /// <param name="dbHelper">数据库连接接口</param>
        /// <param name="userInfo">用户</param>
		/// <param name="tableName">当前表名</param>
        public UserByGUIDManager(DotNet.DbUtilities.IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so the given name replaces the default they
            // set.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 带自动传参数的增加
        /// </summary>
        /// <param name="userByGUIDEntity">数据实体</param>
		/// <returns>返回主键</returns>
		public string Add(UserByGUIDEntity userByGUIDEntity)
        {
            return AddEntity(userByGUIDEntity);
        }
		
		/// <summary>
        /// 带自动传参数的增加
        /// </summary>
        /// <param name="userByGUIDEntity">数据实体</param>
		/// <param name="identity">手动设置是否启用自增标识列信息模式插入数据:true启用，false不启用</param>
		/// <returns>返回主键</returns>
		public string Add(UserByGUIDEntity userByGUIDEntity, bool identity)
		{
			// Stores the flag on the manager before inserting, so it carries over to later Add
			// calls on this instance. AddEntity still resets it to false when the entity carries a
			// UserId.
			Identity = identity;
			return AddEntity(userByGUIDEntity);
		}

        /// <summary>
        /// 带自动传参数的修改
        /// </summary>
        /// <param name="userByGUIDEntity">数据实体</param>
		/// <returns></returns>
        public int Update(UserByGUIDEntity userByGUIDEntity)
        {
            return UpdateEntity(userByGUIDEntity);
        }

        /// <summary>
        /// 依据主键返回相应的数据实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>数据实体</returns>
        public UserByGUIDEntity GetEntity(string id)
        {
            // Looks the row up by UserId through the base Get and wraps the result in a new
            // entity.
            return new UserByGUIDEntity(Get(UserByGUIDTable.FieldUserId, id));
        }

        /// <summary>
        /// 增加操作
        /// </summary>
        /// <param name="userByGUIDEntity">数据实体</param>
        /// <returns>返回实体主键</returns>
        public string AddEntity(UserByGUIDEntity userByGUIDEntity)
        {
			// The return value is empty by default and becomes the caller's key when one is given.
			string result = string.Empty;
			if (userByGUIDEntity.UserId != null)
			{
				result = userByGUIDEntity.UserId;
			}
			// A supplied key clears Identity, forcing the explicit-key branch below. The change
			// stays on the manager, so later Add(entity) calls also insert with explicit keys
			// until Identity is set again.
			if (userByGUIDEntity.UserId != null)
			{
				Identity = false;
			}
			// The builder receives Identity and ReturnId when it is created, and the key handling
			// below follows the same two flags.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, UserByGUIDTable.FieldUserId);
            // Without Identity, the entity's UserId is written as given.
            if (!Identity)
            {
                sqlBuilder.SetValue(UserByGUIDTable.FieldUserId, userByGUIDEntity.UserId);
            }
            else
            {
                // Oracle without ReturnId takes the key from a sequence named after the
                // upper-cased table. For example, table UserByGUID uses SEQ_USERBYGUID.NEXTVAL.
                if ((!ReturnId) && (DbHelper.CurrentDataBaseType == DataBaseType.Oracle))
                {
                    sqlBuilder.SetFormula(UserByGUIDTable.FieldUserId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                else
                {
                    // On Oracle with ReturnId the entity's UserId is written. On other databases
                    // with Identity, no key column is set here.
                    if (Identity && DbHelper.CurrentDataBaseType == DataBaseType.Oracle)
                    {
                        sqlBuilder.SetValue(UserByGUIDTable.FieldUserId, userByGUIDEntity.UserId);
                    }
                }
            }
            SetEntity(sqlBuilder, userByGUIDEntity);
            // The creator columns are filled only when a user is known. CreateDate comes from the
            // database clock in either case.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(UserByGUIDTable.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(UserByGUIDTable.FieldCreateUserRealname, UserInfo.Realname);
            }
			sqlBuilder.SetDBNow(UserByGUIDTable.FieldCreateDate);
			// Insert also fills the modify columns, so a new row starts with the same user in both
			// audit pairs and both dates from the database clock.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(UserByGUIDTable.FieldModifyUserId, UserInfo.Id);
				sqlBuilder.SetValue(UserByGUIDTable.FieldModifyUserRealname, UserInfo.Realname);
			}
			sqlBuilder.SetDBNow(UserByGUIDTable.FieldModifyDate);
			// Only SQL Server with Identity returns EndInsert's value as a string. Every other
			// case returns the supplied UserId, or empty when none was given. For example, UserId
			// "A1" clears Identity, writes "A1" and returns "A1".
			if (DbHelper.CurrentDataBaseType == DataBaseType.SqlServer && Identity)
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 修改操作
        /// </summary>
        /// <param name="userByGUIDEntity">数据实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(UserByGUIDEntity userByGUIDEntity)
        {
            // Built without Identity or ReturnId, since an update never produces a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // The create columns are not touched, so an update keeps the original creator and
            // creation date.
            SetEntity(sqlBuilder, userByGUIDEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(UserByGUIDTable.FieldModifyUserId, UserInfo.Id);
                sqlBuilder.SetValue(UserByGUIDTable.FieldModifyUserRealname, UserInfo.Realname);
            }
            sqlBuilder.SetDBNow(UserByGUIDTable.FieldModifyDate);
            // Limits the update to the row whose UserId equals the entity's key. The affected-row
            // count from EndUpdate is returned.
            sqlBuilder.SetWhere(UserByGUIDTable.FieldUserId, userByGUIDEntity.UserId);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置数据库操作参数公共方法
        /// </summary>
        /// <param name="sqlBuilder">生成Sql语句帮助类</param>
        /// <param name="userByGUIDEntity">数据实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, UserByGUIDEntity userByGUIDEntity)
        {
			// Writes the ten business and flag columns used by both insert and update. Key and
			// audit columns are left to the callers, so each can set them its own way.
			sqlBuilder.SetValue(UserByGUIDTable.FieldFullName, userByGUIDEntity.FullName);
			sqlBuilder.SetValue(UserByGUIDTable.FieldSalary, userByGUIDEntity.Salary);
			sqlBuilder.SetValue(UserByGUIDTable.FieldAge, userByGUIDEntity.Age);
			sqlBuilder.SetValue(UserByGUIDTable.FieldBirthday, userByGUIDEntity.Birthday);
			sqlBuilder.SetValue(UserByGUIDTable.FieldPhoto, userByGUIDEntity.Photo);
			sqlBuilder.SetValue(UserByGUIDTable.FieldAllowEdit, userByGUIDEntity.AllowEdit);
			sqlBuilder.SetValue(UserByGUIDTable.FieldAllowDelete, userByGUIDEntity.AllowDelete);
			sqlBuilder.SetValue(UserByGUIDTable.FieldEnabled, userByGUIDEntity.Enabled);
			sqlBuilder.SetValue(UserByGUIDTable.FieldDeleteMark, userByGUIDEntity.DeleteMark);
			sqlBuilder.SetValue(UserByGUIDTable.FieldDescription, userByGUIDEntity.Description);
        }

        /// <summary>
        /// 依据主键删除一条数据
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
		{
			// Delegates to the base Delete with the UserId column and returns its count.
			return Delete(UserByGUIDTable.FieldUserId, id);
		}

        /// <summary>
        /// 通用SaaS设置基本表定义列信息
        /// </summary>
        public int SetTableColumns()
        {
            // Sums the rows removed by the delete with the values returned by each of the 17
            // column calls.
            int result = 0;
			// 清空表定义
			string tableName = CurrentTableName;
            // The module code is fixed, while the table name follows CurrentTableName. A manager
            // built with a custom name therefore writes its rows under that name with this same
            // module code.
            string moduleCode = "UserByGUID";
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginDelete(BaseTableColumnsTable.TableName);
            // Clears the rows of CurrentTableName, the same table name the columns are written under.
            sqlBuilder.SetWhere(BaseTableColumnsTable.FieldTableCode, tableName);
            // The delete runs before the writes, so rows left from an earlier run for this table
            // are removed before the columns are written again.
            result += sqlBuilder.EndDelete();
			// 表属性
			result += SetTableColumns(tableName, moduleCode, "UserId", "主键");
			result += SetTableColumns(tableName, moduleCode, "FullName", "姓名");
			result += SetTableColumns(tableName, moduleCode, "Salary", "薪资");
			result += SetTableColumns(tableName, moduleCode, "Age", "年龄");
			result += SetTableColumns(tableName, moduleCode, "Birthday", "生日");
			result += SetTableColumns(tableName, moduleCode, "Photo", "照片");
			result += SetTableColumns(tableName, moduleCode, "AllowEdit", "允许编辑");
			result += SetTableColumns(tableName, moduleCode, "AllowDelete", "允许删除");
			result += SetTableColumns(tableName, moduleCode, "Enabled", "有效");
			result += SetTableColumns(tableName, moduleCode, "DeleteMark", "删除标志");
			result += SetTableColumns(tableName, moduleCode, "Description", "备注");
			result += SetTableColumns(tableName, moduleCode, "CreateDate", "创建日期");
			result += SetTableColumns(tableName, moduleCode, "CreateUserId", "创建用户主键");
			result += SetTableColumns(tableName, moduleCode, "CreateUserRealname", "创建用户");
			result += SetTableColumns(tableName, moduleCode, "ModifyDate", "修改日期");
			result += SetTableColumns(tableName, moduleCode, "ModifyUserId", "修改用户主键");
			result += SetTableColumns(tableName, moduleCode, "ModifyUserRealname", "修改用户");
			
            return result;
        }
		#endregion
	}
}
