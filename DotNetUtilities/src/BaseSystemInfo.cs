/*
 * Process-wide static settings. DataBaseType and DbConnection keep these defaults until
 * BaseConfiguration.GetSetting overwrites them, and a BaseDbHelper built earlier keeps the old
 * values.
 */
namespace DotNet.Utilities
{
    /// <summary>
    /// 系统配置信息
    /// </summary>
    public class BaseSystemInfo
    {
        public static ConfigurationCategory ConfigurationFrom = ConfigurationCategory.DBXML;

        public static bool CheckOnLine = false;

        public static bool EncryptPassword = false;

        /// <summary>
        /// 数据库类型
        /// </summary>
        public static DataBaseType DataBaseType = DataBaseType.SqlServer;

        /// <summary>
        /// 数据库连接
        /// </summary>
        public static string DbConnection = string.Empty;
    }
}
