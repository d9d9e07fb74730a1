/*
 * Contract shared by BaseManager and SQLBuilder. Both write GetParameter(name) into the SQL text
 * and pass MakeInParam(name, value), so an implementation must give the parameter the same name
 * that GetParameter returns.
 */
using System.Data;
using System.Data.Common;
using DotNet.Utilities;

namespace DotNet.DbUtilities
{
    /// <summary>
    /// 数据库访问接口
    /// </summary>
    public interface IDbHelper
    {
        DataBaseType CurrentDataBaseType { get; }

        /// <summary>
        /// 命名参数在 SQL 语句里的写法
        /// </summary>
        string GetParameter(string parameter);

        DbParameter MakeInParam(string targetField, object targetValue);

        int ExecuteNonQuery(string commandText, DbParameter[] dbParameters);

        object ExecuteScalar(string commandText, DbParameter[] dbParameters);

        DataTable Fill(string commandText, DbParameter[] dbParameters);
    }
}
