/*
 * Builds one INSERT, UPDATE or DELETE from calls made in order. A Begin method sets the table;
 * SetValue, SetFormula, SetDBNow and SetWhere collect the parts; and an End method joins them and
 * runs the statement through the IDbHelper. fields and values are parallel lists, and dbParameters
 * gathers every parameter from both assignments and conditions. Nothing clears these lists, so
 * each statement needs a new builder.
 */
using System.Collections.Generic;
using System.Data.Common;
using DotNet.DbUtilities;
using DotNet.Utilities;

namespace DotNet.Manager
{
    /// <summary>
    /// 生成并执行 INSERT、UPDATE、DELETE 语句，值都作为参数传入
    /// </summary>
    public class SQLBuilder
    {
        private readonly IDbHelper dbHelper;
        /// <summary>
        /// Read only by EndInsert, together with returnId, to decide whether to return the new key.
        /// </summary>
        private readonly bool identity;
        private readonly bool returnId;
        private string tableName;
        private string keyField;
        private readonly List<string> fields = new List<string>();
        private readonly List<string> values = new List<string>();
        private readonly List<string> wheres = new List<string>();
        private readonly List<DbParameter> dbParameters = new List<DbParameter>();

        public SQLBuilder(IDbHelper dbHelper)
            : this(dbHelper, false, false)
        {
        }

        /// <summary>
        /// identity：主键由数据库自增生成；returnId：插入后返回该主键
        /// </summary>
        public SQLBuilder(IDbHelper dbHelper, bool identity, bool returnId)
        {
            this.dbHelper = dbHelper;
            this.identity = identity;
            this.returnId = returnId;
        }

        public void BeginInsert(string tableName, string keyField)
        {
            this.tableName = tableName;
            this.keyField = keyField;
        }

        public void BeginUpdate(string tableName)
        {
            this.tableName = tableName;
        }

        public void BeginDelete(string tableName)
        {
            this.tableName = tableName;
        }

        public void SetValue(string targetField, object targetValue)
        {
            // Example: field Age puts the text @Age into values and adds a parameter @Age that
            // carries the value.
            SetFormula(targetField, dbHelper.GetParameter(targetField));
            dbParameters.Add(dbHelper.MakeInParam(targetField, targetValue));
        }

        /// <summary>
        /// 字段取 SQL 表达式，原样写入语句
        /// </summary>
        public void SetFormula(string targetField, string formula)
        {
            // The formula is not parameterized, so it reaches the SQL as written, for example
            // GETDATE().
            fields.Add(targetField);
            values.Add(formula);
        }

        /// <summary>
        /// 字段取数据库服务器的当前时间
        /// </summary>
        public void SetDBNow(string targetField)
        {
            switch (dbHelper.CurrentDataBaseType)
            {
                case DataBaseType.SqlServer:
                    SetFormula(targetField, "GETDATE()");
                    break;
                case DataBaseType.Oracle:
                    SetFormula(targetField, "SYSDATE");
                    break;
                // MySql, the only remaining value, takes NOW().
                default:
                    SetFormula(targetField, "NOW()");
                    break;
            }
        }

        public void SetWhere(string targetField, object targetValue)
        {
            // 条件参数另起名字，免得与同名字段的赋值参数冲突
            wheres.Add(targetField + " = " + dbHelper.GetParameter("Where" + targetField));
            dbParameters.Add(dbHelper.MakeInParam("Where" + targetField, targetValue));
        }

        /// <summary>
        /// SqlServer 自增主键并要求返回时，返回新主键；否则返回影响行数
        /// </summary>
        public int EndInsert()
        {
            // OUTPUT INSERTED is SQL Server syntax, so the key is returned only there. On other
            // databases the method returns the affected-row count.
            bool returnKey = identity && returnId && dbHelper.CurrentDataBaseType == DataBaseType.SqlServer;
            // Example: fields {Name, CreateDate} with values {@Name, GETDATE()} and key Id give
            // "INSERT INTO T (Name, CreateDate) OUTPUT INSERTED.Id VALUES (@Name, GETDATE())".
            string sqlQuery = "INSERT INTO " + tableName + " (" + string.Join(", ", fields) + ")"
                + (returnKey ? " OUTPUT INSERTED." + keyField : string.Empty)
                + " VALUES (" + string.Join(", ", values) + ")";
            if (returnKey)
            {
                // The key comes back as a single scalar and is converted to int, so this path
                // needs a key that converts to int.
                return System.Convert.ToInt32(dbHelper.ExecuteScalar(sqlQuery, dbParameters.ToArray()));
            }
            return Execute(sqlQuery);
        }

        public int EndUpdate()
        {
            List<string> sets = new List<string>();
            for (int i = 0; i < fields.Count; i++)
            {
                // Each field pairs with the value at the same index, for example "Name = @Name".
                sets.Add(fields[i] + " = " + values[i]);
            }
            // Without SetWhere there is no WHERE clause, and every row is updated.
            return Execute("UPDATE " + tableName + " SET " + string.Join(", ", sets) + GetWhere());
        }

        public int EndDelete()
        {
            return Execute("DELETE FROM " + tableName + GetWhere());
        }

        private string GetWhere()
        {
            // Conditions are always joined with AND, for example " WHERE Id = @WhereId AND Age =
            // @WhereAge".
            return wheres.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", wheres);
        }

        private int Execute(string sqlQuery)
        {
            return dbHelper.ExecuteNonQuery(sqlQuery, dbParameters.ToArray());
        }
    }
}
