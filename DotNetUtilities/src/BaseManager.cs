/*
 * Base class for per-table managers: it reads and deletes rows of CurrentTableName through a
 * lazily created IDbHelper, and writes column registrations into BaseTableColumns. Reads build
 * parameterized SELECT text directly. Deletes and inserts each go through a fresh SQLBuilder, so
 * no statement state carries over between calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DotNet.DbUtilities;
using DotNet.Utilities;

namespace DotNet.Manager
{
    /// <summary>
    /// 业务逻辑类的基类：对当前表的通用读取、删除
    /// </summary>
    public class BaseManager
    {
        private IDbHelper dbHelper;

        /// <summary>
        /// 数据库连接接口，未指定时按配置信息连接
        /// </summary>
        public IDbHelper DbHelper
        {
            get
            {
                // The helper is created on first use from BaseSystemInfo, so the settings must be
                // loaded before this getter runs. Assigning a helper beforehand, as tests do to
                // share one, skips this.
                if (dbHelper == null)
                {
                    dbHelper = new BaseDbHelper();
                }
                return dbHelper;
            }
            set { dbHelper = value; }
        }

        public string CurrentTableName { get; set; }

        public string PrimaryKey { get; set; } = "Id";

        /// <summary>
        /// 主键由数据库自增生成
        /// </summary>
        public bool Identity { get; set; } = false;

        /// <summary>
        /// 插入后返回主键
        /// </summary>
        public bool ReturnId { get; set; } = true;

        public BaseUserInfo UserInfo { get; set; }

        public DataTable Get(string name, object value)
        {
            return GetDT(name, value);
        }

        public DataTable GetDT()
        {
            // An empty names array gives no WHERE clause, so all rows come back.
            return GetDT(new string[0], new object[0]);
        }

        public DataTable GetDT(string name, object value)
        {
            return GetDT(new string[] { name }, new object[] { value });
        }

        public DataTable GetDT(string name1, object value1, string name2, object value2)
        {
            return GetDT(new string[] { name1, name2 }, new object[] { value1, value2 });
        }

        private DataTable GetDT(string[] names, object[] values)
        {
            string sqlQuery = "SELECT * FROM " + CurrentTableName;
            List<DbParameter> dbParameters = new List<DbParameter>();
            for (int i = 0; i < names.Length; i++)
            {
                // Example: names {"Enabled", "FullName"} give "SELECT * FROM T WHERE Enabled =
                // @Enabled AND FullName = @FullName", with one parameter per name.
                sqlQuery += (i == 0 ? " WHERE " : " AND ") + names[i] + " = " + DbHelper.GetParameter(names[i]);
                dbParameters.Add(DbHelper.MakeInParam(names[i], values[i]));
            }
            return DbHelper.Fill(sqlQuery, dbParameters.ToArray());
        }

        /// <summary>
        /// 删除当前表的全部数据
        /// </summary>
        public int Delete()
        {
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginDelete(CurrentTableName);
            // Returns the affected-row count from ExecuteNonQuery.
            return sqlBuilder.EndDelete();
        }

        public int Delete(string name, object value)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginDelete(CurrentTableName);
            // The condition parameter is named @Where plus the field name, for example
            // @WhereFullName.
            sqlBuilder.SetWhere(name, value);
            return sqlBuilder.EndDelete();
        }

        /// <summary>
        /// 在表定义列信息（BaseTableColumns）里登记一个表的一列
        /// </summary>
        public int SetTableColumns(string tableName, string moduleCode, string columnCode, string columnName)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            // FieldId is passed only as the key name for an OUTPUT clause, which this builder
            // never adds because identity and returnId are both false. The insert returns the
            // affected-row count.
            sqlBuilder.BeginInsert(BaseTableColumnsTable.TableName, BaseTableColumnsTable.FieldId);
            sqlBuilder.SetValue(BaseTableColumnsTable.FieldTableCode, tableName);
            sqlBuilder.SetValue(BaseTableColumnsTable.FieldModuleCode, moduleCode);
            sqlBuilder.SetValue(BaseTableColumnsTable.FieldColumnCode, columnCode);
            sqlBuilder.SetValue(BaseTableColumnsTable.FieldColumnName, columnName);
            return sqlBuilder.EndInsert();
        }
    }
}
