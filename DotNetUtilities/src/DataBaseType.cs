/*
 * Chooses the provider in BaseDbHelper and the current-time expression in SQLBuilder.
 */
namespace DotNet.Utilities
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DataBaseType
    {
        SqlServer,
        Oracle,
        MySql
    }
}
