/*
 * Operator id and real name that a manager can hold in UserInfo.
 */
namespace DotNet.Utilities
{
    /// <summary>
    /// 当前操作员
    /// </summary>
    public class BaseUserInfo
    {
        public string Id { get; set; }

        public string Realname { get; set; }
    }
}
