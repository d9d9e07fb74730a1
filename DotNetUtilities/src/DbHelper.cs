/*
 * Static shortcuts that build a new BaseDbHelper from the current BaseSystemInfo on each call and
 * run SQL without parameters.
 */
using System.Data;

namespace DotNet.DbUtilities
{
    /// <summary>
    /// 在配置信息指定的数据库上直接执行 SQL 语句
    /// </summary>
    public class DbHelper
    {
        public static int ExecuteNonQuery(string commandText)
        {
            return new BaseDbHelper().ExecuteNonQuery(commandText, null);
        }

        public static DataTable Fill(string commandText)
        {
            return new BaseDbHelper().Fill(commandText, null);
        }
    }
}
