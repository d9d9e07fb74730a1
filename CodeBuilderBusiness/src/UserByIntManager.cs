/*
 * Provides data access for one user table keyed by an int UserId, using the DbHelper, UserInfo,
 * Identity, ReturnId, PrimaryKey and CurrentTableName state in BaseManager. The constructors set
 * the table name, primary key, helper and user. Add and Update route through AddEntity and
 * UpdateEntity, which fill a SQLBuilder with the shared columns from SetEntity plus key and audit
 * columns. SetTableColumns rewrites the caption rows kept for this table in BaseTableColumnsTable.
 * Identity set through Add stays on the manager for later inserts.
 */
namespace CodeBuilder.Business
{
    using DotNet.Manager;
    using DotNet.Utilities;
    using Model;
    using System;
    using System.Data.Common;

    /// <summary>
    ///		业务逻辑类UserByIntManager
    /// </summary>	
    public class UserByIntManager : BaseManager, IBaseManager
	{
		#region 构造函数
        /// <summary>
        /// 当前表名
        /// </summary>
        public UserByIntManager()
		{
            // Only this constructor sets the default table name and PrimaryKey. The constructors
            // chaining through this() inherit both.
            CurrentTableName = UserByIntTable.TableName;
			// 主键赋值
			PrimaryKey = "UserId";
		}

        /// <summary>
		/// 当前表名
        /// </summary>
		public UserByIntManager(string tableName)
        {
            // Does not chain to the parameterless constructor, so neither the default table name
            // nor PrimaryKey is set here.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 指定数据库连接接口
        /// </summary>
        /// <param name="dbHelper">数据库连接接口</param>
        public UserByIntManager(DotNet.DbUtilities.IDbHelper dbHelper)
			: this()
		{
			// this() has already set the table name and PrimaryKey when the helper is assigned.
			base.DbHelper = dbHelper;
		}

        /// <summary>
        /// 指定用戶
        /// </summary>
        /// <param name="userInfo">用户</param>
        public UserByIntManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}
        /// <summary>
        /// 指定数据库连接接口、用戶
        /// </summary>
        /// <param name="dbHelper">数据库连接接口</param>
        /// <param name="userInfo">用户</param>
        public UserByIntManager(DotNet.DbUtilities.IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chaining through this(dbHelper) sets the defaults and the helper before the user,
            // whose Id and Realname fill the audit columns.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 指定数据库连接接口、用戶
		/// 当前表名
        /// </summary>
        /// <param name="dbHelper">数据库连接接口</param>
        /// <param name="userInfo">用户</param>
		/// <param name="tableName">当前表名</param>
        public UserByIntManager(DotNet.DbUtilities.IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs last, so the given name replaces the default one.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 带自动传参数的增加
        /// </summary>
        /// <param name="userByIntEntity">数据实体</param>
		/// <returns>返回主键</returns>
		public string Add(UserByIntEntity userByIntEntity)
        {
            return AddEntity(userByIntEntity);
        }
		
		/// <summary>
        /// 带自动传参数的增加
        /// </summary>
        /// <param name="userByIntEntity">数据实体</param>
		/// <param name="identity">手动设置是否启用自增标识列信息模式插入数据:true启用，false不启用</param>
		/// <returns>返回主键</returns>
		public string Add(UserByIntEntity userByIntEntity, bool identity)
		{
			// Stores the flag on the manager before inserting, so later Add calls on this instance
			// use it too.
			Identity = identity;
			return AddEntity(userByIntEntity);
		}

        /// <summary>
        /// 带自动传参数的修改
        /// </summary>
        /// <param name="userByIntEntity">数据实体</param>
		/// <returns></returns>
        public int Update(UserByIntEntity userByIntEntity)
        {
            return UpdateEntity(userByIntEntity);
        }

        /// <summary>
        /// 依据主键返回相应的数据实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>数据实体</returns>
        public UserByIntEntity GetEntity(int id)
        {
            // Looks the row up by the int UserId through the base Get and wraps the result in a
            // new entity.
            return new UserByIntEntity(Get(UserByIntTable.FieldUserId, id));
        }

        /// <summary>
        /// 增加操作
        /// </summary>
        /// <param name="userByIntEntity">数据实体</param>
        /// <returns>返回实体主键</returns>
        public string AddEntity(UserByIntEntity userByIntEntity)
        {
            // The result stays empty unless the SQL Server identity path below fills it. The
            // entity's own UserId is not returned.
            string result = string.Empty;
            // Identity and ReturnId given here control what the builder does with the key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, UserByIntTable.FieldUserId);
            // Without Identity, the entity's int UserId is written explicitly.
            if (!Identity)
            {
                sqlBuilder.SetValue(UserByIntTable.FieldUserId, userByIntEntity.UserId);
            }
            else
            {
                if ((!ReturnId) && (DbHelper.CurrentDataBaseType == DataBaseType.Oracle))
                {
                    // Oracle without ReturnId draws the key from a sequence named after the
                    // upper-cased table. For example, table UserByInt uses SEQ_USERBYINT.NEXTVAL.
                    sqlBuilder.SetFormula(UserByIntTable.FieldUserId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                else
                {
                    // On Oracle with ReturnId the entity's UserId is written. Other databases with
                    // Identity set no key here.
                    if (Identity && DbHelper.CurrentDataBaseType == DataBaseType.Oracle)
                    {
                        sqlBuilder.SetValue(UserByIntTable.FieldUserId, userByIntEntity.UserId);
                    }
                }
            }
            SetEntity(sqlBuilder, userByIntEntity);
            // The creator columns are filled only when a user is known. CreateDate is set from the
            // database clock either way.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(UserByIntTable.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(UserByIntTable.FieldCreateUserRealname, UserInfo.Realname);
            }
			sqlBuilder.SetDBNow(UserByIntTable.FieldCreateDate);
			// Insert also fills the modify columns, so a new row starts with matching creator and
			// modifier.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(UserByIntTable.FieldModifyUserId, UserInfo.Id);
				sqlBuilder.SetValue(UserByIntTable.FieldModifyUserRealname, UserInfo.Realname);
			}
			sqlBuilder.SetDBNow(UserByIntTable.FieldModifyDate);
			// With Identity on SQL Server, the result is EndInsert's value as a string. For
			// example, with Identity false the insert still writes the given key, but "" is
			// returned.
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
        /// <param name="userByIntEntity">数据实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(UserByIntEntity userByIntEntity)
        {
            // Built without Identity or ReturnId, since an update never produces a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // The create columns are not touched, so the original creator and creation date stay.
            SetEntity(sqlBuilder, userByIntEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(UserByIntTable.FieldModifyUserId, UserInfo.Id);
                sqlBuilder.SetValue(UserByIntTable.FieldModifyUserRealname, UserInfo.Realname);
            }
            sqlBuilder.SetDBNow(UserByIntTable.FieldModifyDate);
            // Only the row with the entity's UserId is updated, and EndUpdate's affected-row count
            // is returned.
            sqlBuilder.SetWhere(UserByIntTable.FieldUserId, userByIntEntity.UserId);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置数据库操作参数公共方法
        /// </summary>
        /// <param name="sqlBuilder">生成Sql语句帮助类</param>
        /// <param name="userByIntEntity">数据实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, UserByIntEntity userByIntEntity)
        {
			// Writes the ten business and flag columns shared by insert and update. Key and audit
			// columns are set by the callers.
			sqlBuilder.SetValue(UserByIntTable.FieldFullName, userByIntEntity.FullName);
			sqlBuilder.SetValue(UserByIntTable.FieldSalary, userByIntEntity.Salary);
			sqlBuilder.SetValue(UserByIntTable.FieldAge, userByIntEntity.Age);
			sqlBuilder.SetValue(UserByIntTable.FieldBirthday, userByIntEntity.Birthday);
			sqlBuilder.SetValue(UserByIntTable.FieldPhoto, userByIntEntity.Photo);
			sqlBuilder.SetValue(UserByIntTable.FieldAllowEdit, userByIntEntity.AllowEdit);
			sqlBuilder.SetValue(UserByIntTable.FieldAllowDelete, userByIntEntity.AllowDelete);
			sqlBuilder.SetValue(UserByIntTable.FieldEnabled, userByIntEntity.Enabled);
			sqlBuilder.SetValue(UserByIntTable.FieldDeleteMark, userByIntEntity.DeleteMark);
			sqlBuilder.SetValue(UserByIntTable.FieldDescription, userByIntEntity.Description);
        }

        /// <summary>
        /// 依据主键删除一条数据
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
		{
			// Delegates to the base Delete with the UserId column and returns its count.
			return Delete(UserByIntTable.FieldUserId, id);
		}

        /// <summary>
        /// 通用SaaS设置基本表定义列信息
        /// </summary>
        public int SetTableColumns()
        {
            // Adds the rows removed by the delete to the values returned by each of the 17 column
            // calls.
            int result = 0;
			// 清空表定义
			string tableName = CurrentTableName;
            // The module code is fixed, while the table name follows CurrentTableName, including a
            // custom name given to a constructor.
            string moduleCode = "UserByInt";
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginDelete(BaseTableColumnsTable.TableName);
            // The delete filters on CurrentTableName, the same table name the columns are written under.
            sqlBuilder.SetWhere(BaseTableColumnsTable.FieldTableCode, tableName);
            // Clearing first means rows from an earlier run for this table are gone before the
            // columns are written again.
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
