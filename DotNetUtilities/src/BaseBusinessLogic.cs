/*
 * Converts values read from the database into nullable .NET values, and also builds LIKE patterns
 * and new GUID keys. Every ConvertTo method checks IsNull first, so both null and DBNull give
 * null. Other values go through Convert: for example, a long 7 gives int 7 and a decimal 15000.5
 * gives double 15000.5.
 */
using System;

namespace DotNet.Utilities
{
    /// <summary>
    /// 业务逻辑的公共方法：数据库取值转换、查询条件、主键
    /// </summary>
    public class BaseBusinessLogic
    {
        /// <summary>
        /// 数据库空值（null 或 DBNull）
        /// </summary>
        private static bool IsNull(object targetValue)
        {
            return targetValue == null || targetValue == DBNull.Value;
        }

        public static string ConvertToString(object targetValue)
        {
            return IsNull(targetValue) ? null : targetValue.ToString();
        }

        public static int? ConvertToInt(object targetValue)
        {
            return IsNull(targetValue) ? (int?)null : Convert.ToInt32(targetValue);
        }

        public static double? ConvertToDouble(object targetValue)
        {
            return IsNull(targetValue) ? (double?)null : Convert.ToDouble(targetValue);
        }

        public static DateTime? ConvertToDateTime(object targetValue)
        {
            return IsNull(targetValue) ? (DateTime?)null : Convert.ToDateTime(targetValue);
        }

        public static byte[] ConvertToByte(object targetValue)
        {
            // A non-null value that is not a byte array throws InvalidCastException.
            return IsNull(targetValue) ? null : (byte[])targetValue;
        }

        /// <summary>
        /// 模糊查询的 LIKE 条件，空字符串保持为空
        /// </summary>
        public static string GetSearchString(string searchValue)
        {
            // Example: "abc" becomes "%abc%", while null and empty are returned unchanged.
            return string.IsNullOrEmpty(searchValue) ? searchValue : "%" + searchValue + "%";
        }

        public static string NewGuid()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
